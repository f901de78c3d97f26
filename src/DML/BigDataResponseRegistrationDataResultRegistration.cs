/*
 * Registration record that joins the basic-data person record with e-mail, address and phone
 * groups; each group is a Primary and Secondary pair that reuses the address and phone types from
 * the other datasets.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseRegistrationDataResultRegistration
    {
        [DataMember]
        public BigDataResponseDadosBasicosResultBasicData BasicData { get; set; }
        [DataMember]
        public BigDataResponseRegistrationDataResultRegistrationEmails Emails { get; set; }
        [DataMember]
        public BigDataResponseRegistrationDataResultRegistrationAddresses Addresses { get; set; }
        [DataMember]
        public BigDataResponseRegistrationDataResultRegistrationPhones Phones { get; set; }
    }
}
