/*
 * E-mail entry in which only EmailAddress is marked DataMember, so data-contract serialization
 * skips Domain, UserName, Type and LastUpdateDate in this DataContract class.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseRegistrationDataResultRegistrationEmailsData
    {
        [DataMember]
        public string EmailAddress { get; set; }
        public string Domain { get; set; }
        public string UserName { get; set; }
        public string Type { get; set; }
        public string LastUpdateDate { get; set; }
    }
}
