/*
 * A data holder for a proposal's instalment-plan figures with no logic, so each value is whatever
 * its filler sets, and nothing here checks that amounts, term, rates and due dates agree.
 */
using System;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Instalment-plan figures of a proposal: amounts, term, rates (monthly and yearly) and the
    /// financing table used.
    /// </summary>
    [Serializable]
    public class PropostaParcelado
    {
        #region [ Propriedades ]

        public int NumeroProposta { get; set; }

        public double ValorSolicitado { get; set; }

        public double ValorIOF { get; set; }

        public double ValorFinanciado { get; set; }

        public int Prazo { get; set; }

        public double ValorParcela { get; set; }

        public double ValorBruto { get; set; }

        public double ValorLiquidoCliente { get; set; }

        public double ValorTC { get; set; }

        public double ValorComissaoFlat { get; set; }

        /// <summary>
        /// Each rate comes as a monthly and a yearly pair; nothing here derives one from the other.
        /// </summary>
        public double TaxaCLMes { get; set; }

        public double TaxaCLAno { get; set; }

        public double TaxaAPMes { get; set; }

        public double TaxaAPAno { get; set; }

        public double TaxaNominalMes { get; set; }

        public double TaxaNominalAno { get; set; }

        public double TaxaCETMes { get; set; }

        public double TaxaCETAno { get; set; }

        public int IDTabelaFinanciamento { get; set; }

        public string NumeroTabela { get; set; }

        /// <summary>
        /// DateTime is a value type, so an unset due date reads as DateTime.MinValue, never null.
        /// </summary>
        public DateTime DataPrimeiroVencimento { get; set; }

        public DateTime DataUltimoVencimento { get; set; }

        #endregion
    }
}
