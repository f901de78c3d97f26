/*
 * Margin-query reply: a list of benefits, each with loan flags, its number and a detailed
 * dadosResponse, plus errors in the codigo, Erro and mensagem form.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexResponseConsultaMargemINSS
  {
    [DataMember]
    public List<ValviVexResponseConsultaMargemINSSBeneficio> beneficios { get; set; }
    [DataMember]
    public List<ValviVexResponseErros> erros { get; set; }
  }
  [DataContract]
  public class ValviVexResponseConsultaMargemINSSBeneficio
  {
    /// <summary>
    /// Eligibility flags also appear inside dadosResponse as bloqueadoParaEmprestimo and
    /// elegivelEmprestimo; nothing here keeps the two copies in step.
    /// </summary>
    [DataMember]
    public bool bloqueadoEmprestimo { get; set; }
    [DataMember]
    public bool elegivelEmprestimo { get; set; }
    [DataMember]
    public string numeroBeneficio { get; set; }
    [DataMember]
    public ValviVexResponseConsultaMargemINSSBeneficioResponse dadosResponse { get; set; }
  }
}
