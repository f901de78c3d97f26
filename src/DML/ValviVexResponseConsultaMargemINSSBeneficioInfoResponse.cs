/*
 * Integer code with a description, reused by four members of the benefit detail: especieBeneficio,
 * pensaoAlimenticia, situacaoBeneficio and tipoCredito.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexResponseConsultaMargemINSSBeneficioInfoResponse
  {
    [DataMember]
    public int codigo { get; set; }
    [DataMember]
    public string descricao { get; set; }
  }
}
