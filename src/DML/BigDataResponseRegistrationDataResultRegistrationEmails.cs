/*
 * Primary and Secondary e-mail entries of the same type; either stays null when the payload omits
 * it.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseRegistrationDataResultRegistrationEmails
    {
        [DataMember]
        public BigDataResponseRegistrationDataResultRegistrationEmailsData Primary { get; set; }
        [DataMember]
        public BigDataResponseRegistrationDataResultRegistrationEmailsData Secondary { get; set; }
    }
}
