/*
 * Holds one withdrawal simulation result: amounts, charges, optional insurance, term, instalment,
 * key dates and rates, all set from outside, as the class computes none of them.
 */
using System;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class SimulacaoSaque
    {
        /// <summary>
        /// Money and rates are double, binary floating point, so a value such as 0.1 is not exact
        /// and rounding for display or comparison is left to the caller.
        /// </summary>
        [DataMember]
        public double ValorSolicitado { get; set; }
        [DataMember]
        public double ValorIOC { get; set; }
        [DataMember]
        public double ValorTC { get; set; }
        [DataMember]
        public PropostaSeguro Seguro { get; set; }
        [DataMember]
        public double ValorFinanciado { get; set; }
        [DataMember]
        public int Prazo { get; set; }
        [DataMember]
        public double ValorParcela { get; set; }
        [DataMember]
        public double ValorBruto { get; set; }
        [DataMember]
        public DateTime DataBase { get; set; }
        [DataMember]
        public DateTime DataPrimeiroVencimento { get; set; }
        [DataMember]
        public DateTime DataUltimoVencimento { get; set; }
        [DataMember]
        public double ValorLiquidoCliente { get; set; }
        [DataMember]
        public double TaxaCliente_AM { get; set; }
        [DataMember]
        public double TaxaCliente_AA { get; set; }
        [DataMember]
        public double TaxaCET_AM { get; set; }
        [DataMember]
        public double TaxaCET_AA { get; set; }
    }
}
