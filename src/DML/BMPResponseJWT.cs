/*
 * Reply holding a Token string and an erro string; either one stays null when the payload omits
 * it.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BMPResponseJWT
    {
        [DataMember]
        public string Token { get; set; }

        [DataMember]
        public string erro { get; set; }
    }
}
