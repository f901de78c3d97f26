/*
 * Holds the address list found under a result's ExtendedAddresses member; it is null when the
 * payload omits it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseEnderecosExtended
    {
        [DataMember]
        public List<BigDataResponseEnderecosExtendedAddresses> Addresses { get; set; }
    }
}
