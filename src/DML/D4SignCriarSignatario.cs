using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Wraps the signer list. signers is not created, so it is null until the caller sets it.
    /// </summary>
    [DataContract()]
    public class D4SignRequestCriarSignatario
    {


        [DataMember]
        public List<D4SignRequestCriarSignatarioSigner> signers { get; set; }

    }

    /// <summary>
    /// Every option is a string, so coded choices such as "0" and "1" are sent as text.
    /// </summary>
    [DataContract()]
    public class D4SignRequestCriarSignatarioSigner
    {
        /// <summary>
        /// E-mail do participante
        /// </summary>
        [DataMember]
        public string email { get; set; }

        /// <summary>
        /// Parâmetro obrigatório, qualificação do participante segundo a ICP-Brasil.
        ///1 [representância]
        ///2 [testemunha]
        ///3 [parte]
        ///4 [Interveniente]
        ///5 [Aprovador]
        /// </summary>
        [DataMember]
        public string act { get; set; }

        /// <summary>
        /// Parâmetro obrigatório, assume 1 para foreign partner e 0 para brasileiro com CPF.
        ///0 = Pessoa Física ou Jurídica Brasileiro
        ///1 = Pessoa Física Estrangeiro
        /// </summary>
        [DataMember]
        public string foreign { get; set; }

        /// <summary>
        /// Passa o tipo de autenticação que irá assinar de acordo com a ICP Brasil
        ///0 = Não é obrigatório o certificado
        ///1 = Todos devem assinar com o certificado
        /// </summary>
        [DataMember]
        public string certificadoicpbr { get; set; }

        /// <summary>
        /// Informar que você quer que o usuário assine presencialmente ou não
        ///0 = assinatura não presencial
        ///1 = assinatura presencial                 
        /// </summary>
        [DataMember]
        public string assinatura_presencial { get; set; }

        /// <summary>
        /// Informar que você vai disponibilizar documentos para assinar ou não
        ///0 = não  
        ///1 = RG ou CPF    
        ///2 = rg com verso e frente + cpf com verso e frente + Cnh    
        /// </summary>
        [DataMember]
        public string docauth { get; set; }

        /// <summary>
        /// Informar que você vai utilizar os serviços do DocAuth
        ///0 = não este serviço 
        ///1 = utilizar este serviço    
        /// </summary>
        [DataMember]
        public string docauthandselfie { get; set; }

        /// <summary>
        /// Parâmetro obrigatório, assume sms,whatsapp ou email.
        ///email = recebe token de autenticação de assinatura por email
        ///sms = receve token de autenticação de assinatura por sms
        ///whatsapp = recebe token de autenticação de assinatura por whatsapp
        /// </summary>
        [DataMember]
        public string embed_methodauth { get; set; }

        /// <summary>
        /// Parâmetro obrigatório caso o método seja sms ou whatsapp, informar o DDD + número
        ///ex.: 1191234567
        /// </summary>
        [DataMember]
        public string embed_smsnumber { get; set; }

        /// <summary>
        /// Parâmetro que informa que o signatário vai estar autorizado subir documentos
        ///0 = não    
        ///1 = sim    
        /// </summary>
        [DataMember]
        public string upload_allow { get; set; }

        /// <summary>
        /// Informar o que o signatário deve enviar
        ///1 = RG/CPF/CNH    
        ///String= informar o que deve docerer upload
        /// </summary>
        [DataMember]
        public string upload_obs { get; set; }

        /// <summary>
        /// Informa se você vai usar ou não o parâmetro videoselfie
        ///0 = não    
        ///1 = videoselfie
        /// </summary>
        [DataMember]
        public string videoselfie { get; set; }

        /// <summary>
        /// Parâmetro para informar o número de WhatsApp do signatário, deve conter DDD + Número, (ex.: 1191234567)
        /// </summary>
        [DataMember]
        public string whatsapp_number { get; set; }
    }

    /// <summary>
    /// message is a list with one entry for each signer created, not a single text.
    /// </summary>
    [DataContract]
    public class D4SignResponseCriarSignatario
    {
        [DataMember]
        public List<D4SignResponseCriarSignatarioMessage> message { get; set; }
    }

    /// <summary>
    /// One entry for each signer in the reply. success is a string, not a bool.
    /// </summary>
    [DataContract]
    public class D4SignResponseCriarSignatarioMessage
    {
        [DataMember]
        public string key_signer { get; set; }

        [DataMember]
        public string email { get; set; }

        [DataMember]
        public string status { get; set; }

        [DataMember]
        public string success { get; set; }
    }

    /// <summary>
    /// The wire member mensagem_pt is mapped as it stands.
    /// </summary>
    [DataContract]
    public class D4SignResponseSolicitacaoAssinatura
    {
        [DataMember]
        public string mensagem_pt { get; set; }
    }
    
    /// <summary>
    /// arquivo is not in the member list of the response types above; it holds the file bytes held
    /// by the caller, and as a DataMember it is serialized too.
    /// </summary>
    [DataContract]
    public class D4SignResponseDownloadDocumento
    {
        [DataMember]
        public string url { get; set; }
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public byte[] arquivo { get; set; }
    }

    [DataContract]
    public class D4SignTemplates
    {
        [DataMember]
        public string id { get; set; }
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public string type { get; set; }
    }

    /// <summary>
    /// Upload body. The file goes as a base64 string along with its mime type, into the folder
    /// named by uuid_folder.
    /// </summary>
    [DataContract]
    public class D4SignUploadDocument
    {
        [DataMember]
        public string base64_binary_file { get; set; }
        [DataMember]
        public string mime_type { get; set; }
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public string uuid_folder { get; set; }

    }

    /// <summary>
    /// Reply to a slave upload; it carries only a message.
    /// </summary>
    [DataContract]
    public class D4SignResponseUploadSlave
    {
        [DataMember]
        public string message { get; set; }
    }

    /// <summary>
    /// Same shape as D4SignUploadDocument without uuid_folder, so it names no target folder.
    /// </summary>
    [DataContract]
    public class D4SignUploadSlaveBinay
    {
        [DataMember]
        public string base64_binary_file { get; set; }

        [DataMember]
        public string mime_type { get; set; }

        [DataMember]
        public string name { get; set; }
    }

}
