/*
 * Holds dashboard figures: proposal counts, values and percentages per situation in two lists,
 * store counts, and a row type for top stores. Every value is set by the caller, and none is
 * computed here.
 */
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    public class DashBoard
    {
        public List<DashBoard_PropostasCadastradas> PropostasCadastradas { get; set; }
        public List<DashBoard_PropostasCadastradas> PropostasCadastradas2 { get; set; }
        public DashBoard_Lojas Lojas { get; set; }
    }

    public class DashBoard_PropostasCadastradas
    {
        public string SituacaoProposta { get; set; }
        public int Quantidade { get; set; }
        public double Valor { get; set; }
        /// <summary>
        /// Stored as given; it is not derived from Quantidade or Valor, and this class does not fix
        /// it to a 0–1 or 0–100 scale.
        /// </summary>
        public double Percentual { get; set; }
    }

    public class DashBoard_Lojas
    {
        public double QuantidadeTotal { get; set; }
        public double QuantidadeAtivas { get; set; }
        public double QuantidadeProspeccao { get; set; }
        public double Quantidade30Dias { get; set; }
        public double Quantidade60Dias { get; set; }
        public double Quantidade90Dias { get; set; }
    }

    public class DashBoard_TopLojas
    {
        public int CodigoLoja { get; set; }
        public string NomeLoja { get; set; }
        public int QuantidadePropostas { get; set; }
        public double ValorPropostas { get; set; }
    }
}
