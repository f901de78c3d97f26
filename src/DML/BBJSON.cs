/*
 * Data contracts for one JSON exchange: the request parts for creating a customer (guarantor and
 * bank account), and the responses for customer creation, signature links, formalization downloads
 * and proposal validation. No DataMember here sets a Name, so each JSON key is the property name
 * exactly as written, in lower camel case, and renaming a property changes the key on the wire.
 * Nested types hang off their parents through typed properties and lists, so one deserialize call
 * fills the whole tree.
 */
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Guarantor reference for a customer creation: it holds only identifiers (customer, offer,
    /// template), all as strings, so no numeric conversion happens on either side.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class CartosJSONCriarClienteGuarantorInfo
    {
        [System.Runtime.Serialization.DataMember]
        public string customerId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string offerId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string templateId { get; set; }
    }

    /// <summary>
    /// Bank account block for a customer; bank code, ISPB, agency, account type and number are all
    /// strings, so leading zeros in them survive serialization unchanged.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class CartosJSONCriarClienteFinancialInfo
    {
        [System.Runtime.Serialization.DataMember]
        public string bankCode { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string bankISPB { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string agency { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string accountType { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string accountNumber { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class CartosJSONResponseCriarCliente
    {
        [System.Runtime.Serialization.DataMember]
        public string message { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string customerId { get; set; }

        /// <summary>
        /// The creation time is kept as the text received, and nothing in this type parses it.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string createdAt { get; set; }
    }


    [System.Runtime.Serialization.DataContract]
    public class CartosJSONResponseLinkAssinatura
    {
        [System.Runtime.Serialization.DataMember]
        public string proposalId { get; set; }

        /// <summary>
        /// One entry per signer, each with its own name, phone and link; the list stays null when
        /// the reply has no signers key.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public List<CartosJSONResponseLinkAssinaturaSigners> signers { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class CartosJSONResponseLinkAssinaturaSigners
    {
        [System.Runtime.Serialization.DataMember]
        public string name { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string cellphone { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string link { get; set; }
    }


    [System.Runtime.Serialization.DataContract]
    public class CartosJSONResponseFormalizacao
    {
        [System.Runtime.Serialization.DataMember]
        public string message { get; set; }

        /// <summary>
        /// The proposal id and download list sit one level down, under the key response, beside the
        /// top-level message.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public CartosJSONResponseFormalizacaoResponse response { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class CartosJSONResponseFormalizacaoResponse
    {
        [System.Runtime.Serialization.DataMember]
        public string proposalId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public List<CartosJSONResponseFormalizacaoDownloads> downloads { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class CartosJSONResponseFormalizacaoDownloads
    {
        [System.Runtime.Serialization.DataMember]
        public string name { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string url { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class CartosJSONValidateProposta
    {
        /// <summary>
        /// Validation results arrive as a list with one proposalId and situation pair per proposal,
        /// both as strings.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public List<CartosJSONValidatePropostaValidate> validate { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class CartosJSONValidatePropostaValidate
    {
        [System.Runtime.Serialization.DataMember]
        public string proposalId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string situation { get; set; }
    }
}
