/*
 * Cancel request for a loan by benefit and contract number; motivoExclusao is get-only and always
 * serialized as 1.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexRequestCancelarEmprestimoINSS
  {
    [DataMember]
    public string numeroBeneficio { get; set; }
    [DataMember]
    public string numeroContrato { get; set; }
    [DataMember]
    public int motivoExclusao { get { return 1; } }
  }
}
