/*
 * Full detail of one benefit in the margin-query reply. It holds payout bank data, beneficiary and
 * legal-representative identity, dates, eligibility flags, margins and limits, and loan counts. It
 * also has four coded lookups and its own error list. Its payout members line up by name and type
 * with ValviVexRequestReservaRCCINSS.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexResponseConsultaMargemINSSBeneficioResponse
  {
    [DataMember]
    public int agenciaPagadora { get; set; }
    [DataMember]
    public bool bloqueadoParaEmprestimo { get; set; }
    [DataMember]
    public int cbcIfPagadora { get; set; }
    [DataMember]
    public bool concessaoJudicial { get; set; }
    [DataMember]
    public string contaCorrente { get; set; }
    [DataMember]
    public string cpf { get; set; }
    [DataMember]
    public string cpfRepresentanteLegal { get; set; }
    /// <summary>
    /// Every date in this type is a string, so its format is whatever the sender writes, and
    /// nothing here parses or compares it.
    /// </summary>
    [DataMember]
    public string dataCessacaoBeneficio { get; set; }
    [DataMember]
    public string dataConsulta { get; set; }
    [DataMember]
    public string dataDespachoBeneficio { get; set; }
    [DataMember]
    public string dataFimRepresentanteLegal { get; set; }
    [DataMember]
    public string dataNascimento { get; set; }
    [DataMember]
    public string dataUltimaPericia { get; set; }
    [DataMember]
    public bool elegivelEmprestimo { get; set; }
    /// <summary>
    /// Three separate margins, general, card and RCC, each a double with no link enforced between
    /// them.
    /// </summary>
    [DataMember]
    public double margemDisponivel { get; set; }
    [DataMember]
    public double margemDisponivelCartao { get; set; }
    [DataMember]
    public double margemDisponivelRCC { get; set; }
    [DataMember]
    public string nomeBeneficiario { get; set; }
    [DataMember]
    public string nomeRepresentanteLegal { get; set; }
    [DataMember]
    public string numeroBeneficio { get; set; }
    [DataMember]
    public bool possuiEntidadeRepresentacao { get; set; }
    [DataMember]
    public bool possuiProcurador { get; set; }
    [DataMember]
    public bool possuiRepresentanteLegal { get; set; }
    /// <summary>
    /// Three loan counts kept apart; no total is derived from them here.
    /// </summary>
    [DataMember]
    public int qtdEmprestimosAtivosSuspensos { get; set; }
    [DataMember]
    public int qtdEmprestimosSuspensos { get; set; }
    [DataMember]
    public int qtdEmprestimosAtivos { get; set; }
    [DataMember]
    public string ufPagamento { get; set; }
    /// <summary>
    /// valorLimiteCartao shares its name and type with the member of the RCC reserve request.
    /// </summary>
    [DataMember]
    public double valorLimiteCartao { get; set; }
    [DataMember]
    public double valorLimiteRCC { get; set; }
    [DataMember]
    public ValviVexResponseConsultaMargemINSSBeneficioInfoResponse especieBeneficio { get; set; }
    [DataMember]
    public ValviVexResponseConsultaMargemINSSBeneficioInfoResponse pensaoAlimenticia { get; set; }
    [DataMember]
    public ValviVexResponseConsultaMargemINSSBeneficioInfoResponse situacaoBeneficio { get; set; }
    [DataMember]
    public ValviVexResponseConsultaMargemINSSBeneficioInfoResponse tipoCredito { get; set; }
    /// <summary>
    /// Errors can come back on the benefit itself as well as in the outer reply's erros list.
    /// </summary>
    [DataMember]
    public List<ValviVexResponseErros> erros { get; set; }
  }
}
