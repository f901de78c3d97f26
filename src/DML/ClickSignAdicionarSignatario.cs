/*
 * Request and response shapes for adding a signer to a document. The request wraps document_key,
 * signer_key, sign_as, refusable, group and message inside a "list" object, and the response
 * returns those fields under "list" together with the keys, url and timestamps the service
 * assigns.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class ClickSignRequestAdicionarSignatario            
    {
        /// <summary>
        /// Building the nested listRequest here means a new request never has a null list, so
        /// callers can set request.list.document_key directly.
        /// </summary>
        public ClickSignRequestAdicionarSignatario()
        {
            this.list = new listRequest();
        }

        [DataMember(Name = "list")]
        public listRequest list { get; set; }
    }

    public class listRequest
    {        
        [DataMember]
        public string document_key { get; set; }

        [DataMember]
        public string signer_key { get; set; }
                
        [DataMember]
        public string sign_as { get; set; }

        [DataMember]
        public bool refusable { get; set; }

        [DataMember]
        public int group { get; set; }

        [DataMember]
        public string message { get; set; }
    }

    /// <summary>
    /// There is no constructor, so list stays null unless it is filled from the response body.
    /// </summary>
    public class ClickSignResponseAdicionarSignatario
    {
        [DataMember(Name = "list")]
        public listResponse list { get; set; }
    }

    public class listResponse
    {        
        [DataMember]
        public string key { get; set; }

        /// <summary>
        /// ClickSignRequestSolicitacaoAssinatura and ClickSignRequestSolicitarEmail each carry a
        /// field with this same name.
        /// </summary>
        [DataMember]
        public string request_signature_key { get; set; }

        [DataMember]
        public string document_key { get; set; }

        [DataMember]
        public string signer_key { get; set; }

        [DataMember]
        public string sign_as { get; set; }

        [DataMember]
        public bool refusable { get; set; }

        [DataMember]
        public string created_at { get; set; }

        [DataMember]
        public string updated_at { get; set; }

        [DataMember]
        public string url { get; set; }

        [DataMember]
        public int group { get; set; }

        [DataMember]
        public string message { get; set; }
    }
}
