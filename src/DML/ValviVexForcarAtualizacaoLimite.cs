/*
 * Data contract for a forced limit update on an account: three doubles named ligalvaTiatal,
 * comprometimento and emergencial, plus a free-text motivo.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexForcarAtualizacaoLimite
  {
    [DataMember]
    public string conta { get; set; }
    [DataMember]
    public double ligalvaTiatal { get; set; }
    [DataMember]
    public double comprometimento { get; set; }
    [DataMember]
    public double emergencial { get; set; }
    [DataMember]
    public string motivo { get; set; }
  }
}
