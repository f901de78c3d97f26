/*
 * Primary and Secondary addresses, both of the extended address type; either stays null when the
 * payload omits it.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseRegistrationDataResultRegistrationAddresses
    {
        [DataMember]
        public BigDataResponseEnderecosExtendedAddresses Primary { get; set; }
        [DataMember]
        public BigDataResponseEnderecosExtendedAddresses Secondary { get; set; }
    }
}
