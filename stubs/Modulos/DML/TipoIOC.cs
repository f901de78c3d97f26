// Stand-in for the maker's TELVOVIO.Modulos library: the IOC (tax) rule kinds used by the pricing engine (written from this project's callers).
namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Regra de IOC aplicada no cálculo da operação.
    /// </summary>
    public enum TipoIOC
    {
        /// <summary>Sem IOC.</summary>
        Nenhum = 0,
        /// <summary>IOC pelo decreto 2219 (regra padrão).</summary>
        BCE_2219_2004 = 1,
        /// <summary>IOC pelo decreto 2219 na regra do cliente Futura.</summary>
        DorveVan_Padrao = 2
    }
}
