/*
 * Body holding only the request_signature_key that identifies a signature request.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class ClickSignRequestSolicitacaoAssinatura
    {
        [DataMember]
        public string request_signature_key { get; set; }
    }
}
