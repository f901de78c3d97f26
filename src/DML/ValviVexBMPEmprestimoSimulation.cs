/*
 * Request shape for a loan simulation: a DTO with amount, first due date and negotiated rate, plus
 * a list of integer terms and an operation type string.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexBMPEmprestimoSimulation
  {
    [DataMember]
    public ValviVexBMPEmprestimoSimulationDTO dto { get; set; }
    [DataMember]
    public List<int> prazos { get; set; }
    [DataMember]
    public string tipoOperacao { get; set; }
  }

  [DataContract]
  public class ValviVexBMPEmprestimoSimulationDTO
  {
    [DataMember]
    public double vlrSolicitado { get; set; }
    [DataMember]
    public string dtPrimeiroVenc { get; set; }
    [DataMember]
    public double percJurosNegociado { get; set; }
    /// <summary>
    /// Get-only, so every serialized instance sends 1 whatever the caller does.
    /// </summary>
    [DataMember]
    public int tipoPessoa { get { return 1; } }
    /// <summary>
    /// Likewise get-only, always sent as false.
    /// </summary>
    [DataMember]
    public bool fluxoIrregular { get { return false; } }
  }
}
