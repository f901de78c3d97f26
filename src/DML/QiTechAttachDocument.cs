/*
 * Three data contracts: an upload request naming one file, an upload response with a document key,
 * MD5 text and a URL, and an attach request holding string keys and document fields.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class QiTechUploadDocument
    {
        [DataMember]
        public string NomeArquivoCompleto { get; set; }
    }

    [DataContract]
    public class QiTechResponseUploadDocument
    {
        [DataMember]
        public string document_key { get; set; }

        [DataMember]
        public string document_md5 { get; set; }

        [DataMember]
        public string url { get; set; }
    }

    [DataContract]
    public class QiTechAttachDocument
    {
        /// <summary>
        /// No Name is set, so these serialize as DebtKey and RelatedKey, unlike the snake_case
        /// members beside them.
        /// </summary>
        [DataMember]
        public string DebtKey { get; set; }

        [DataMember]
        public string RelatedKey { get; set; }

        [DataMember]
        public string document_identification { get; set; }

        [DataMember]
        public string document_identification_back { get; set; }

        [DataMember]
        public string selfie { get; set; }

        [DataMember]
        public string collateral_receipt { get; set; }
    }
}
