using System.Runtime.Serialization;
using System.Collections.Generic;


namespace TELVOVIO.BPOCartao.DML
{

    #region Unico_Liveness_SignDocument

    #region RequestPayloadSignDocument

    /// <summary>
    /// Identifies the person the signing request is about; every field is sent as a plain string,
    /// so formats such as the birth date are not checked here.
    /// </summary>
    [DataContract]
    public class UnicoSubject 
    {
        /// <summary>
        /// Holds whatever identifier the caller picks for the client, so the same client may arrive
        /// under different codes across requests.
        /// </summary>
        [DataMember]
        public string Code { get; set; } //identificador do cliente, geralmente o Matricula, ID da proposta caso nao tenho a matricula

        [DataMember]
        public string Name { get; set; } //Nome do cliente

        [DataMember]
        public string Gender { get; set; } //M ou F

        [DataMember]
        public string BirthDate { get; set; } //data de aniversario do cliente

        [DataMember]
        public string Email { get; set; } //email do cliente 

        [DataMember]
        public string Phone { get; set; } //telefone do cliente
    }

    [DataContract]
    public class UnicoRequestPayloadUnico 
    {
        /// <summary>
        /// The subject is the only nested part of the create-message payload; without it the
        /// service has no one to notify or sign for.
        /// </summary>
        [DataMember]
        public UnicoSubject subject { get; set; }

        /// <summary>
        /// Optional: leave it empty when the client has no template, and in that case send
        /// enableQRCode as false.
        /// </summary>
        [DataMember]
        public string template { get; set; } // -- OPCIONAL irá depender se o cliente ja possui um template, caso tenha passar o template caso nao tenha apenas enviar o enableQRCode como false

        [DataMember]
        public string send { get; set; } // web ou email ,enviar onde será enviado a notificação para o clinete

        /// <summary>
        /// When true, the generated link comes back in the reply (see QRCodeUrl) instead of being
        /// sent to the client, so the caller must deliver it itself.
        /// </summary>
        [DataMember]
        public bool enableQRCode { get; set; } // caso queira que o link gerado na solicitação nao seja notificado ao cliente e retornado na resposta, e entao ser usado para que seja enviado por qualquer canal de comunicação
    }

    /// <summary>
    /// When no positions are sent, the template's main signature position applies.
    /// </summary>
    [DataContract]
    public class UnicoSignaturePosition //posição das assinaturas, caso nao mande esse campo será utilizado o principal do template
    {  
        [DataMember]
        public int X { get; set; }//posição da assinatura em x -- pluggar no template o _X

        [DataMember]
        public int Y { get; set; }//posição da assinatura em y -- pluggar no template o _Y

        [DataMember]
        public int Page { get; set; }//pagina na qual será posicionada a assinatura -- pluggar no template o _PAGE
    }

    [DataContract]
    public class UnicoSignature
    {   
        /// <summary>
        /// Points to a PDF that replaces the template document at signing time; leave it empty to
        /// sign the template's own document.
        /// </summary>
        [DataMember]
        public string proposalResume { get; set; }//URL onde está o PDF de resumo do contrato para poder ser trocado no momento da assinatura caso queira fazer a assinatura de um documento diferente do informado no template

        [DataMember]
        public List<UnicoSignaturePosition> signaturesPositions { get; set; }// caso seja necessario a alteração das posições setadas no template
    }

    [DataContract]
    public class UnicoRequestPayloadDocumentData 
    {
        [DataMember]
        public string type { get; set; }// TERMO - pagina especial das assinaturas na assinatura de documento ||| DOCUMENT - colocar as assinaturas em qualquer pagina do documento

        [DataMember]
        public UnicoSignature signature { get; set; } 

        [DataMember]
        public string imagebase64 { get; set; } //imagem da assinatura convertida para string base64  
    }

    /// <summary>
    /// Wraps the endpoint, headers and document payload for a single outgoing call; Headers may
    /// carry the bearer token from UnicoAccessTokenResponse.
    /// </summary>
    [DataContract]
    public class UnicoRequestData
    {
        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public Dictionary<string, string> Headers { get; set; }

        [DataMember]
        public UnicoRequestPayloadDocumentData Data { get; set; }
    }

    #endregion

    #region Criar Mensagem

    [DataContract]
    public class UnicoAccessTokenResponse
    {
        [DataMember]
        public string access_token { get; set; } // token gerado pela Unico, caso de algum erro utilizar o log de erro.

        /// <summary>
        /// An int, so whatever the service sends here must fit in 32 bits or the read will fail.
        /// </summary>
        [DataMember]
        public int expires_in { get; set; } // timestamp da expiração do token access_token

        [DataMember]
        public string token_type { get; set; } // tipo de token, provavelmente Bearer
    }


    /// <summary>
    /// The Id is what gets stored and later used to query the message; check Error before trusting
    /// Id or QRCodeUrl.
    /// </summary>
    [DataContract]
    public class UnicoCriarMensagemResponse // response da criação da mensagem a id é o codigo que ficara armazenado no banco. atraves dela iremos chegar em respostas da unico 
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string QRCodeUrl { get; set; }

        [DataMember]
        public UnicoResponseError Error { get; set; }
    }

    #endregion

    #region atualizar mensagem

    [DataContract]
    public class UnicoDocumentInsertMessageResponse 
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public UnicoResponseError Error { get; set; }
    }


    #endregion

    #region Consutar Mensagem
    [DataContract]
    public class UnicoDocument
    {
        [DataMember]
        public int Type { get; set; }
        [DataMember]
        public string Uri { get; set; }
    }

    /// <summary>
    /// Numeric results are doubles, so an absent value reads back as 0 and cannot be told apart
    /// from a real zero score.
    /// </summary>
    [DataContract]
    public class UnicoMensagemResponse //response da consulta da mensagem, tudo necessario para ser armazenado
    {
        [DataMember]
        public double CurrentStep { get; set; }
        [DataMember]
        public List<UnicoDocument> Documents { get; set; }
        [DataMember]
        public double FaceMatch { get; set; }
        [DataMember]
        public bool HasBiometry { get; set; }
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public double Liveness { get; set; }
        [DataMember]
        public double OCRCode { get; set; } //porcentagem do ocr
        [DataMember]
        public double Score { get; set; } //score do cliente 
        [DataMember]
        public double Status { get; set; } //status do cliente no fluxo
        [DataMember]
        public UnicoResponseError Error { get; set; }
    }

    #endregion

    #region Respostas da Unico

    /// <summary>
    /// Shared by every reply type; a null Error is the only success signal these shapes carry.
    /// </summary>
    [DataContract]
    public class UnicoResponseError //retorno de qualquer erro da unico
    {
        [DataMember]
        public int Code { get; set; } // codigo do erro

        [DataMember]
        public string Description { get; set; }//descrição
    }
    #endregion

    #endregion


}
