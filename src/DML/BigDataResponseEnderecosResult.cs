/*
 * One address result: MatchKeys plus an ExtendedAddresses wrapper that holds the address list.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseEnderecosResult
    {
        [DataMember]
        public string MatchKeys { get; set; }
        [DataMember]
        public BigDataResponseEnderecosExtended ExtendedAddresses { get; set; }
    }
}
