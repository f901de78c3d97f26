/*
 * Body that names a signature request by request_signature_key and adds the message and url to
 * send with it.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class ClickSignRequestSolicitarEmail
    {           
        [DataMember]
        public string request_signature_key { get; set; }

        [DataMember]
        public string message { get; set; }

        [DataMember]
        public string url { get; set; }
    }      
}
