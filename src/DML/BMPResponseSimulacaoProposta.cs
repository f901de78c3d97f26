/*
 * Simulated proposal figures returned in BMPResponseSimulacao.proposta: requested amount and term,
 * installment value, fees, insurance, IOF, totals, monthly and annual CET and interest rates, and
 * an installment list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BMPResponseSimulacaoProposta
    {
        /// <summary>
        /// Amounts here are doubles, so they carry binary floating-point rounding; a value such as
        /// 0.1 is not stored exactly.
        /// </summary>
        [DataMember]
        public double valorSolicitado { get; set; }
        [DataMember]
        public int prazo { get; set; }

        [DataMember]
        public double vlrParcela { get; set; }
        [DataMember]
        public double vlrTAC { get; set; }

        [DataMember]
        public double vlrBoleto { get; set; }

        [DataMember]
        public double vlrSeguro { get; set; }

        [DataMember]
        public double vlrIOF { get; set; }

        [DataMember]
        public double percIOF { get; set; }

        [DataMember]
        public double vlrTotalCredito { get; set; }

        [DataMember]
        public double vlrTotalDivida { get; set; }

        [DataMember]
        public double percCETMensal { get; set; }

        [DataMember]
        public double percCETAnual { get; set; }

        [DataMember]
        public double percJurosMensal { get; set; }

        [DataMember]
        public double percJurosAnual { get; set; }
        /// <summary>
        /// Each element is a BMPResponseSimulacaoPropostaParcelas; the list stays null when the
        /// payload has none.
        /// </summary>
        [DataMember]
        public List<BMPResponseSimulacaoPropostaParcelas> parcelas { get; set; }
    }
}
