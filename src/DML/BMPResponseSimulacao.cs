/*
 * Simulation reply made of a hasError flag, a list of messages and a proposta with the simulated
 * figures; messages and proposta stay null when absent from the payload.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BMPResponseSimulacao
    {
        [DataMember]
        public bool hasError { get; set; }
        [DataMember]
        public List<BMPResponseSimulacaoMessage> messages { get; set; }
        [DataMember]
        public BMPResponseSimulacaoProposta proposta { get; set; }
    }
}
