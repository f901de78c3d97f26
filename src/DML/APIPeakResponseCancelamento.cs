/*
 * Serializable result of a cancellation call: a success flag plus an error object.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class APIPeakResponseCancelamento
    {
        /// <summary>
        /// Without a Name argument, each serialized key matches its property name exactly,
        /// including case.
        /// </summary>
        [DataMember]
        public bool success { get; set; }

        [DataMember]
        public APIPeakResponseError Error { get; set; }
    }
}
