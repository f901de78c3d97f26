/*
 * Request body for uploading a document. The file travels as content_base64 under the given path,
 * along with a deadline, a locale and flags for auto close, signing order and blocking after a
 * refusal.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{   
    public class DocumentRequest
    {
        [DataMember]
        public string path { get; set; }

        [DataMember]
        public string content_base64 { get; set; }

        [DataMember]
        public string deadline_at { get; set; }

        [DataMember]
        public string auto_close { get; set; }

        [DataMember]
        public string locale { get; set; }

        [DataMember]
        public string sequence_enabled { get; set; }

        [DataMember]
        public string block_after_refusal { get; set; }
    }
}
