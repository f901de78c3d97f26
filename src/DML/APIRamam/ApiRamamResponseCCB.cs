/*
 * Shapes the CCB response as a success flag, a result string and a nested error with code, message
 * and details, all mapped by property name through data-contract attributes.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML.APIRamam
{
    [DataContract]
    public class APIRamamResponseCCB
    {
        [DataMember]
        public string result { get; set; }

        [DataMember]
        public bool success { get; set; }

        [DataMember]
        public APIRamamResponseError error { get; set; }
    }

    [DataContract]
    public class APIRamamResponseError
    {
        [DataMember]
        public int code { get; set; }

        [DataMember]
        public string message { get; set; }

        [DataMember]
        public string details { get; set; }
    }
}
