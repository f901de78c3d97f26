/*
 * Request to register card discounts. It holds a list of entries and one inclusion type string.
 * Each entry names the borrower CPF, the benefit and the contract, with the discount, remaining
 * card limit and amount used this month as doubles.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexRequestAverbarINSS
  {
    [DataMember]
    public List<ValviVexRequestAverbarINSSCartao> inclusaoDescontoCartao { get; set; }
    [DataMember]
    public string tipoInclusao { get; set; }
  }
  [DataContract]
  public class ValviVexRequestAverbarINSSCartao
  {
    [DataMember]
    public string cpfMutuario { get; set; }
    [DataMember]
    public string numeroBeneficio { get; set; }
    [DataMember]
    public string numeroContrato { get; set; }
    [DataMember]
    public double valorDesconto { get; set; }
    [DataMember]
    public double valorSaldoLimiteCartao { get; set; }
    [DataMember]
    public double valorUtilizadoMesCartao { get; set; }
  }
}
