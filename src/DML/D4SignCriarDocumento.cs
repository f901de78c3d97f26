using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Result of creating a folder. error and message are text, and uuid is the folder id.
    /// </summary>
    [DataContract]
    public class D4SignResponseCreateFolder
    {
       [DataMember]
       public string error { get; set; }

       [DataMember]
       public string message { get; set; }

       [DataMember]
       public string uuid { get; set; }
    }


    /// <summary>
    /// One tag and value pair for a Word template. nome is the tag text and valor is the value put
    /// in its place.
    /// </summary>
    [DataContract]
    public class D4SignRequestUploadDocumentoTemplateWordTemplatesTAGs
    {
        /// <summary>
        /// Texto que será as TAGs
        /// </summary>
        [DataMember]
        public string nome { get; set; }

        /// <summary>
        /// valor que será eviado na TAGs
        /// </summary>
        [DataMember]
        public string valor { get; set; }
    }

    /// <summary>
    /// Enviar documento por Template com tags no WORD - Publica o documento de template e registra o template e as tags que serão entregues para assinatura. Se o seu sistema envia template + tags, deverá utilizar essa API primeiramente para depois prosseguir com a assinatura.
    /// </summary>
    [DataContract]
    public class D4SignResponseDocumentTemplateWord
    {
        /// <summary>
        /// Mensagem de erro, se houver
        /// </summary>
        [DataMember]
        public string error { get; set; }

        /// <summary>
        /// mensagem de retorno
        /// </summary>
        [DataMember]
        public string message { get; set; }

        /// <summary>
        /// uuid do documento criado
        /// </summary>
        [DataMember]
        public string uuid { get; set; }

    }
}
