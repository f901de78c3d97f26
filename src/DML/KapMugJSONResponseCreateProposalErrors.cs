using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// One error of the formalization partner's reply; same shape as
    /// APIBPOJSONResponseCreateProposalErrors.
    /// </summary>
    [DataContract]
    public class KapMugJSONResponseCreateProposalErrors
    {
        [DataMember]
        public string description { get; set; }
    }
}
