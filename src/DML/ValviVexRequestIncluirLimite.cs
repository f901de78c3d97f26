/*
 * Data contract for adding a limit: strings EmpCod and AscFunCod, integers AscCod and AscFil, and
 * a double Ascfunlimv.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexRequestIncluirLimite
  {
    [DataMember]
    public string EmpCod { get; set; }
    [DataMember]
    public int AscCod { get; set; }
    [DataMember]
    public int AscFil { get; set; }
    [DataMember]
    public string AscFunCod { get; set; }
    [DataMember]
    public double Ascfunlimv { get; set; }
  }
}
