/*
 * Error entry with codigo, Erro and mensagem strings, used by the margin-query and limit update
 * replies.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexResponseErros
  {
    [DataMember]
    public string codigo { get; set; }
    [DataMember]
    public string Erro { get; set; }
    [DataMember]
    public string mensagem { get; set; }
  }
}
