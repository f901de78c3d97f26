/*
 * Data contracts for obtaining a token: login credentials going out, and the Result, Success flag
 * and Error coming back.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML.APIRamam
{
    [DataContract()]
    public class APIRamamToken
    {
        [DataMember]
        public string UsernameOrEmailAddress { get; set; }

        [DataMember]
        public string Password { get; set; }
    }

    /// <summary>
    /// Success tells whether Result or Error should be read.
    /// </summary>
    [DataContract()]
    public class APIRamamResponseToken
    {
        [DataMember]
        public string Result { get; set; }

        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public APIRamamResponseError Error { get; set; }
    }
}
