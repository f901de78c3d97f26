/*
 * Reserve request for an RCC margin on a benefit, carrying borrower identity, contract, RCC and
 * RMC percentages, card limit and payout bank details.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexRequestReservaRCCINSS
  {
    [DataMember]
    public string UFAPS { get; set; }
    [DataMember]
    public string DVContaCorrente { get; set; }
    /// <summary>
    /// Held as a long, so any leading zeros of the CNPJ are not kept in the value itself.
    /// </summary>
    [DataMember]
    public long CNPJAgenciaBancaria { get; set; }
    [DataMember]
    public string cpfMutuario { get; set; }
    /// <summary>
    /// The date is a string; its format is not checked here.
    /// </summary>
    [DataMember]
    public string dataInicioContrato { get; set; }
    [DataMember]
    public string nomeMutuario { get; set; }
    [DataMember]
    public string numeroBeneficio { get; set; }
    [DataMember]
    public double percentualRCC { get; set; }
    [DataMember]
    public double percentualRMC { get; set; }
    [DataMember]
    public double valorLimiteCartao { get; set; }
    [DataMember]
    public string numeroContrato { get; set; }
    /// <summary>
    /// agenciaPagadora, cbcIfPagadora and contaCorrente have the same types as the members of the
    /// same name in the margin-query benefit detail, so they can be copied across without
    /// conversion.
    /// </summary>
    [DataMember]
    public int agenciaPagadora { get; set; }
    [DataMember]
    public string contaCorrente { get; set; }
    [DataMember]
    public string canalAtendimento { get; set; }
    [DataMember]
    public int cbcIfPagadora { get; set; }
  }
}
