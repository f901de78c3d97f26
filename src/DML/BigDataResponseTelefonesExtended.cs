/*
 * Holds a list of phone entries under Phones; it is null when the payload omits it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseTelefonesExtended
    {
        [DataMember]
        public List<BigDataResponseTelefonesExtendedPhones> Phones { get; set; }
    }
}
