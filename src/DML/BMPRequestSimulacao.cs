/*
 * Wraps the simulation input so that it is serialized nested under a member named dto.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BMPRequestSimulacao
    {
        [DataMember]
        public BMPRequestSimulacaoDTO dto { get; set; }
    }
}
