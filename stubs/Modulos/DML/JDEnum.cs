// Stand-in for the maker's TELVOVIO.Modulos library: the holder of the expense-calculation kinds (written from this project's callers).
namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Enumeradores dos módulos.
    /// </summary>
    public static class JDEnum
    {
        /// <summary>
        /// Como o valor de um item de despesa é calculado.
        /// </summary>
        public enum TipoCalculoDespesa
        {
            /// <summary>Valor fixo, em reais.</summary>
            ValorPraca = 0,
            /// <summary>Percentual sobre o montante bruto.</summary>
            PercMontanteBruto = 1
        }
    }
}
