/*
 * Holds the card data of a proposal (limits, RMC value, employer and agency), plus a list type for
 * it. PropostaCartaoDock holds the external client, account and card ids and the card and process
 * states for a proposal number. Both item classes are Serializable, but the PropostasCartao list
 * is not, so binary-serializing the list fails even though its items allow it.
 */
using TELVOVIO.BPOPadrao.DML;
using TELVOVIO.Util;
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class PropostaCartao
    {
        #region [ Propriedades ]

        public int NumeroProposta { get; set; }

        public string CPFCliente { get; set; }

        public string Matricula { get; set; }

        public string NomeCliente { get; set; }

        public string NomeClienteCartao { get; set; }

        public double ValorRMC { get; set; }

        public int CodigoEmpregador { get; set; }

        public string NomeEmpregador { get; set; }

        public int CodigoOrgao { get; set; }

        public string NomeOrgao { get; set; }

        public double ValorLigalvaTiatal { get; set; }

        public double ValorLimiteSaque { get; set; }

        public double ValorLimiteCompra { get; set; }

        #endregion 
    }

    public class PropostasCartao : List<PropostaCartao>
    {
        public PropostasCartao() { }
        public PropostasCartao(List<PropostaCartao> pList) : base(pList) { }
    }

    [Serializable]
    public class PropostaCartaoDock
    {
        /// <summary>
        /// NumeroProposta is the only field shared with PropostaCartao, and nothing in these
        /// classes links the two objects.
        /// </summary>
        public int NumeroProposta { get; set; }

        public int IdClienteDock { get; set; }

        public int IdContaDock { get; set; }

        public int IdCartaoDock { get; set; }

        public string NumeroCartaoDock { get; set; }

        /// <summary>
        /// Not nullable, so a card with no validity date set reads as DateTime.MinValue.
        /// </summary>
        public DateTime DataValidadeCartaoDock { get; set; }

        public TiposCartao.SituacaoCartaoDock SituacaoCartaoDock { get; set; }

        public TiposCartao.SituacaoProcessoDock SituacaoProcessoDock { get; set; }
    }
}
