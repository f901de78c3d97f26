/*
 * Per-dataset status lists whose member names match the Datasets constants of the three request
 * types; a list missing from a reply stays null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseStatus
    {
        [DataMember]
        public List<BigDataResponseStatusData> basic_data { get; set; }
        [DataMember]
        public List<BigDataResponseStatusData> addresses_extended { get; set; }
        [DataMember]
        public List<BigDataResponseStatusData> registration_data { get; set; }
    }
}
