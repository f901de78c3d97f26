/*
 * Reply to a discount registration. It splits results into a list of successes, one per contract,
 * and an error list. The errors use the code and description type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexResponseAverbarINSS
  {
    [DataMember]
    public List<ValviVexResponseAverbarINSSCartao> descontosCartaoSucesso { get; set; }
    [DataMember]
    public List<ValviVexResponseReservaError> erros { get; set; }
  }

  [DataContract]
  public class ValviVexResponseAverbarINSSCartao
  {
    /// <summary>
    /// codigoSolicitante is an int here while codigoSucesso is a string.
    /// </summary>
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
