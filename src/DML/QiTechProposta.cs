/*
 * Rebate data contract with an amount, two type strings and a nested bank-account contract, all
 * under their property names.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    #region Objetos_do_post_da_api_proposta

    #region financial_rebate
    [DataContract]
    public class QiTechPropostaFinancialRebate
    {
        /// <summary>
        /// A double, so decimal fractions such as 0.1 are stored as the nearest binary value.
        /// </summary>
        [DataMember]
        public double amount { get; set; }

        [DataMember]
        public string fee_type { get; set; }

        [DataMember]
        public string amount_type { get; set; }

        [DataMember]
        public QiTechPropostaFinancialRebateBankAccount rebate_bank_account { get; set; }
    }

    [DataContract]
    public class QiTechPropostaFinancialRebateBankAccount
    {
        [DataMember]
        public string name { get; set; }

        /// <summary>
        /// Bank and account numbers are strings, so a value like 0001 keeps its leading zeros.
        /// </summary>
        [DataMember]
        public string bank_code { get; set; }

        [DataMember]
        public string account_digit { get; set; }

        [DataMember]
        public string branch_number { get; set; }

        [DataMember]
        public string account_number { get; set; }

        [DataMember]
        public string document_number { get; set; }
    }
    #endregion financial_rebate
    #endregion Objetos_do_post_da_api_proposta
}
