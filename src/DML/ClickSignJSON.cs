/*
 * Request and response shapes for creating a signer and for uploading a document. The request type
 * carries contact data, the accepted auth methods and a set of bool switches, and the response
 * wraps the created signer under the key signer. Signer and ClickSignUploadResponseDocument have
 * no DataContract attribute, but their property names already equal the JSON keys, so the keys
 * stay the same whether or not the serializer honours their DataMember attributes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class ClickSignRequestCriarSignatario
    {
        [DataMember]
        public string email { get; set; }

        [DataMember]
        public string phone_number { get; set; }

        /// <summary>
        /// Auth methods go as a list of strings; an unset list is written as null, not as an empty
        /// array.
        /// </summary>
        [DataMember]
        public List<string> auths { get; set; }

        [DataMember]
        public string name { get; set; }

        [DataMember]
        public string documentation { get; set; }

        [DataMember]
        public string birthday { get; set; }

        /// <summary>
        /// None of these bool members set EmitDefaultValue, so under a DataContract serializer
        /// every unset flag is still written, as false, rather than left out.
        /// </summary>
        [DataMember]
        public bool has_documentation { get; set; }

        [DataMember]
        public bool selfie_enabled { get; set; }

        [DataMember]
        public bool handwritten_enabled { get; set; }

        [DataMember]
        public bool location_required_enabled { get; set; }

        [DataMember]
        public bool official_document_enabled { get; set; }

        [DataMember]
        public bool liveness_enabled { get; set; }

        [DataMember]
        public bool facial_biometrics_enabled { get; set; }
    }

    [DataContract]
    public class ClickSignResponseCriarSignatario
    {
        [DataMember(Name = "signer")]
        public Signer signer { get; set; }
    }

    public class Signer
    {
        [DataMember]
        public string key { get; set; }

        [DataMember]
        public string email { get; set; }

        [DataMember]
        public List<string> auths { get; set; }

        [DataMember]
        public string name { get; set; }

        [DataMember]
        public string documentation { get; set; }

        [DataMember]
        public string birthday { get; set; }

        [DataMember]
        public bool has_documentation { get; set; }

        [DataMember]
        public bool selfie_enabled { get; set; }

        [DataMember]
        public bool handwritten_enabled { get; set; }

        [DataMember]
        public bool location_required_enabled { get; set; }

        [DataMember]
        public bool official_document_enabled { get; set; }

        [DataMember]
        public bool liveness_enabled { get; set; }

        [DataMember]
        public bool facial_biometrics_enabled { get; set; }

        /// <summary>
        /// Unlike the string dates in the other contracts, these two are DateTime, so the
        /// serializer has to parse the received text and the whole read fails if it cannot.
        /// </summary>
        [DataMember]
        public DateTime created_at { get; set; }

        [DataMember]
        public DateTime updated_at { get; set; }

        [DataMember]
        public string delivery { get; set; }

        [DataMember]
        public string communicate_by { get; set; }
    }


    [DataContract]
    public class ClickSignUploadRequestDocument
    {
        [DataMember(Name = "document")]
        public DocumentRequest document { get; set; }
    }

    public class ClickSignUploadResponseDocument
    {
        [DataMember(Name = "document")]
        public DocumentResponse document { get; set; }
    }
}
