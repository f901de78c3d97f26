/*
 * One registration result: MatchKeys and a RegistrationData record with basic data, e-mails,
 * addresses and phones.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseRegistrationDataResult
    {
        [DataMember]
        public string MatchKeys { get; set; }
        [DataMember]
        public BigDataResponseRegistrationDataResultRegistration RegistrationData { get; set; }
    }
}
