using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// A person of a proposal sent to the formalization partner (KapMugJSONRequestCreateProposal
    /// .people). Nothing in this library fills or reads its fields, so it declares none; an
    /// instance serializes as an empty object.
    /// </summary>
    [DataContract]
    public class KapMugJSONPeople
    {
    }
}
