/*
 * Declares the payload classes exchanged with a remote service: a credential request and token
 * reply, simulation input, and a detailed simulation result with a per-installment schedule. It
 * also declares an operation request that nests the solicitation, the operation terms and the
 * borrower data. Replies share an envelope made of a success flag, an error object and, where data
 * is returned, a Result member. All classes are DataContract types, so only members marked
 * DataMember are serialized, and member names go out exactly as written, mixing lower and upper
 * case. Amounts and rates are doubles throughout, unlike the decimal amounts of the card request
 * types.
 */
using System;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Pairs with APIPeakResponseToken, which returns a string result beside the success flag and
    /// error object.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakToken
    {
        [System.Runtime.Serialization.DataMember]
        public string usernameOrEmailAddress { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string password { get; set; }
    }

    /// <summary>
    /// Member names here are lower-case, unlike APIPeakResponseSimulation, whose names start in
    /// upper case. Data contract serializers match names case-sensitively, while Json.NET falls
    /// back to a case-insensitive match.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakResponseToken
    {
        [System.Runtime.Serialization.DataMember]
        public string result { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool success { get; set; }

        [System.Runtime.Serialization.DataMember]
        public APIPeakResponseError error { get; set; }
    }

    /// <summary>
    /// The same error shape is reused by every envelope in this file, with code, message and
    /// details.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakResponseError
    {
        [System.Runtime.Serialization.DataMember]
        public int code { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string message { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string details { get; set; }
    }

    /// <summary>
    /// Both rates are independent doubles and nothing ties them together. For example, a monthly
    /// 0.02 compounds to about 0.2682 a year, but a simple 0.24 would be accepted just the same.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakTaxa
    {
        [System.Runtime.Serialization.DataMember]
        public double Ano { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Mes { get; set; }
    }

    /// <summary>
    /// Taxa nests the yearly and monthly rates, while PessoaFisica and Carencia are plain ints sent
    /// exactly as set.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakSimulacao
    {
        [System.Runtime.Serialization.DataMember]
        public double Emprestimo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double ValorParcela { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double TacFee { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double TacIf { get; set; }

        [System.Runtime.Serialization.DataMember]
        public APIPeakTaxa Taxa { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int Parcelas { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int PessoaFisica { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int Carencia { get; set; }
    }

    /// <summary>
    /// Code is an object and carries no DataMember, so the data contract leaves it out in both
    /// directions, and it stays null after a reply is read.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakTaxasRating
    {
        public object Code { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double TaxaTomadorAno { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double TaxaTomadorMes { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double TaxaInvestidorAno { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double TaxaInvestidorMes { get; set; }
    }

    /// <summary>
    /// Each schedule row holds its amounts as doubles, so sums over many rows can drift from an
    /// expected total by binary rounding; for example, 0.1 + 0.2 gives 0.30000000000000004.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakParcela
    {
        [System.Runtime.Serialization.DataMember]
        public int Periodo { get; set; }

        /// <summary>
        /// Both dates are non-nullable, so a row that lacks them reads as DateTime.MinValue.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime DataCredito { get; set; }

        [System.Runtime.Serialization.DataMember]
        public DateTime DataPagamento { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int DiasPeriodo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int DiasAcumulados { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double SaldoInicial { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Juros { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Amortizacao { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Prestacao { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double SaldoFinal { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double AmortizacaoDePrincipal { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double AmortizacaoDeJuros { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double SaldoDePrincipal { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double SaldoDeJuros { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Iof { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double TaxaMes { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double PrestacaoSemSeg { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double SeguroPrestamista { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double SeguroMIP { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double SeguroDFI { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double TarifaADM { get; set; }
    }

    /// <summary>
    /// Combines totals, rates and the installment schedule in one body, with Prazo as an int count.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakResponseResultSimulation
    {
        [System.Runtime.Serialization.DataMember]
        public double Emprestimo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double ValorLiberado { get; set; }

        [System.Runtime.Serialization.DataMember]
        public APIPeakTaxasRating TaxasRating { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int Prazo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public DateTime DataCredito { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double IofAdicional { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double IofMax { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double TacFee { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double FeeIf { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double ValorParcelaTomador { get; set; }

        /// <summary>
        /// The list has no initializer, so it is null when the payload omits it and should be
        /// checked before iterating.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.Collections.Generic.List<APIPeakParcela> ParcelasTomador { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double TaxaNominalAno { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double TotalJuros { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double TaxaCobranca { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double CetMensal { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double CetAnual { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double IofTotal { get; set; }
    }

    /// <summary>
    /// Uses the same success-and-error envelope as the token reply, but with a typed Result and
    /// upper-case member names.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakResponseSimulation
    {
        [System.Runtime.Serialization.DataMember]
        public APIPeakResponseResultSimulation Result { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool Success { get; set; }

        [System.Runtime.Serialization.DataMember]
        public APIPeakResponseError Error { get; set; }
    }

    /// <summary>
    /// The operation terms sit one level deeper than the member name suggests. For example, the
    /// yearly rate is at operacao.operacao.taxaAno because APIPeakOperacao wraps
    /// APIPeakOperacaoData.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakRequestOperacao
    {
        [System.Runtime.Serialization.DataMember]
        public APIPeakSolicitacao solicitacao { get; set; }

        [System.Runtime.Serialization.DataMember]
        public APIPeakOperacao operacao { get; set; }

        [System.Runtime.Serialization.DataMember]
        public APIPeakTomador tomador { get; set; }

        /// <summary>
        /// This bool is non-nullable, so it is sent as false unless set.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool solicitacaoPlataforma { get; set; }
    }

    /// <summary>
    /// The reply exposes id directly on Result, while the transaction id sits two levels below the
    /// envelope at Result.operacao.transactionId.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakResponseOperacao
    {
        [System.Runtime.Serialization.DataMember]
        public APIPeakResponseResultOperacao Result { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool Success { get; set; }

        [System.Runtime.Serialization.DataMember]
        public APIPeakResponseError Error { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class APIPeakResponseResultOperacao
    {
        [System.Runtime.Serialization.DataMember]
        public string id { get; set; }

        [System.Runtime.Serialization.DataMember]
        public APIPeakResponseResultOperacaoData operacao { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class APIPeakResponseResultOperacaoData
    {
        [System.Runtime.Serialization.DataMember]
        public string transactionId { get; set; }
    }

    /// <summary>
    /// Result here is a plain string rather than an object, and success is lower-case while Error
    /// is capitalized, and both are serialized exactly as written.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakResponseCCB
    {
        [System.Runtime.Serialization.DataMember]
        public string Result { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool success { get; set; }

        [System.Runtime.Serialization.DataMember]
        public APIPeakResponseError Error { get; set; }
    }

    /// <summary>
    /// This envelope has no Result member and is used for replies that carry only the outcome and
    /// an error.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakResponse
    {
        [System.Runtime.Serialization.DataMember]
        public bool success { get; set; }

        [System.Runtime.Serialization.DataMember]
        public APIPeakResponseError Error { get; set; }
    }

    /// <summary>
    /// All account fields are strings, so agency and account numbers keep any leading zeros, and
    /// the account number and its check digit are separate members.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakContabancaria
    {
        [System.Runtime.Serialization.DataMember]
        public string banco { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string tipoConta { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string agencia { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string conta { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string digitoConta { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string pix { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string pixType { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class APIPeakEndereco
    {
        [System.Runtime.Serialization.DataMember]
        public string logradouro { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string numero { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string complemento { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string bairro { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string cep { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string cidade { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string estado { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string pais { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class APIPeakOperacao
    {
        [System.Runtime.Serialization.DataMember]
        public APIPeakOperacaoData operacao { get; set; }
    }

    /// <summary>
    /// jurosTipo and seguroPrestamista are int codes and garantias is a single string, all sent
    /// exactly as set. Only a yearly rate is carried, unlike APIPeakTaxa.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
	public class APIPeakOperacaoData
	{
        [System.Runtime.Serialization.DataMember]
        public double taxaAno { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int carencia { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string garantias { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int jurosTipo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int seguroPrestamista { get; set; }
    }

    /// <summary>
    /// valorSolicitado and valorQuitacaoDividaTerceira are separate doubles that nothing here
    /// relates, and documentoTomador is a free string.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakSolicitacao
    {
        [System.Runtime.Serialization.DataMember]
        public string documentoTomador { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double valorSolicitado { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double valorQuitacaoDividaTerceira { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int parcelas { get; set; }
    }

    /// <summary>
    /// cpf is a string here, so leading zeros survive, unlike the long cpf of the card types.
    /// Address, account and personal data nest as objects that are written as null when unset.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakTomador
    {
        [System.Runtime.Serialization.DataMember]
        public string nome { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string cpf { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string email { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string celular { get; set; }

        [System.Runtime.Serialization.DataMember]
        public APIPeakEndereco endereco { get; set; }

        [System.Runtime.Serialization.DataMember]
        public APIPeakContabancaria contabancaria { get; set; }

        [System.Runtime.Serialization.DataMember]
        public APIPeakTomadorPF tomadorPF { get; set; }
    }

    /// <summary>
    /// Every field is a string, including dataEmissao, so its date format is whatever the caller
    /// writes rather than a serializer's DateTime format.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class APIPeakTomadorPF
    {
        [System.Runtime.Serialization.DataMember]
        public string rg { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string orgaoEmissorEUF { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string dataEmissao { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string estadoCivil { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string nacionalidade { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string cargo { get; set; }
    }
}
