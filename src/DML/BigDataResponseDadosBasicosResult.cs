/*
 * One basic-data result: MatchKeys as a string plus the BasicData record for the matched person.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseDadosBasicosResult
    {
        [DataMember]
        public string MatchKeys { get; set; }
        [DataMember]
        public BigDataResponseDadosBasicosResultBasicData BasicData { get; set; }
    }
}
