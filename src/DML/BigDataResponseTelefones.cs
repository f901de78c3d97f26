/*
 * Phone reply whose Result is a string-to-string dictionary rather than a typed result list, next
 * to the shared Status.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseTelefones
    {
        [DataMember]
        public Dictionary<string, string> Result { get; set; }
        [DataMember]
        public BigDataResponseStatus Status { get; set; }
    }
}
