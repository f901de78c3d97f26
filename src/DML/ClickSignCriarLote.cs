/*
 * Request and response for a batch that ties one signer to several documents. The request sends
 * signer_key, the list of document_keys and the summary flag, and the response returns them inside
 * a batch object with its own key, request_signature_key, url and timestamps.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    public class ClickSignRequestCriarLote
    {
        [DataMember]
        public string signer_key { get; set; }

        /// <summary>
        /// No constructor creates this list, so it is null until the caller assigns one.
        /// </summary>
        [DataMember]
        public List<string> document_keys { get; set; }
        
        [DataMember]
        public bool summary { get; set; }
    }

    public class ClickSignResponseCriarLote
    {
        [DataMember]
        public batch batch { get; set; }
    }

    public class batch
    {
        [DataMember]
        public string key { get; set; }

        [DataMember]
        public string request_signature_key { get; set; }

        [DataMember]
        public string url { get; set; }

        [DataMember]
        public string signer_key { get; set; }

        [DataMember]
        public List<string> document_keys { get; set; }

        [DataMember]
        public bool summary { get; set; }

        [DataMember]
        public string created_at { get; set; }

        [DataMember]
        public string updated_at { get; set; }

        [DataMember]
        public bool opened { get; set; }
    }
}
