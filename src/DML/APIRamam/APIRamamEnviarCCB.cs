/*
 * Data contract pairing a target Url with the DadosCCB payload to send there.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML.APIRamam
{
    [DataContract()]
    public class APIRamamEnviarCCB
    {
        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public ApiRamamDadosCCB DadosCCB { get; set; }
    }
}
