/*
 * Request to remove card discounts: a list of exclusion entries, each with benefit, contract,
 * borrower CPF and an integer motivoExclusao.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexRequestCancelarAverbacaoINSS
  {
    [DataMember]
    public List<ValviVexRequestCancelarAverbacaoINSSCartao> exclusaoDescontoCartao { get; set; }
  }

  [DataContract]
  public class ValviVexRequestCancelarAverbacaoINSSCartao
  {
    [DataMember]
    public string numeroBeneficio { get; set; }
    [DataMember]
    public string numeroContrato { get; set; }
    /// <summary>
    /// Unlike the loan cancel request, this code is settable, so each entry can send its own value.
    /// </summary>
    [DataMember]
    public int motivoExclusao { get; set; }
    [DataMember]
    public string cpfMutuario { get; set; }
  }
}
