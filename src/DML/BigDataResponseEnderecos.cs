/*
 * Address reply: a list of results, each wrapping extended addresses, plus the shared Status type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseEnderecos
    {
        [DataMember]
        public List<BigDataResponseEnderecosResult> Result { get; set; }
        [DataMember]
        public BigDataResponseStatus Status { get; set; }
    }
}
