/*
 * Reply to cancelling a discount registration. It has the same five members as a success entry of
 * ValviVexResponseAverbarINSSCartao, but no error list.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
  public class ValviVexResponseCancelarAverbacaoINSS
  {
    [DataMember]
    public int codigoSolicitante { get; set; }
    [DataMember]
    public string codigoSucesso { get; set; }
    [DataMember]
    public string hashOperacao { get; set; }
    [DataMember]
    public string mensagem { get; set; }
    [DataMember]
    public string numeroContrato { get; set; }
  }
}
