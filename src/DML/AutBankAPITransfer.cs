/*
 * Three data contracts for a bank transfer exchange: AutBankAPITransfer is the outgoing request,
 * AutBankResponseAPITransfer the reply, and AutBankWebHookAPITransfer a status record tied to a
 * proposal number and contract. Each public property is marked DataMember with no Name, so a
 * serializer that honors these attributes writes and reads each one under its property name
 * exactly as spelled: lowercase in the request, mixed case in the other two.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    #region AutBankAPITransfer

    [DataContract]
    public class AutBankAPITransfer
    {

        [DataMember]
        public string user { get; set; }
        [DataMember]
        public string password { get; set; }
        [DataMember]
        public string bankDestination { get; set; }
        [DataMember]
        public string externalId { get; set; }
        [DataMember]
        public string agencyDestination { get; set; }
        [DataMember]
        public string accountDestination { get; set; }
        [DataMember]
        public string accountDigit { get; set; }
        [DataMember]
        public string cpfCnpj { get; set; }
        [DataMember]
        public string personType { get; set; }
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public string observation { get; set; }
        [DataMember]
        public string accountType { get; set; }
        /// <summary>
        /// The amount travels as a string, so its format is set by whoever fills it in; nothing
        /// here parses or checks it.
        /// </summary>
        [DataMember]
        public string value { get; set; }
    }
    #endregion


    #region AutBankResponseAPITransfer

    /// <summary>
    /// Holds two sets of error fields, Message/ErrorCode and error/error_description; any field
    /// absent from the reply stays null.
    /// </summary>
    [DataContract]
    public class AutBankResponseAPITransfer
    {
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public string ErrorCode { get; set; }
        [DataMember]
        public string LiqdcId { get; set; }
        [DataMember]
        public string error { get; set; }
        [DataMember]
        public string error_description { get; set; }
    }
    #endregion


    #region AutBankWebHookAPITransfer

    [DataContract]
    public class AutBankWebHookAPITransfer
    {
        [DataMember]
        public int NumeroProposta { get; set; }
        [DataMember]
        public string NumeroContrato { get; set; }
        [DataMember]
        public string CPFCNPJ { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public string Banco { get; set; }
        [DataMember]
        public string Agencia { get; set; }
        [DataMember]
        public string Conta { get; set; }
        [DataMember]
        public string DVConta { get; set; }



        /// <summary>
        /// Unlike AutBankAPITransfer.value, the amount here is a double rather than a string.
        /// </summary>
        [DataMember]
        public double ValorTED { get; set; }
        [DataMember]
        public string Observacao { get; set; }

    }
    #endregion


}
