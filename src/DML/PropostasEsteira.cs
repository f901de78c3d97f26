using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Summary row of a proposal in the card workflow list: client, amounts, situation and the
    /// activity it stands in. TipoProposta and TipoProduto hold descriptions, not enum values.
    /// </summary>
    [Serializable]
    public class PropostaEsteira
    {
        #region [ Propriedades ]

        public int NumeroProposta { get; set; }

        public string NumeroContrato { get; set; }

        public string NumeroContratoExterno { get; set; }

        public int CodigoCliente { get; set; }

        public int CodigoProponente { get; set; }

        public string NomeCliente { get; set; }

        public string CPFCliente { get; set; }

        public string NumeroBeneficio { get; set; }

        public double ValorSolicitado { get; set; }

        public double ValorSolicitadoCliente { get; set; }

        public double ValorFinanciado { get; set; }

        public double ValorSaque { get; set; }

        public double PMTSaque { get; set; }

        public int PrazoSaque { get; set; }

        public int Prazo { get; set; }

        public double ValorParcela { get; set; }

        public TiposCartao.TipoSituacaoProposta SituacaoProposta { get; set; }

        /// <summary>
        /// The situation code as stored.
        /// </summary>
        public string SituacaoPropostaString { get; set; }

        public DateTime DataCadastro { get; set; }

        public DateTime DataAlteracao { get; set; }

        public string LoginUsuario { get; set; }

        public string NomeUsuarioDigitador { get; set; }

        public int NumeroAtividade { get; set; }

        public string DescricaoAtividade { get; set; }

        public int FaseEsteira { get; set; }

        public TiposCartao.ProcessoEsteira ProcessoEsteira { get; set; }

        public string NomeEmpregador { get; set; }

        public string NomePromotora { get; set; }

        public string TipoProposta { get; set; }

        public string TipoProduto { get; set; }

        public string NomeProduto { get; set; }

        public bool PropostaBloqueada { get; set; }

        public DateTime Data1VctoBoleto { get; set; }

        public string URLFormalizacao { get; set; }

        #endregion
    }

    /// <summary>
    /// Plain list of workflow rows (one page of the query).
    /// </summary>
    [Serializable]
    public class PropostasEsteira : List<PropostaEsteira>
    {
        public PropostasEsteira() { }
        public PropostasEsteira(List<PropostaEsteira> pList) : base(pList) { }
    }
}
