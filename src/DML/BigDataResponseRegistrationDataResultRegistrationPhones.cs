/*
 * Primary and Secondary phone entries that reuse the extended phone type; either stays null when
 * the payload omits it.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseRegistrationDataResultRegistrationPhones
    {
        [DataMember]
        public BigDataResponseTelefonesExtendedPhones Primary { get; set; }
        [DataMember]
        public BigDataResponseTelefonesExtendedPhones Secondary { get; set; }
    }
}
