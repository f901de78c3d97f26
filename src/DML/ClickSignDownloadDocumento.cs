/*
 * Response shape for fetching a document with its download links and the signatures gathered on
 * it. The document holds the filename, the original and signed file URLs, and one Signers entry
 * per signer. Each entry's signature carries name, email, birthday and the front, back and selfie
 * image records.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class ClickSignResponseDownloadDocumento
    {
        [DataMember(Name = "document")]
        public DocumentDownloadResponse documentDownloadResponse { get; set; }
    }

    public class DocumentDownloadResponse
    {
        /// <summary>
        /// The constructor fills downloads with an empty Downloads and signers with an empty list.
        /// A newly built object can therefore be read down to downloads.signed_file_url, or looped
        /// over signers, without null checks.
        /// </summary>
        public DocumentDownloadResponse()
        {
            this.downloads = new Downloads();
            this.signers = new List<Signers>();
        }

        [DataMember]
        public string filename { get; set; }

        [DataMember]
        public Downloads downloads { get; set; }

        [DataMember]
        public List<Signers> signers { get; set; }
    }

    public class Downloads
    {
        [DataMember(Name = "original_file_url")]
        public string original_file_url { get; set; }

        [DataMember(Name = "signed_file_url")]
        public string signed_file_url { get; set; }
    }

    [DataContract]
    public class Signers
    {
        public Signers()
        {
            this.signature = new Signature();
        }

        [DataMember]
        public Signature signature { get; set; }
    }

    public class Signature
    {
        /// <summary>
        /// All three documentacao slots start as empty objects whose name and original_url are
        /// null.
        /// </summary>
        public Signature()
        {
            this.official_document_front = new documentacao();
            this.official_document_back = new documentacao();
            this.selfie = new documentacao();
        }

        [DataMember]
        public string name { get; set; }

        [DataMember]
        public string email { get; set; }

        [DataMember]
        public string birthday { get; set; }

        [DataMember]
        public documentacao official_document_front { get; set; }

        [DataMember]
        public documentacao official_document_back { get; set; }

        [DataMember]
        public documentacao selfie { get; set; }
    }

    public class documentacao
    {
        [DataMember]
        public string name { get; set; }

        [DataMember]
        public string original_url { get; set; }
    }
}
