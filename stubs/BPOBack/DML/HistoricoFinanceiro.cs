// Stand-in for the maker's TELVOVIO.BPOBack library: a financial history entry (written from this project's callers).
using System;

namespace TELVOVIO.BPOBack.DML
{
    /// <summary>
    /// Histórico financeiro usado na liberação de uma proposta.
    /// </summary>
    [Serializable]
    public class HistoricoFinanceiro
    {
        /// <summary>
        /// Código do histórico.
        /// </summary>
        public int CodigoHistorico { get; set; }

        /// <summary>
        /// Descrição do histórico.
        /// </summary>
        public string Descricao { get; set; }

        /// <summary>
        /// Código gravado da forma de liberação ("B", "T"); TiposBack.ConverterTipoHistoricoLiberacao
        /// dá o tipo.
        /// </summary>
        public string TipoHistoricoLiberacao { get; set; }
    }
}
