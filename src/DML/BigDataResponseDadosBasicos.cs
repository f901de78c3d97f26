/*
 * Basic-data reply: a list of results plus a Status whose basic_data entries hold codes and
 * messages.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseDadosBasicos
    {
        [DataMember]
        public List<BigDataResponseDadosBasicosResult> Result { get; set; }
        [DataMember]
        public BigDataResponseStatus Status { get; set; }
    }
}
