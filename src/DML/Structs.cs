/*
 * Declares the data-contract classes for credit-proposal messages. The first set covers replies,
 * person and address records, proposal creation, signing, payment, completion, account update,
 * cancellation, documents, extra fields and instalment schedules. The second set carries token,
 * simulation, proposal and customer messages with English member names. The classes hold no logic
 * and nest by composition: outer wrappers point at inner DTOs, and several inner types are shared
 * by more than one wrapper. Every member is a [DataMember] with no Name, so the property name is
 * the serialized key and renaming a property changes the wire format.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using TELVOVIO.BPOCartao.DAL;

namespace TELVOVIO.BPOCartao.DML {

    #region Response

    /// <summary>
    /// Reply envelope where hasError and msg carry the outcome and messages carries detail entries.
    /// On deserialization a missing bool or int key leaves false or 0, so an absent hasError reads
    /// the same as a successful reply.
    /// </summary>
    [DataContract]
    public class BMPResponse {
        [DataMember]public bool hasError { get; set; }
        [DataMember]public string msg { get; set; }
        /// <summary>
        /// Stays null, not an empty list, when the reply has no messages key, so check for null
        /// before iterating.
        /// </summary>
        [DataMember]public List<BMPResponseMessages> messages { get; set; }
        [DataMember]public string codigo { get; set; }
        [DataMember]public int numero { get; set; }
    }

    /// <summary>
    /// One entry of a messages list. messageType is a bare int code, and no values for it are
    /// defined in this file.
    /// </summary>
    [DataContract]
    public class BMPResponseMessages {
        [DataMember]public int messageType { get; set; }
        [DataMember]public string code { get; set; }
        [DataMember]public string context { get; set; }
        [DataMember]public string description { get; set; }
        [DataMember]public string field { get; set; }
    }

    /// <summary>
    /// Proposal lookup reply. It repeats the four envelope members of BMPResponse instead of
    /// inheriting them, so a change to BMPResponse does not reach this class. It also reuses
    /// BMPRequestContaPagamentoDTO and BMPRequestPropostaLancamentos from the request side, so
    /// editing those types changes both what is sent and what is read back.
    /// </summary>
    [DataContract]
    public class BMPConsultarProposta {
        [DataMember]public bool hasError { get; set; }
        [DataMember]public string msg { get; set; }
        [DataMember]public List<BMPResponseMessages> messages { get; set; }
        [DataMember]public string codigo { get; set; }
        /// <summary>
        /// Amounts and percentages here are double, so a value such as 0.1 is held as a binary
        /// approximation; any rounding for display or comparison is left to the caller.
        /// </summary>
        [DataMember]public double vlrFinanciado { get; set; }
        [DataMember]public int qtdeParcelas { get; set; }
        [DataMember]public double vlrParcela { get; set; }
        [DataMember]public double vlrTAC { get; set; }
        [DataMember]public double vlrIOF { get; set; }
        [DataMember]public double vlrTotalCredito { get; set; }
        [DataMember]public double vlrTotalDivida { get; set; }
        [DataMember]public double percCETMensal { get; set; }
        [DataMember]public double percCETAnual { get; set; }
        [DataMember]public double percJurosMensal { get; set; }
        [DataMember]public double percJurosAnual { get; set; }
        [DataMember]public string numeroCCB { get; set; }
        [DataMember]public BMPRequestContaPagamentoDTO propostaContaPagamentoDTO { get; set; }
        [DataMember]public List<BMPRequestPropostaLancamentos> propostaLancamentos { get; set; }

    }

    #endregion

    #region Request

    /// <summary>
    /// Its only member is dto, so the serialized payload nests every person field under a dto key
    /// rather than at the top level.
    /// </summary>
    [DataContract]
    public class BMPRequestPessoaSalvar {
        [DataMember]public BMPRequestPessoaSalvarDTO dto { get; set; }  
    }

    [DataContract]
    public class BMPRequestPessoaSalvarDTO {
        [DataMember]public string codigo { get; set; }
        [DataMember]public string nome { get; set; }
        [DataMember]public string documentoFederal { get; set; }
        /// <summary>
        /// Null pf or pessoaDadosContato is written as a null value, not omitted, because no member
        /// sets EmitDefaultValue to false.
        /// </summary>
        [DataMember]public BMPRequestPessoaPF pf { get; set; }
        [DataMember]public BMPRequestPessoaDadosContato pessoaDadosContato { get; set; }        
    }

    [DataContract]
    public class BMPRequestPessoaPF {
        [DataMember]public string rg { get; set; }
        [DataMember]public string rgOrgao { get; set; }
        [DataMember]public string rguf { get; set; }
        /// <summary>
        /// rgData, dtNasc and dtNascConjuge are strings, so the date format is whatever the caller
        /// writes; the serializer does no date conversion on them.
        /// </summary>
        [DataMember]public string rgData { get; set; }
        [DataMember]public string dtNasc { get; set; }
        [DataMember]public string sexo { get; set; }
        [DataMember]public string nacionalidade { get; set; }
        [DataMember]public string naturalDeCidade { get; set; }
        [DataMember]public string naturalDeUF { get; set; }
        [DataMember]public string estadoCivil { get; set; }
        /// <summary>
        /// As a double it is always written, so a person with no value set sends 0.
        /// </summary>
        [DataMember]public double vlrOutrasRendas { get; set; }
        [DataMember]public string nomePai { get; set; }
        [DataMember]public string nomeMae { get; set; }
        [DataMember]public string nomeConjuge { get; set; }
        [DataMember]public string dtNascConjuge { get; set; }
        [DataMember]public string cpfConjuge { get; set; }
        [DataMember]public string rgConjuge { get; set; }
    }

    [DataContract]
    public class BMPRequestPessoaDadosContato {
        [DataMember]public string email { get; set; }
        [DataMember]public string telefoneFixo1 { get; set; }
        [DataMember]public string telefoneCelular1 { get; set; }
    }

    /// <summary>
    /// This wrapper carries a param dictionary beside dto. With DataContractJsonSerializer's
    /// default settings, a Dictionary&lt;string,string&gt; is written as an array of Key/Value
    /// objects rather than as a plain JSON object.
    /// </summary>
    [DataContract]
    public class BMPRequestPessoaEnderecoSalvar {
        [DataMember]public BMPRequestPessoaEnderecoSalvarDTO dto { get; set; }
        [DataMember]public Dictionary<string,string> param { get; set; }
    }

    [DataContract]
    public class BMPRequestPessoaEnderecoSalvarDTO {
        [DataMember]public string codigo { get; set; }
        [DataMember]public string cep { get; set; }
        [DataMember]public string logradouro { get; set; }
        [DataMember]public string nroLogradouro { get; set; }
        [DataMember]public string bairro { get; set; }
        [DataMember]public string complemento { get; set; }
        [DataMember]public string cidade { get; set; }
        [DataMember]public string uf { get; set; }
        /// <summary>
        /// enderecoDesde is a string like the other dates in this region, while the two tipo fields
        /// are ints that go out as 0 when the caller leaves them unset.
        /// </summary>
        [DataMember]public string enderecoDesde { get; set; }
        [DataMember]public int tipoEndereco { get; set; }
        [DataMember]public int tipoResidencia { get; set; }
        /// <summary>
        /// Both flags default to false, so an address built without setting them is sent as neither
        /// principal nor correspondence.
        /// </summary>
        [DataMember]public bool enderecoPrincipal { get; set; }
        [DataMember]public bool enderecoCorrespondencia { get; set; }
    }

    [DataContract]
    public class BMPRequestCriarProposta {
        [DataMember]public BMPRequestCriarPropostaDTO dto { get; set; }
    }

    /// <summary>
    /// Numeric members are value types and are always sent. For example, an unset vlrSeguro or
    /// vlrOutrasDespesas goes out as 0 rather than being left out. Only the strings and the two
    /// nested members can be null.
    /// </summary>
    [DataContract]
    public class BMPRequestCriarPropostaDTO {
        [DataMember]public string documentoCliente { get; set; }     //Documento Federal do Cliente
        [DataMember]public string codigoOperacao { get; set; }       //Codigo da operacao na API [bpoo.convenio_configuracao.chave]
        [DataMember]public string codigoVersaoCCB { get; set; }      //Codigo do Project [bpoo.convenio_configuracao_layout.chave]
        [DataMember]public double vlrSolicitado { get; set; }        //Valor do simulado (Amount)
        [DataMember]public int prazo { get; set; }                   //Quantidade de parcelas (Prazo)
        [DataMember]public double percJurosNegociado { get; set; }   //Juros (Rate)
        [DataMember]public double vlrIOF { get; set; }               //IOF (TaxIOFTotal)
        [DataMember]public double percIOF { get; set; }              //IOF (TaxIOFTotal)
        [DataMember]public double percIOFAdicional { get; set; }     //IOF Adicional (TaxIOFAdditional)
        [DataMember]public double vlrParcela { get; set; }           //Valor PMT
        [DataMember]public double vlrTAC { get; set; }               //Tarifa/Taxa de Abertura de Crédito
        [DataMember]public double vlrSeguro { get; set; }            //Valor do Seguro protegido
        /// <summary>
        /// dtPrimeiroVencto is a string, so the caller must format the date before assigning it.
        /// </summary>
        [DataMember]public string dtPrimeiroVencto { get; set; }     //Primeiro Vencimento
        [DataMember]public double vlrOutrasDespesas { get; set; }
        [DataMember]public string tipoContrato { get; set; }
        /// <summary>
        /// The same two nested types appear in BMPConsultarProposta, so the values sent here and
        /// the ones read back on lookup share one shape.
        /// </summary>
        [DataMember]public BMPRequestContaPagamentoDTO propostaContaPagamentoDTO { get; set; }
        [DataMember]public List<BMPRequestPropostaLancamentos> propostaLancamentos { get; set; }
    }

    /// <summary>
    /// Used in three places: proposal creation, proposal lookup, and as dtoPagto in
    /// BMPRequestAtualizarContaPagamentoCCB. A change here alters all three payloads.
    /// </summary>
    [DataContract]
    public class BMPRequestContaPagamentoDTO {
        [DataMember]public int tipoConta { get; set; }
        [DataMember]public string agencia { get; set; }
        [DataMember]public string agenciaDig { get; set; }
        [DataMember]public string conta { get; set; }
        [DataMember]public string contaDig { get; set; }
        [DataMember]public string numeroBanco { get; set; }
        [DataMember]public string documentoFederalPagamento { get; set; }
        [DataMember]public string nomePagamento { get; set; }
    }


    /// <summary>
    /// Carries the same bank-account fields as BMPRequestContaPagamentoDTO plus campoID and
    /// vlrTransacao. The document key is documentoFederal here but documentoFederalPagamento there,
    /// so one type cannot be serialized in place of the other.
    /// </summary>
    [DataContract]
    public class BMPRequestPropostaLancamentos {
        [DataMember]public string campoID { get; set; }
        [DataMember]public double vlrTransacao { get; set; }
        [DataMember]public string numeroBanco { get; set; }
        [DataMember]public int tipoConta { get; set; }
        [DataMember]public string agencia { get; set; }
        [DataMember]public string agenciaDig { get; set; }
        [DataMember]public string conta { get; set; }
        [DataMember]public string contaDig { get; set; }
        [DataMember]public string documentoFederal { get; set; }
        [DataMember]public string nomePagamento { get; set; }
    }

    /// <summary>
    /// Pairs the proposal reference with a list of signers. A null list is written as null, and an
    /// empty list as an empty array.
    /// </summary>
    [DataContract]
    public class BMPRequestAssinaturaCCB {
        [DataMember]public BMPRequestPropostaDTO dto { get; set; }
        [DataMember]public List<BMPRequestAssinaturaAssinantes> assinantes { get; set; }
    }

    /// <summary>
    /// Proposal reference shared by seven wrappers: signing, payment, completion, account update,
    /// cancellation, document inclusion and extra fields. Adding or renaming a member here changes
    /// every one of those payloads.
    /// </summary>
    [DataContract]
    public class BMPRequestPropostaDTO {
        [DataMember]public string codigoProposta { get; set; }
        [DataMember]public string codigoOperacao { get; set; }
    }

    [DataContract]
    public class BMPRequestAssinaturaAssinantes {
        [DataMember]public string nome { get; set; }
        [DataMember]public string email { get; set; }
        [DataMember]public string documento { get; set; }
        [DataMember]public string descricao { get; set; }
        [DataMember]public string telefoneCelular { get; set; }
        [DataMember]public bool notificarPorEmail { get; set; }
        /// <summary>
        /// Unlike the string dates above, this is a DateTime, so the serializer formats it itself.
        /// An unset value is DateTime.MinValue, not null.
        /// </summary>
        [DataMember]public DateTime dtLimiteAssinatura { get; set; }
    }

    [DataContract]
    public class BMPRequestPagamentoCCB {
        [DataMember]public BMPRequestPropostaDTO dto { get; set; }
    }

    [DataContract]
    public class BMPRequestFinalizarCCB {
        [DataMember]public BMPRequestPropostaDTO dto { get; set; }
        /// <summary>
        /// A list of nome/valor pairs rather than a dictionary, so duplicate names are allowed and
        /// the order of entries is kept as built.
        /// </summary>
        [DataMember]public List<BMPRequestParametros> parametros { get; set; }
    }

    [DataContract]
    public class BMPRequestParametros {
        [DataMember]public string nome { get; set; }
        [DataMember]public string valor { get; set; }
    }

    [DataContract]
    public class BMPRequestAtualizarContaPagamentoCCB {
        [DataMember]public BMPRequestPropostaDTO dto { get; set; }
        /// <summary>
        /// The account data goes under the key dtoPagto, beside the usual dto, so the two DTOs
        /// travel as siblings.
        /// </summary>
        [DataMember]public BMPRequestContaPagamentoDTO dtoPagto { get; set; }
    }

    [DataContract]
    public class BMPRequestCancelarCCB {
        [DataMember]public BMPRequestPropostaDTO dto { get; set; }
        [DataMember]public string textoMotivoCancelamento { get; set; }
    }

    [DataContract]
    public class BMPRequestIncluirDocumento {
        [DataMember]public BMPRequestPropostaDTO dto { get; set; }
        /// <summary>
        /// documento is a single object, so each request carries at most one document.
        /// </summary>
        [DataMember]public BMPRequestDocumento documento { get; set; }
    }

    [DataContract]
    public class BMPRequestDocumento {
        [DataMember]public string codigo { get; set; }
        [DataMember]public int tipoDocumento { get; set; }
        [DataMember]public string nomeArquivo { get; set; }
        [DataMember]public string extensao { get; set; }
        /// <summary>
        /// dtValidade is a DateTime and defaults to DateTime.MinValue when unset. arquivo is a
        /// plain string, so any encoding of the file content is up to the caller.
        /// </summary>
        [DataMember]public DateTime dtValidade { get; set; }
        [DataMember]public string arquivo { get; set; }
    }

    [DataContract]
    public class BMPRequestCamposExtra {
        [DataMember]public BMPRequestPropostaDTO dto { get; set; }
        /// <summary>
        /// Extra fields go as a list of name/value pairs, so the same nomeCampo can appear more
        /// than once.
        /// </summary>
        [DataMember]public List<BMPRequestCampoExtra> camposExtras { get; set; }

    }

    [DataContract]
    public class BMPRequestCampoExtra {
        [DataMember]public string nomeCampo { get; set; }
        [DataMember]public string valorCampo { get; set; }
    }

    /// <summary>
    /// Holds the same kind of schedule row as CartosJSONResponseInstallments, but with dtVencimento
    /// as a DateTime where dueDate is a string, and dias as an int where days is a double. Mapping
    /// between them needs date parsing and a numeric cast.
    /// </summary>
    [DataContract]
    public class BMPResponseSimulacaoPropostaParcelas {
        [DataMember]public int parcela { get; set; }
        [DataMember]public int dias { get; set; }
        [DataMember]public DateTime dtVencimento { get; set; }
        [DataMember]public double vlrSaldoDevedor { get; set; }
        [DataMember]public double vlrAmortizacao { get; set; }
        [DataMember]public double vlrJuros { get; set; }
        [DataMember]public double vlrPrestacaoTotal { get; set; }
        [DataMember]public double vlrJurosAcumulado { get; set; }
        [DataMember]public double vlrJurosMensal { get; set; }
    }

    #endregion

    #region Cartos
    /// <summary>
    /// Token reply. Both members are strings and stay null when the reply omits them.
    /// </summary>
    [DataContract]
    public class CartosJSONResponseToken {
        [DataMember]public string token { get; set; }
        [DataMember]public string message { get; set; }
    }

    [DataContract]
    public class CartosJSONSimulacao {
        [DataMember]public string personType { get; set; }
        [DataMember]public double amount { get; set; }
        /// <summary>
        /// creditDate and firstDueDate are strings, so their format is set by the caller, not the
        /// serializer.
        /// </summary>
        [DataMember]public string creditDate { get; set; }
        [DataMember]public string firstDueDate { get; set; }
        [DataMember]public int numberOfInstallments { get; set; }
        [DataMember]public double interestRate { get; set; }
        /// <summary>
        /// Here taxIOF is a bool flag, while the reply reports taxIOFTotal as a double amount.
        /// </summary>
        [DataMember]public bool taxIOF { get; set; }
        [DataMember]public List<CartosJSONFees> fees { get; set; }

    }

    [DataContract]
    public class CartosJSONFees {
        [DataMember]public string nameOfFee { get; set; }
        [DataMember]public double amount { get; set; }
    }

    /// <summary>
    /// processed stays null when the reply has no processed key, so read message before
    /// dereferencing it.
    /// </summary>
    [DataContract]
    public class CartosJSONResponseSimulacao {
        [DataMember]public string message { get; set; }
        [DataMember]public string controlId { get; set; }
        [DataMember]public CartosJSONResponseSimulacaoProcessed processed { get; set; }
    }

    [DataContract]
    public class CartosJSONResponseSimulacaoProcessed {
        [DataMember]public double amount { get; set; }
        [DataMember]public double feeTotal { get; set; }
        /// <summary>
        /// The key interestRate is a nested object here but a double in CartosJSONSimulacao, so the
        /// request and the reply cannot share one type for it.
        /// </summary>
        [DataMember]public CartosJSONResponseRate interestRate { get; set; }
        /// <summary>
        /// totalOfDays is a double even though day counts are whole numbers, matching days in each
        /// instalment row.
        /// </summary>
        [DataMember]public double totalOfDays { get; set; }
        [DataMember]public double interestAmountTotal { get; set; }
        [DataMember]public double amountTotal { get; set; }
        [DataMember]public double installmentTotal { get; set; }
        [DataMember]public double taxIOFTotal { get; set; }
        [DataMember]public CartosJSONResponseCET cet { get; set; }
        [DataMember]public List<CartosJSONResponseInstallments> sequenceOfInstallments { get; set; }
    }

    [DataContract]
    public class CartosJSONResponseRate {
        [DataMember]public double interestRateMonthly { get; set; }
        [DataMember]public double interestRateYearly { get; set; }
    }

    [DataContract]
    public class CartosJSONResponseCET {
        [DataMember]public double cetMonthly { get; set; }
        [DataMember]public double cetYearly { get; set; }
    }

    [DataContract]
    public class CartosJSONResponseInstallments {
        /// <summary>
        /// installment is an int, while dueDate stays a string and must be parsed if a date is
        /// needed.
        /// </summary>
        [DataMember]public int installment { get; set; }
        [DataMember]public string installmentCtrl { get; set; }
        [DataMember]public double days { get; set; }
        [DataMember]public string dueDate { get; set; }
        [DataMember]public double pmt { get; set; }
        [DataMember]public double interestAmount { get; set; }
        [DataMember]public double debitBalance { get; set; }
        [DataMember]public double amountTotal { get; set; }
    }

    [DataContract]
    public class CartosJSONCriarProposta {
        /// <summary>
        /// All three identifiers are strings, sent exactly as the caller assigns them.
        /// </summary>
        [DataMember]public string customerId { get; set; }
        [DataMember]public string offerId { get; set; }
        [DataMember]public string templateId { get; set; }
    }

    [DataContract]
    public class CartosJSONResponseCriarProposta {
        [DataMember]public string proposalId { get; set; }
        [DataMember]public string situation { get; set; }
        [DataMember]public string message { get; set; }
    }

    [DataContract]
    public class CartosJSONCriarCliente {
        /// <summary>
        /// Null sections are written as null values, since no member sets EmitDefaultValue to
        /// false.
        /// </summary>
        [DataMember]public CartosJSONCriarClienteCustomerInfo customerInfo { get; set; }
        [DataMember]public CartosJSONCriarClienteProfessionalInfo professionalInfo { get; set; }
        [DataMember]public CartosJSONCriarClienteGuarantorInfo guarantorInfo { get; set; }
        [DataMember]public CartosJSONCriarClienteFinancialInfo financialInfo { get; set; }
    }

    [DataContract]
    public class CartosJSONCriarClienteCustomerInfo {
        [DataMember]public string fullname { get; set; }
        /// <summary>
        /// Uses the type CartosJSONCriarClienteProfessionalInfoDocuments even though it sits under
        /// customerInfo, and the same holds for maritalComplement and address below. The key keeps
        /// its underscore because the property name is used as written.
        /// </summary>
        [DataMember]public List<CartosJSONCriarClienteProfessionalInfoDocuments> document_numbers { get; set; }
        [DataMember]public string dob { get; set; }
        [DataMember]public string nationality { get; set; }
        [DataMember]public string naturealness { get; set; }
        [DataMember]public string gender { get; set; }
        [DataMember]public string maritalStatus { get; set; }
        [DataMember]public CartosJSONCriarClienteProfessionalInfoMarital maritalComplement { get; set; }
        [DataMember]public string fatherName { get; set; }
        [DataMember]public string motherName { get; set; }
        [DataMember]public CartosJSONCriarClienteProfessionalInfoAddress address { get; set; }
        /// <summary>
        /// The key is the property name exactly as written. ProfessionalInfo has a member with the
        /// same name, so a rename in one place does not carry over to the other.
        /// </summary>
        [DataMember]public string tellephone { get; set; }
        [DataMember]public string cellphone { get; set; }
        [DataMember]public string email { get; set; }
        /// <summary>
        /// taxResident and isPEP are bools, so an unset value goes out as false.
        /// </summary>
        [DataMember]public bool taxResident { get; set; }
        [DataMember]public string taxResidentCountry { get; set; }
        [DataMember]public bool isPEP { get; set; }
    }

    /// <summary>
    /// The work address is held as flat street, number, city and related fields rather than through
    /// CartosJSONCriarClienteProfessionalInfoAddress. Code filling both addresses must map each one
    /// separately.
    /// </summary>
    [DataContract]
    public class CartosJSONCriarClienteProfessionalInfo {
        [DataMember]public string company { get; set; }
        [DataMember]public string occupation { get; set; }
        [DataMember]public string occupationArea { get; set; }
        [DataMember]public string serviceTime { get; set; }
        /// <summary>
        /// salary is a double and goes out as 0 when it is unset.
        /// </summary>
        [DataMember]public double salary { get; set; }
        [DataMember]public string profession { get; set; }
        [DataMember]public string street { get; set; }
        [DataMember]public string number { get; set; }
        [DataMember]public string complement { get; set; }
        [DataMember]public string district { get; set; }
        [DataMember]public string city { get; set; }
        [DataMember]public string zipCode { get; set; }
        [DataMember]public string state { get; set; }
        [DataMember]public string tellephone { get; set; }
        [DataMember]public string email { get; set; }
    }

    [DataContract]
    public class CartosJSONCriarClienteProfessionalInfoDocuments {
        [DataMember]public string type { get; set; }
        [DataMember]public string number { get; set; }
        [DataMember]public string emitent { get; set; }
        /// <summary>
        /// emitent_date is a string in snake case like document_numbers, so its key differs in
        /// style from most keys in this region.
        /// </summary>
        [DataMember]public string emitent_date { get; set; }
        [DataMember]public string state { get; set; }
    }

    /// <summary>
    /// Used only as maritalComplement of the customer info. Its isPEP defaults to false, the same
    /// as the customer's own flag.
    /// </summary>
    [DataContract]
    public class CartosJSONCriarClienteProfessionalInfoMarital {
        [DataMember]public string fullname { get; set; }
        [DataMember]public string document { get; set; }
        [DataMember]public string dob { get; set; }
        [DataMember]public bool isPEP { get; set; }
    }

    [DataContract]
    public class CartosJSONCriarClienteProfessionalInfoAddress {
        [DataMember]public string street { get; set; }
        [DataMember]public string number { get; set; }
        [DataMember]public string complement { get; set; }
        /// <summary>
        /// typeOfResidence is a string here, while the address DTO in the first set uses an int
        /// tipoResidencia, so moving data between them needs an explicit conversion.
        /// </summary>
        [DataMember]public string typeOfResidence { get; set; }
        [DataMember]public string district { get; set; }
        [DataMember]public string city { get; set; }
        [DataMember]public string zipCode { get; set; }
        [DataMember]public string state { get; set; }
    }

    #endregion
}
