/*
 * Simulation input in which the caller sets the amount, term, extra days, negotiated rate and fee.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BMPRequestSimulacaoDTO
    {
        [DataMember]
        public double vlrSolicitado { get; set; }

        [DataMember]
        public int prazo { get; set; }

        [DataMember]
        public int nroDiasAcrescimo { get; set; }

        [DataMember]
        public double percJurosNegociado { get; set; }

        /// <summary>
        /// tipoPessoa and fluxoIrregular are constants with no setter, so every instance sends 1
        /// and false.
        /// </summary>
        [DataMember]
        public int tipoPessoa => 1;
        [DataMember]
        public bool fluxoIrregular  => false;

        [DataMember]
        public double vlrTAC { get; set; }
    }
}
