/*
 * Data contract for one account entry: branch, account, type, document, institution codes, holder
 * name and a receivable share, all text except the share.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class QiTechReapresentarTEDAccount
    {
        [DataMember]
        public string account_branch { get; set; }

        [DataMember]
        public string account_digit { get; set; }

        [DataMember]
        public string account_number { get; set; }

        [DataMember]
        public string account_type { get; set; }

        [DataMember]
        public string document_number { get; set; }

        [DataMember]
        public string financial_institutions_code_number { get; set; }

        [DataMember]
        public string ispb { get; set; }

        [DataMember]
        public string name { get; set; }

        /// <summary>
        /// The code sets no scale, so whether 50 or 0.5 means half is up to the caller.
        /// </summary>
        [DataMember]
        public double percentage_receivable { get; set; }
    }
}
