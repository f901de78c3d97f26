// Stand-in for the maker's TELVOVIO.Modulos library: the promoter source of the commission (CMSS) module (written from this project's callers).
using TELVOVIO.Modulos.DML;

namespace TELVOVIO.Modulos.BLL
{
    /// <summary>
    /// Fornece ao módulo de comissões a lista de promotoras cadastradas.
    /// </summary>
    public interface IBoCmssPromotora
    {
        /// <summary>
        /// Promotoras ativas.
        /// </summary>
        CmssPromotoras ConsultarListaPromotoras();
    }
}
