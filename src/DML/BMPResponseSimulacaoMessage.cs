using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// One message of the simulation reply; same fields as BMPResponseMessages.
    /// </summary>
    [DataContract]
    public class BMPResponseSimulacaoMessage
    {
        /// <summary>
        /// messageType is an int code whose meaning is decided by the partner service.
        /// </summary>
        [DataMember]
        public int messageType { get; set; }

        [DataMember]
        public string code { get; set; }

        [DataMember]
        public string context { get; set; }

        [DataMember]
        public string description { get; set; }

        [DataMember]
        public string field { get; set; }
    }
}
