/*
 * Registration-data reply with the same shape as the other responses: a result list and a Status
 * holding per-dataset entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseRegistrationData
    {
        [DataMember]
        public List<BigDataResponseRegistrationDataResult> Result { get; set; }
        [DataMember]
        public BigDataResponseStatus Status { get; set; }
    }
}
