using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  /// <summary>
  /// Reservation reply. Check errors before trusting codigoSucesso or valorReservado.
  /// </summary>
  [DataContract]
  public class ValviVexResponseReservaRCCINSS
  {
    [DataMember]
    public string codigoSucesso { get; set; }
    [DataMember]
    public string hashOperacao { get; set; }
    [DataMember]
    public string mensagem { get; set; }
    [DataMember]
    public string numeroContrato { get; set; }
    [DataMember]
    public double valorReservado { get; set; }
    /// <summary>
    /// This reply uses the code and description error type, not ValviVexResponseErros.
    /// </summary>
    [DataMember]
    public List<ValviVexResponseReservaError> errors { get; set; }
  }
}
