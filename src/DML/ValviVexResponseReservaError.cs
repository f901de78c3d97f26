/*
 * Error entry with code and description strings, used by the discount registration and RCC reserve
 * replies.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexResponseReservaError
  {
    [DataMember]
    public string code { get; set; }
    [DataMember]
    public string description { get; set; }
  }
}
