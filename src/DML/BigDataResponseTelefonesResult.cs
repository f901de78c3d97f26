/*
 * One phone result: MatchKeys plus a RegistrationData member whose type is the phone-list wrapper.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseTelefonesResult
    {
        [DataMember]
        public string MatchKeys { get; set; }
        [DataMember]
        public BigDataResponseTelefonesExtended RegistrationData { get; set; }
    }
}
