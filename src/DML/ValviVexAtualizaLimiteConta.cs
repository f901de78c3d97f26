/*
 * Data contract pairing an account string, Conta, with a numeric Margem value.
 */
using System.Runtime.Serialization;
namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexAtualizaLimiteConta
  {
    [DataMember]
    public string Conta { get; set; }
    [DataMember]
    public double Margem { get; set; }
  }
}
