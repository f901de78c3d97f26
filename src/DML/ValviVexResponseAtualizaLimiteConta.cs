/*
 * Reply to a limit update, with one ValviVexResponseErros entry in Retorno.
 */
using System.Runtime.Serialization;
namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexResponseAtualizaLimiteConta
  {
    [DataMember]
    public ValviVexResponseErros Retorno { get; set; }
  }
}
