/*
 * Data contracts for card and loan web services: account creation, KDB notifications, agent and
 * product registration, loan simulation, user and proposal creation, proposal finalize, cancel and
 * payment update, and CCB status queries. Several requests wrap their fields in a dto member
 * rather than sending them flat. Two payload types are shared: the payment account DTO is nested
 * in both proposal requests, and the UpdatePayment dto is reused by the finalize request, so a
 * change to either reaches more than one call. Responses report failure through different members,
 * such as ErrorId, result, hasError or status, so each reply is checked by its own contract. Every
 * member serializes under its property name exactly as cased.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  #region Cartão - WS CriarConta

  /// <summary>
  /// Sent flat, with no wrapping member, unlike the requests that nest their fields under dto.
  /// Value-type members such as Associada, Filial, Margem, Dependentes and ValorLimite go out as 0
  /// when left unset.
  /// </summary>
  [DataContract]
  public class ValviVexRequestCriarContaInput
  {
    [DataMember]
    public int Associada { get; set; }

    [DataMember]
    public int Filial { get; set; }

    [DataMember]
    public double Margem { get; set; }

    [DataMember]
    public string Nome { get; set; }

    [DataMember]
    public string NomeReduzido { get; set; }

    [DataMember]
    public string NomePai { get; set; }

    [DataMember]
    public string NomeMae { get; set; }

    /// <summary>
    /// Dates here are plain strings, so the type enforces no layout and whatever text the caller
    /// sets is sent as is.
    /// </summary>
    [DataMember]
    public string DataNascto { get; set; }

    [DataMember]
    public string CPF { get; set; }

    [DataMember]
    public string RG { get; set; }

    [DataMember]
    public string RGEmissor { get; set; }

    [DataMember]
    public string RGUFEmissor { get; set; }

    [DataMember]
    public string Naturalidade { get; set; }

    [DataMember]
    public string Nacionalidade { get; set; }

    [DataMember]
    public string EstadoCivil { get; set; }

    [DataMember]
    public int Dependentes { get; set; }

    [DataMember]
    public string Sexo { get; set; }

    [DataMember]
    public string TipoPessoa { get; set; }

    [DataMember]
    public string CarteiraTrabalho { get; set; }

    [DataMember]
    public string CarteiraSerie { get; set; }

    [DataMember]
    public string PIS { get; set; }

    [DataMember]
    public string CodigoProfissao { get; set; }

    [DataMember]
    public string NomeProfissao { get; set; }

    [DataMember]
    public string Email { get; set; }

    /// <summary>
    /// A string rather than a bool, so the exact value sent is whatever text the caller provides.
    /// </summary>
    [DataMember]
    public string SolicitaCartao { get; set; }

    [DataMember]
    public string TipoLogradouro { get; set; }

    [DataMember]
    public string Logradouro { get; set; }

    [DataMember]
    public string NumeroLog { get; set; }

    [DataMember]
    public string Complemento { get; set; }

    [DataMember]
    public string Bairro { get; set; }

    [DataMember]
    public string CEP { get; set; }

    [DataMember]
    public string Cidade { get; set; }

    [DataMember]
    public string UF { get; set; }

    [DataMember]
    public string DDDTelefoneResidencial { get; set; }

    [DataMember]
    public string TelefoneResidencial { get; set; }

    [DataMember]
    public string DDDTelefoneCelular { get; set; }

    [DataMember]
    public string TelefoneCelular { get; set; }

    [DataMember]
    public string DDDTelefoneComercial { get; set; }

    [DataMember]
    public string TelefoneComercial { get; set; }

    [DataMember]
    public string Matricula { get; set; }

    [DataMember]
    public double ValorLimite { get; set; }
  }

  /* WSString: Objeto que representa o retorno do WS CriarConta */
  [DataContract]
  public class ValviVexResponseCriarConta
  {
    /// <summary>
    /// The account data is wrapped under CriarContaOutput, which is null when the reply lacks that
    /// member, so it must be checked before its fields are read.
    /// </summary>
    [DataMember]
    public ValviVexResponseCriarContaOutput CriarContaOutput { get; set; }
  }

  [DataContract]
  public class ValviVexResponseCriarContaOutput
  {
    [DataMember]
    public string Conta { get; set; }

    [DataMember]
    public string ErrorDescricao { get; set; }

    [DataMember]
    public string ErrorDescricaoTecnica { get; set; }

    // preenchido quando ocorre algum erro
    [DataMember]
    public int ErrorId { get; set; }

    /// <summary>
    /// The limit and balance doubles stay 0 when the reply omits them, so a 0 here does not by
    /// itself show a real zero balance. Check ErrorId and the error texts first.
    /// </summary>
    [DataMember]
    public double LimiteDisponivel { get; set; }

    [DataMember]
    public double LimiteParcela { get; set; }

    [DataMember]
    public double SaldoConta { get; set; }

    [DataMember]
    public double SaldoDisponivel { get; set; }
  }

  #endregion


  #region Cartão - WS NotificacaoKDB

  [DataContract]
  public class ValviVexRequestNotificacaoKDB
  {
    /// <summary>
    /// Serialized under the name nosso_numero, underscore included, as an int.
    /// </summary>
    [DataMember]
    public int nosso_numero { get; set; }

    [DataMember]
    public string operacao { get; set; }
  }

  /* WSString: Objeto que representa o retorno do WS NotificacaoKDB */
  [DataContract]
  public class ValviVexResponseNotificacaoKDB
  { }

  #endregion


  #region Cartão - WS CriarAgente

  [DataContract]
  public class ValviVexRequestCriarAgente
  {
    [DataMember]
    public string nome { get; set; }

    [DataMember]
    public string cpf { get; set; }

    [DataMember]
    public string email { get; set; }

    /// <summary>
    /// The lowercase name idexterno is the wire name, so its casing must be kept.
    /// </summary>
    [DataMember]
    public string idexterno { get; set; }

    /// <summary>
    /// An unset bool is sent as false, so ativo goes out false unless the caller sets it.
    /// </summary>
    [DataMember]
    public bool ativo { get; set; }
  }

  /// <summary>
  /// origens is null when the reply has no such member, so it needs a null check before being
  /// iterated.
  /// </summary>
  [DataContract]
  public class ValviVexResponseClienteOrigem
  {
    [DataMember]
    public int status { get; set; }

    [DataMember]
    public List<ValviVexResponseClienteOrigemOrigens> origens { get; set; }
  }

  /// <summary>
  /// Carries the same four string members as ValviVexRequestCriarProduto plus id; codigoAssociada
  /// is a string here, not a number.
  /// </summary>
  [DataContract]
  public class ValviVexResponseClienteOrigemOrigens
  {
    [DataMember]
    public string id { get; set; }

    [DataMember]
    public string codigoAssociada { get; set; }

    [DataMember]
    public string descricaoAssociada { get; set; }

    [DataMember]
    public string saudacaoLink { get; set; }

    [DataMember]
    public string codProduto { get; set; }
  }

  /// <summary>
  /// Mirrors an origin entry without its id, so values read from
  /// ValviVexResponseClienteOrigemOrigens map over member for member.
  /// </summary>
  [DataContract]
  public class ValviVexRequestCriarProduto
  {
    [DataMember]
    public string codigoAssociada { get; set; }
    [DataMember]
    public string descricaoAssociada { get; set; }
    [DataMember]
    public string saudacaoLink { get; set; }
    [DataMember]
    public string codProduto { get; set; }
  }

  /// <summary>
  /// Reports through three separate members; status is an int that reads 0 when the reply omits it.
  /// </summary>
  [DataContract]
  public class ValviVexResponsePWA
  {
    [DataMember]
    public string error { get; set; }
    [DataMember]
    public int status { get; set; }
    [DataMember]
    public string msg { get; set; }
  }

  #endregion


  #region Simulação - Bom Pra Mim

  /// <summary>
  /// The simulation fields travel nested under dto rather than flat.
  /// </summary>
  [DataContract]
  public class ValviVexBMPSimulation
  {
    [DataMember]
    public ValviVexBMPSimulationDTO dto { get; set; }
  }

  [DataContract]
  public class ValviVexBMPSimulationDTO
  {
    [DataMember]
    public double VlrSolicitado { get; set; }

    [DataMember]
    public int Prazo { get; set; }

    /// <summary>
    /// Get-only with a fixed result: NroDiasAcrescimo always reads 0, TipoPessoa 1 and
    /// FluxoIrregular false. Callers cannot set other values without changing these getters.
    /// </summary>
    [DataMember]
    public int NroDiasAcrescimo { get { return 0; } }

    [DataMember]
    public double PercJurosNegociado { get; set; }

    /// <summary>
    /// Fixed here as the int 1, whereas the account creation input carries TipoPessoa as a free
    /// string.
    /// </summary>
    [DataMember]
    public int TipoPessoa { get { return 1; } }

    [DataMember]
    public bool FluxoIrregular { get { return false; } }

    [DataMember]
    public double VlrTAC { get; set; }
  }

  /// <summary>
  /// proposta is null when the reply has no proposal, so result and msg are the members to check
  /// before reading it.
  /// </summary>
  [DataContract]
  public class ValviVexResponseBMPSimulation
  {
    [DataMember]
    public bool result { get; set; }

    [DataMember]
    public string msg { get; set; }

    [DataMember]
    public ValviVexResponseBMPSimulationProposta proposta { get; set; }
  }

  /// <summary>
  /// Uses valorSolicitado and vlrTAC casing, while the request DTO uses VlrSolicitado and VlrTAC.
  /// Values copied between them must be mapped by hand, not by name.
  /// </summary>
  [DataContract]
  public class ValviVexResponseBMPSimulationProposta
  {
    [DataMember]
    public double vlrSeguro { get; set; }
    [DataMember]
    public int prazo { get; set; }
    [DataMember]
    public double vlrIOF { get; set; }
    [DataMember]
    public double vlrTAC { get; set; }
    [DataMember]
    public double percJurosMensal { get; set; }
    [DataMember]
    public double vlrTotalCredito { get; set; }
    [DataMember]
    public double percCETMensal { get; set; }
    [DataMember]
    public double percJurosAnual { get; set; }
    [DataMember]
    public double vlrBoleto { get; set; }
    [DataMember]
    public double vlrTotalDivida { get; set; }
    [DataMember]
    public double percIOF { get; set; }
    [DataMember]
    public double valorSolicitado { get; set; }
    [DataMember]
    public double vlrParcela { get; set; }
    [DataMember]
    public double percCETAnual { get; set; }
    /// <summary>
    /// Installment rows as a list, null when the reply omits them.
    /// </summary>
    [DataMember]
    public List<ValviVexResponseBMPSimulationPropostaParcelas> parcelas { get; set; }
  }

  [DataContract]
  public class ValviVexResponseBMPSimulationPropostaParcelas
  {
    [DataMember]
    public double vlrJurosAcumulado { get; set; }
    [DataMember]
    public int parcela { get; set; }
    [DataMember]
    public double vlrPrestacaoTotal { get; set; }
    [DataMember]
    public int dias { get; set; }
    /// <summary>
    /// The due date is kept as the string the service returns, with no parsing done here.
    /// </summary>
    [DataMember]
    public string dtVencimento { get; set; }
    [DataMember]
    public double vlrSaldoDevedor { get; set; }
    [DataMember]
    public double vlrAmortizacao { get; set; }
    [DataMember]
    public double vlrJuros { get; set; }
    [DataMember]
    public double vlrJurosMensal { get; set; }
  }

  #endregion


  #region Create User - Bom Pra Mim

  /* WSString: Objeto que representa o retorno do WS CreateUserBMP */
  [DataContract]
  public class ValviVexResponseCreateUserBMP
  {
    /// <summary>
    /// Carries both result and hasError, and the per-field details arrive separately in messages,
    /// which is null when absent.
    /// </summary>
    [DataMember]
    public bool result { get; set; }

    [DataMember]
    public string codigo { get; set; }

    [DataMember]
    public string msg { get; set; }

    [DataMember]
    public bool hasError { get; set; }

    [DataMember]
    public List<ValviVexResponseCreateUserBMPMessages> messages { get; set; }
  }

  [DataContract]
  public class ValviVexResponseCreateUserBMPMessages
  {
    [DataMember]
    public string field { get; set; }

    [DataMember]
    public string context { get; set; }

    [DataMember]
    public string description { get; set; }

    /// <summary>
    /// An int, so a missing messageType reads 0.
    /// </summary>
    [DataMember]
    public int messageType { get; set; }

    [DataMember]
    public string code { get; set; }
  }

  #endregion


  #region Cartão - CreateProposalBMP

  /// <summary>
  /// Proposal fields travel nested under dto, alongside nothing else, unlike the loan proposal
  /// request.
  /// </summary>
  [DataContract]
  public class ValviVexRequestCreateProposalBMP
  {
    [DataMember]
    public ValviVexRequestCreateProposalBMP_dto dto { get; set; }
  }

  [DataContract]
  public class ValviVexRequestCreateProposalBMP_dto
  {
    [DataMember]
    public string documentoCliente { get; set; }

    /// <summary>
    /// Present only in this DTO; the loan proposal DTO has no promoter document.
    /// </summary>
    [DataMember]
    public string documentoPromotor { get; set; }

    [DataMember]
    public string codigoOperacao { get; set; }

    [DataMember]
    public double vlrSolicitado { get; set; }

    [DataMember]
    public int prazo { get; set; }

    [DataMember]
    public double percJurosNegociado { get; set; }

    [DataMember]
    public double vlrIOF { get; set; }

    [DataMember]
    public double percIOF { get; set; }

    /// <summary>
    /// Also only here; the loan proposal DTO carries vlrIOF and percIOF but no additional
    /// percentage.
    /// </summary>
    [DataMember]
    public double percIOFAdicional { get; set; }

    [DataMember]
    public double vlrParcela { get; set; }

    [DataMember]
    public double vlrTAC { get; set; }

    [DataMember]
    public string dtPrimeiroVencto { get; set; }

    [DataMember]
    public string tipoContrato { get; set; }

    [DataMember]
    public string codigoVersaoCCB { get; set; }

    // campos do pagamento
    [DataMember]
    public ValviVexRequestCreateProposalBMPContaPagamento_dto propostaContaPagamentoDTO { get; set; }
  }

  /// <summary>
  /// Nested in both proposal DTOs, so a change here alters both payloads. tipoConta is a
  /// camel-cased string here, while the UpdatePayment account carries TipoConta as a Pascal-cased
  /// int.
  /// </summary>
  [DataContract]
  public class ValviVexRequestCreateProposalBMPContaPagamento_dto
  {
    [DataMember]
    public string codigoBanco { get; set; }
    [DataMember]
    public string tipoConta { get; set; }
    [DataMember]
    public string agencia { get; set; }
    [DataMember]
    public string agenciaDig { get; set; }
    [DataMember]
    public string conta { get; set; }
    [DataMember]
    public string contaDig { get; set; }
    [DataMember]
    public string numeroBanco { get; set; }
  }

  /* WSString: Objeto que representa o retorno do WS CreateProposalBMP */
  [DataContract]
  public class ValviVexResponseCreateProposalBMP
  {
    /// <summary>
    /// The proposal number is an int while codigo is a string, so the two cannot be swapped without
    /// conversion.
    /// </summary>
    [DataMember]
    public int numero { get; set; }

    [DataMember]
    public string msg { get; set; }

    [DataMember]
    public string codigo { get; set; }

    [DataMember]
    public bool hasError { get; set; }

    [DataMember]
    public string sms { get; set; }

    /// <summary>
    /// linkCCB is returned as a plain string and is null when the reply omits it.
    /// </summary>
    [DataMember]
    public string linkCCB { get; set; }
  }

  #endregion


  #region Cartão - CreateProposalEmprestimoBMP

  /* WSString: Objeto que representa a request do WS CreateProposalEmprestimoBMP */
  [DataContract]
  public class ValviVexRequestCreateProposalEmprestimoBMP
  {
    /// <summary>
    /// Unlike the card proposal request, extra members sit beside dto at the top level rather than
    /// inside it.
    /// </summary>
    [DataMember]
    public ValviVexRequestCreateProposalEmprestimoBMP_dto dto { get; set; }

    [DataMember]
    public string matricula { get; set; }

    [DataMember]
    public string telefoneCelular { get; set; }

    [DataMember]
    public string esteira { get; set; }

    [DataMember]
    public string tipoOperacao { get; set; }

    /// <summary>
    /// Sent as false unless the caller sets it.
    /// </summary>
    [DataMember]
    public bool autoContratacao { get; set; }
  }

  /// <summary>
  /// Lacks documentoPromotor and percIOFAdicional compared with
  /// ValviVexRequestCreateProposalBMP_dto, but shares the same payment account type.
  /// </summary>
  [DataContract]
  public class ValviVexRequestCreateProposalEmprestimoBMP_dto
  {
    [DataMember]
    public string documentoCliente { get; set; }

    [DataMember]
    public string codigoOperacao { get; set; }

    [DataMember]
    public double vlrSolicitado { get; set; }

    [DataMember]
    public int prazo { get; set; }

    [DataMember]
    public double percJurosNegociado { get; set; }

    [DataMember]
    public double vlrIOF { get; set; }

    [DataMember]
    public double percIOF { get; set; }

    [DataMember]
    public double vlrParcela { get; set; }

    [DataMember]
    public double vlrTAC { get; set; }

    [DataMember]
    public string dtPrimeiroVencto { get; set; }

    [DataMember]
    public string tipoContrato { get; set; }

    [DataMember]
    public string codigoVersaoCCB { get; set; }

    // campos do pagamento
    [DataMember]
    public ValviVexRequestCreateProposalBMPContaPagamento_dto propostaContaPagamentoDTO { get; set; }
  }

  #endregion


  #region Cartão - ProposalEmprestimoFinalize

  /* WSString: Objeto que representa a request do WS ProposalEmprestimoFinalize */
  [DataContract]
  public class ValviVexRequestProposalEmprestimoFinalize
  {
    /// <summary>
    /// Reuses the UpdatePayment identifier type, so adding a member to
    /// ValviVexRequestUpdatePaymentdto adds it to this request too.
    /// </summary>
    [DataMember]
    public ValviVexRequestUpdatePaymentdto dto { get; set; }
  }

  #endregion


  #region Cartão - CancelarPropostaBMP

  /* WSString: Objeto que representa o request do WS CancelarPropostaBMP */
  [DataContract]
  public class ValviVexRequestProposalCancelBMP
  {
    /// <summary>
    /// The cancel reason travels beside dto, not inside it.
    /// </summary>
    [DataMember]
    public ValviVexRequestProposalCancelBMPdto dto { get; set; }

    [DataMember]
    public string textoMotivoCancelamento { get; set; }
  }

  /// <summary>
  /// Has the same two members as ValviVexRequestUpdatePaymentdto but is a separate type, so changes
  /// to one do not reach the other.
  /// </summary>
  [DataContract]
  public class ValviVexRequestProposalCancelBMPdto
  {
    [DataMember]
    public string codigoProposta { get; set; }

    [DataMember]
    public string codigoOperacao { get; set; }
  }

  #endregion


  #region Cartão - UpdatePayment

  /* WSString: Objeto que representa a request do WS UpdatePaymentEmprestimoBMP */
  [DataContract]
  public class ValviVexRequestUpdatePayment
  {
    [DataMember]
    public ValviVexRequestUpdatePaymentdto dto { get; set; }

    /// <summary>
    /// Account data sits in dtoPagto, a sibling of dto, so the proposal identifiers and the payment
    /// account are filled separately.
    /// </summary>
    [DataMember]
    public ValviVexRequestUpdatePaymentdtoPagto dtoPagto { get; set; }
  }

  [DataContract]
  public class ValviVexRequestUpdatePaymentdto
  {
    [DataMember]
    public string codigoProposta { get; set; }

    [DataMember]
    public string codigoOperacao { get; set; }
  }

  [DataContract]
  public class ValviVexRequestUpdatePaymentdtoPagto
  {
    [DataMember]
    public string CodigoBanco { get; set; }
    /// <summary>
    /// An int here, so an unset value is sent as 0, unlike the string tipoConta of the proposal
    /// account DTO.
    /// </summary>
    [DataMember]
    public int TipoConta          { get; set; }
    [DataMember]
    public string Agencia         { get; set; }
    [DataMember]
    public string AgenciaDig      { get; set; }
    [DataMember]
    public string Conta           { get; set; }
    [DataMember]
    public string ContaDig        { get; set; }
    [DataMember]
    public string NumeroBanco     { get; set; }
  }

  #endregion


  #region Cartão - NotificacaoKDB_BMP

  /* WSString: Objeto que representa o retorno do WS NotificacaoKDB_BMP */
  [DataContract]
  public class ValviVexResponseNotificacaoKDB_BMP
  {
    /// <summary>
    /// Reports through result, while the loan notification response below reports through hasError,
    /// so the two replies are checked by different members.
    /// </summary>
    [DataMember]
    public bool result { get; set; }

    [DataMember]
    public string msg { get; set; }
  }

  #endregion


  #region Cartão - NotificacaoEmprestimoKDB_BMP

  /* WSString: Objeto que representa o retorno do WS NotificacaoEmprestimoKDB_BMP */
  [DataContract]
  public class ValviVexResponseNotificacaoEmprestimoKDB_BMP
  {
    [DataMember]
    public bool hasError { get; set; }

    [DataMember]
    public string msg { get; set; }
  }

  #endregion


  #region Cartão - ConsultaStatusCCBBMP

  /* WSString: Objeto que representa o retorno do WS ConsultaStatusCCBBMP */
  [DataContract]
  public class ValviVexResponseConsultaStatusCCBBMP
  {
    /// <summary>
    /// The id is an int and status a string, so the status is compared as text.
    /// </summary>
    [DataMember]
    public int id { get; set; }

    [DataMember]
    public string cpf { get; set; }

    [DataMember]
    public string status { get; set; }
  }

  #endregion


  #region Cartão - ConsultaEmprestimoStatusCCBBMP
  /* WSString: Objeto que representa o retorno do WS ConsultaEmprestimoStatusCCBBMP */
  [DataContract]
  public class ValviVexResponseConsultaEmprestimoStatusCCBBMP
  {
    [DataMember]
    public int id { get; set; }

    [DataMember]
    public string cpf { get; set; }

    /// <summary>
    /// The status member is named statusAssinatura here rather than status, so code reading both
    /// CCB replies cannot share one member name.
    /// </summary>
    [DataMember]
    public string statusAssinatura { get; set; }
  }
  #endregion
}
