/*
 * Declares plain data classes and no logic apart from one computed text property on the bank
 * record. The DataContract classes carry the JSON bodies for the simulation, client, proposal,
 * upload and webhook calls. A simulation request nests an amortization object, and the
 * proposal-inclusion body reuses that same type. Responses come back as a result with its payment
 * schedule and error list, or as a paged list of client records. The later classes hold activity,
 * proposal, document and bank records, each with a List subclass for collections.
 */
using System;
using TELVOVIO.BPOPadrao.DML.Interfaces.Base;
using System.Collections.Generic;
using TELVOVIO.BPOCartao.BLL;
using Newtonsoft.Json;
using System.Runtime.Serialization;


namespace TELVOVIO.BPOCartao.DML
{
    #region APIy3
    #region API Simulação

    /// <summary>
    /// Root of the simulation request body; when serialized with data-contract rules, only the
    /// members marked DataMember are written, under their property names exactly as spelled.
    /// </summary>
    [DataContract]
    public class APIUY3Simulacao //body da simulação
    {
        [DataMember]
        public APIUY3SimulacaoAmortization amortization { get; set; }

        [DataMember]
        public bool legalPerson { get; set; }

        [DataMember]
        public string productId { get; set; }
    }

    /// <summary>
    /// Shared by the simulation body and by APIUY3IncluirProposta.amortization, so any member
    /// added, renamed or retyped here changes both request payloads at once.
    /// </summary>
    [DataContract]
    public class APIUY3SimulacaoAmortization  //body da simulação
    {        
        [DataMember]
        public APIUY3SimulacaoAgentComission agentCommission { get; set; }

        /// <summary>
        /// Day and month counts in this class are doubles, so a value such as 12 is held as 12.0
        /// and fractional input is accepted without rounding.
        /// </summary>
        [DataMember]
        public double paymentDay { get; set; }

        [DataMember]
        public double apr { get; set; }

        [DataMember]
        public double absInterestInMonths { get; set; }

        [DataMember]
        public double absAmortizationInMonths { get; set; }

        [DataMember]
        public double requestedAmount { get; set; }

        [DataMember]
        public double daysInYear { get; set; }

        [DataMember]
        public string periodicity { get; set; }

        [DataMember]
        public double termInMonths { get; set; }

        /// <summary>
        /// A non-nullable DateTime: if never assigned it stays DateTime.MinValue and is sent as
        /// that value rather than left out.
        /// </summary>
        [DataMember]
        public DateTime startDate { get; set; }

        [DataMember]
        public string calculateByValueType { get; set; }

        [DataMember]
        public string amortizationType { get; set; }

        /// <summary>
        /// Grace periods and term sit side by side; nothing in this class checks that grace periods
        /// stay below termInMonths.
        /// </summary>
        [DataMember]
        public double ammGraceperiod { get; set; }

        [DataMember]
        public double interestGracePeriod { get; set; }
    }

    /// <summary>
    /// Commission block nested inside the amortization; amount is numeric while type and baseValue
    /// are free strings with no validation here.
    /// </summary>
    [DataContract]
    public class APIUY3SimulacaoAgentComission  //body da simulação
    {
        [DataMember]
        public double amount { get; set; }

        [DataMember]
        public string type { get; set; }

        [DataMember]
        public string baseValue { get; set; }
    }

    /// <summary>
    /// Result of a simulation; the same shape carries an errors list, so callers have to look at
    /// both paymentScheduleItems and errors, and either list is null when the body omits it.
    /// </summary>
    [DataContract]
    public class APIUY3ResponseSimulacao //response da simulaçãoo 
    {
        [DataMember]
        public string id { get; set; }

        [DataMember]
        public string calculateByValueType { get; set; }

        [DataMember]
        public double requestedAmount { get; set; }

        [DataMember]
        public double initialValue { get; set; }

        [DataMember]
        public double liquidValue { get; set; }

        [DataMember]
        public double monthlyInterest { get; set; }

        [DataMember]
        public double yearlyInterest { get; set; }

        [DataMember]
        public DateTime startDate { get; set; }

        [DataMember]
        public DateTime dueDate { get; set; }

        [DataMember]
        public double comm { get; set; }

        [DataMember]
        public double finTax { get; set; }

        [DataMember]
        public double effectiveMonthlyCost { get; set; }

        [DataMember]
        public double effectiveYearlyCost { get; set; }

        /// <summary>
        /// One entry per scheduled instalment; the list order is kept as received and not sorted by
        /// dueDate here.
        /// </summary>
        [DataMember]
        public List<APIUY3PaymentItems> paymentScheduleItems { get; set; }

        [DataMember]
        public List<APIUY3ResponseErros> errors { get; set; }
    }

    [DataContract]
    public class APIUY3PaymentItems 
    {
        [DataMember]
        public DateTime dueDate { get; set; }
        /// <summary>
        /// The name marks this amount as cents while the sibling amounts carry no unit in their
        /// names; no conversion happens in this class, so values keep whatever unit arrives.
        /// </summary>
        [DataMember]
        public double principalAmountInCents { get; set; }
        [DataMember]
        public double amortization { get; set; }
        [DataMember]
        public double interest { get; set; }
        [DataMember]
        public double financeTax { get; set; }
        [DataMember]
        public double payment { get; set; }
    }

    /// <summary>
    /// Error item shape with a single message, used both by the simulation response and by
    /// APIUY3ResponseErrorsLista.
    /// </summary>
    [DataContract]
    public class APIUY3ResponseErros 
    {
        [DataMember]
        public string message { get; set; }
    }

    /// <summary>
    /// Wrapper for an error-only body whose errors array holds objects with a message.
    /// </summary>
    [DataContract]
    public class APIUY3ResponseErrorsLista 
    {
        [DataMember]
        public List<APIUY3ResponseErros> errors { get; set; }
    }

    /// <summary>
    /// Wrapper for an error body whose errors array holds plain strings; an array of objects does
    /// not match this shape, so the two wrappers cover the two forms.
    /// </summary>
    [DataContract]
    public class APIUY3ResponseErrors 
    {
        [DataMember]
        public List<string> errors { get; set; }
    }

    #endregion
    #region APIy3 Consulta/Inclusão/ListaClientes

    /// <summary>
    /// Full client record; reference members such as address, bankAccounts and uploads have no
    /// initializer and stay null unless set or present in the data read.
    /// </summary>
    [DataContract]
    public class APIUY3CadastroCliente ///POST E GET do endpoint lista-cliente-alcada-{Login}
    {
        [DataMember]
        public string id { get; set; }

        [DataMember]
        public string registrationNumber { get; set; }

        [DataMember]
        public string phone { get; set; }

        [DataMember]
        public string email { get; set; }

        [DataMember]
        public string name { get; set; }

        [DataMember]
        public string nationality { get; set; }

        [DataMember]
        public string occupation { get; set; }

        /// <summary>
        /// A bool, so an absent value reads as false rather than unknown.
        /// </summary>
        [DataMember]
        public bool pep { get; set; }

        [DataMember]
        public APIUY3CadastroClienteAddress address { get; set; }

        /// <summary>
        /// Kept as a string, so no date parsing or format check happens here.
        /// </summary>
        [DataMember]
        public string birthDate { get; set; }

        [DataMember]
        public string civilStatus { get; set; }

        [DataMember]
        public string gender { get; set; }

        [DataMember]
        public string mothersName { get; set; }

        [DataMember]
        public string fathersName { get; set; }

        /// <summary>
        /// A double, so an absent value reads as 0.
        /// </summary>
        [DataMember]
        public double netSalary { get; set; }

        [DataMember]
        public List<APIUY3CadastroClienteBankAccount> bankAccounts { get; set; }

        [DataMember]
        public List<APIUY3CadastroClienteUploads> uploads { get; set; }
    }

    /// <summary>
    /// Address block; state and UF are separate strings and nothing here keeps them consistent.
    /// </summary>
    [DataContract]
    public class APIUY3CadastroClienteAddress 
    {
        [DataMember]
        public string addressName { get; set; }

        [DataMember]
        public string city { get; set; }

        [DataMember]
        public string complement { get; set; }

        [DataMember]
        public string district { get; set; }

        [DataMember]
        public string number { get; set; }

        [DataMember]
        public string state { get; set; }

        [DataMember]
        public string UF { get; set; }

        [DataMember]
        public string zipCode { get; set; }
    }
    
    /// <summary>
    /// Bank account entry; all members are strings, so codes and digits keep any leading zeros,
    /// e.g. an agency of "0012" is not turned into 12.
    /// </summary>
    [DataContract]
    public class APIUY3CadastroClienteBankAccount
    {
        [DataMember]
        public string bankCode { get; set; }

        [DataMember]
        public string account { get; set; }

        [DataMember]
        public string accountDigit { get; set; }

        [DataMember]
        public string agency { get; set; }

        [DataMember]
        public string operationTypeValue { get; set; }

        [DataMember]
        public string pixKeyTypeValue { get; set; }

        [DataMember]
        public string keyPix { get; set; }

        [DataMember]
        public string type { get; set; }

        /// <summary>
        /// Account identifier, kept as a string like the client id.
        /// </summary>
        [DataMember]
        public string id { get; set; }
    }

    [DataContract]
    public class APIUY3CadastroClienteUploads 
    {
        [DataMember]
        public string fileName { get; set; }
        [DataMember]
        public string displayName { get; set; }
        [DataMember]
        public string fileType { get; set; }
    }

    /// <summary>
    /// One page of client results; page, totalPages and totalItems are ints that read as 0 when
    /// absent, and each element of data is a full APIUY3CadastroCliente.
    /// </summary>
    [DataContract]
    public class APIUY3ListaCliente 
    {
        [DataMember]
        public int page { get; set; }
        [DataMember]
        public int totalPages { get; set; }
        [DataMember]
        public int totalItems { get; set; }
        [DataMember]
        public List<APIUY3CadastroCliente> data { get; set; }
    }

    /// <summary>
    /// Reduced client shape with only registrationNumber and id; APIUY3ListaCliente above does not
    /// use it for its elements.
    /// </summary>
    [DataContract]
    public class APIUY3ListaClienteData 
    {
        [DataMember]
        public string registrationNumber { get; set; }

        [DataMember]
        public string id { get; set; }
    }

    /// <summary>
    /// Proposal inclusion body; it reuses APIUY3SimulacaoAmortization, so the amortization terms
    /// follow the same shape as a simulation request.
    /// </summary>
    [DataContract]
    public class APIUY3IncluirProposta //body do POST proposta-simular
    {
        [DataMember]
        public string observations { get; set; }

        [DataMember]
        public string liquidationType { get; set; }

        /// <summary>
        /// personId and bankAccountId are plain strings; nothing in this class checks them against
        /// a client record.
        /// </summary>
        [DataMember]
        public string bankAccountId { get; set; }

        [DataMember]
        public string personId { get; set; }

        [DataMember]
        public bool bulkAssignment { get; set; }

        [DataMember]
        public bool isRegistered { get; set; } //get e post

        [DataMember]
        public APIUY3SimulacaoAmortization amortization { get; set; }

        [DataMember]
        public string productId { get; set; }

        /// <summary>
        /// acceptanceDate is a string, unlike the DateTime startDate inside amortization, so the
        /// two dates are formatted independently.
        /// </summary>
        [DataMember]
        public string acceptanceDate { get; set; }

        [DataMember]
        public bool sameBeneficiary { get; set; }

        [DataMember]
        public string beneficiaryId { get; set; }

        /// <summary>
        /// Each Display and Discriminator pair is extra text sent beside its id; no member here
        /// derives one from the other.
        /// </summary>
        [DataMember]
        public string beneficiaryDiscriminator { get; set; }

        [DataMember]
        public string beneficiaryDisplay { get; set; }

        [DataMember]
        public string productIdDisplay { get; set; }

        [DataMember]
        public APIUY3IncluirPropostaProduct product { get; set; }

        [DataMember]
        public string personDisplay { get; set; }

        [DataMember]
        public string personDiscriminator { get; set; }

        [DataMember]
        public bool bankAccountListLoading { get; set; }
    }

    /// <summary>
    /// Product block nested in the proposal body; the two interest-rate doubles are independent and
    /// no ordering between them is enforced here.
    /// </summary>
    [DataContract]
    public class APIUY3IncluirPropostaProduct 
    {
        [DataMember]
        public string name { get; set; }

        [DataMember]
        public string value { get; set; }

        [DataMember]
        public string amortizationType { get; set; }

        [DataMember]
        public double aximumInterestRate { get; set; }

        [DataMember]
        public double minimumInterestRate { get; set; }
    }

    /// <summary>
    /// Proposal query result; uploads uses the same element type as APIUY3PropostaUploads, so
    /// upload entries read from either body share one shape.
    /// </summary>
    [DataContract]
    public class APIUY3ConsultaProposta //POST E GET resposta do endpoint proposta-analise-alcada-{id}
    {
        [DataMember]
        public string creditNoteNo { get; set; }

        [DataMember]
        public string productId { get; set; }

        [DataMember]
        public string productIdDisplay { get; set; }

        [DataMember]
        public string fundId { get; set; }

        [DataMember]
        public string fundIdDisplay { get; set; }

        [DataMember]
        public string personRegistrationNumber { get; set; }

        [DataMember]
        public string personDisplay { get; set; }

        [DataMember]
        public string bankAccountId { get; set; }

        [DataMember]
        public List<APIUY3ConsultaPropostaUploads> uploads { get; set; }
    }

    /// <summary>
    /// Wrapper holding only an uploads list, for bodies that carry nothing else.
    /// </summary>
    [DataContract]
    public class APIUY3PropostaUploads 
    {
        [DataMember]
        public List<APIUY3ConsultaPropostaUploads> uploads { get; set; }
    }

    /// <summary>
    /// Upload entry with three separate temporary URL strings; the class stores them as given and
    /// does not build or expire them.
    /// </summary>
    [DataContract]
    public class APIUY3ConsultaPropostaUploads 
    {
        [DataMember]
        public string fileName { get; set; }

        [DataMember]
        public string fileType { get; set; }

        [DataMember]
        public string displayName { get; set; }

        [DataMember]
        public string tempUrl { get; set; }

        [DataMember]
        public string tempGetUrl { get; set; }

        [DataMember]
        public string tempPutUrl { get; set; }

        [DataMember]
        public string id { get; set; }
    }
    #endregion

    #region WebHook
    /// <summary>
    /// Webhook notification; each code comes as an int plus a display string, and both are kept as
    /// received.
    /// </summary>
    [DataContract]
    public class APIUY3WebHook //request do webhook
    {
        [DataMember]
        public int eventCode { get; set; }

        [DataMember]
        public string eventCodeDisplay { get; set; }

        [DataMember]
        public int eventValue { get; set; }

        [DataMember]
        public string eventValueDisplay { get; set; }

        [DataMember]
        public string type { get; set; }

        [DataMember]
        public string typeDisplay { get; set; }

        [DataMember]
        public string id { get; set; }

        [DataMember]
        public APIUY3WebHookParameters parameters { get; set; }
    }

    /// <summary>
    /// Document URLs as separate strings for get, put and delete, plus the file name.
    /// </summary>
    [DataContract]
    public class APIUY3ResponseGetDocumento 
    {
        [DataMember]
        public string getUrl { get; set; }

        [DataMember]
        public string putUrl { get; set; }

        [DataMember]
        public string deleteURL { get; set; }

        [DataMember]
        public string filename { get; set; }
    }

    /// <summary>
    /// Status change details; oldStatus and newStatus are ints that read as 0 when absent.
    /// </summary>
    [DataContract]
    public class APIUY3WebHookParameters 
    {
        [DataMember]
        public string message { get; set; }

        [DataMember]
        public int oldStatus { get; set; }

        [DataMember]
        public int newStatus { get; set; }
    }

    /// <summary>
    /// Proposal-status webhook body with PascalCase names, so its JSON keys are PascalCase too,
    /// unlike the lowercase members above; the two DateTime members stay DateTime.MinValue when
    /// unset.
    /// </summary>
    [DataContract]
    public class APIWebHookStatusProposta //corpo da request do webhook de status da proposta
    {
        [DataMember]
        public int NumeroProposta { get; set; }

        [DataMember]
        public string NumeroContrato { get; set; }

        [DataMember]
        public int NumeroAtividade { get; set; }

        [DataMember]
        public string DescricaoAtividade { get; set; }

        [DataMember]
        public string StatusEsteira { get; set; }

        [DataMember]
        public string UrlFormalizacao { get; set; }

        [DataMember]
        public DateTime DataEHoraCadastro { get; set; }

        [DataMember]
        public DateTime DataEHoraStatus { get; set; }

        [DataMember]
        public string URLCCBAssinada { get; set; }

        [DataMember]
        public string CPF { get; set; }

        [DataMember]
        public string NomeCliente { get; set; }

        [DataMember]
        public double ValorSolicitado { get; set; }

        [DataMember]
        public double ValorLiquido { get; set; }

        [DataMember]
        public int QuantidadeParcelas { get; set; }

        [DataMember]
        public double ValorParcela { get; set; }

        [DataMember]
        public string UsuarioDigitador { get; set; }

        [DataMember]
        public string Tabela { get; set; }

        [DataMember]
        public string Promotora { get; set; }

        [DataMember]
        public string Empregador { get; set; }

        [DataMember]
        public string Orgao { get; set; }

        [DataMember]
        public string UltimaObservacao { get; set; }
    }
    #endregion
    #endregion


    #region Esteira
    #region Maxima

    /// <summary>
    /// Marked Serializable rather than DataContract, so all public auto-properties are plain state;
    /// each of the APR, PEN and REP groups pairs an activity number with a situation string.
    /// </summary>
    [Serializable]
    public class AtividadeEsteira
    {
        #region Propriedades

        public int CodigoEsteira { get; set; }
        public int NumeroAtividade { get; set; }
        public string DescricaoAtividade { get; set; }
        public int NumeroFase { get; set; }
        public int AtividadeAPR { get; set; }
        public int AtividadeAPRF { get; set; }
        public string SituacaoAPR { get; set; }
        public int AtividadePEN { get; set; }
        public string SituacaoPEN { get; set; }
        public int AtividadeREP { get; set; }
        public string SituacaoREP { get; set; }
        /// <summary>
        /// One process value plus three action values; the Rep and Pen actions line up with the REP
        /// and PEN members above.
        /// </summary>
        public TiposCartao.ProcessoEsteira ProcessoEsteira { get; set; }
        public TiposCartao.TipoAcaoProcessoEsteira AcaoProcessoEsteira { get; set; }
        public TiposCartao.TipoAcaoProcessoEsteira AcaoRepProcessoEsteira { get; set; }
        public TiposCartao.TipoAcaoProcessoEsteira AcaoPenProcessoEsteira { get; set; }
        public bool ValidaFase { get; set; }
        public bool ValidaAlcada { get; set; }
        public bool PermiteAprovacaoConsecutiva { get; set; }
        public bool PermiteRetornoFluxo { get; set; }
        public bool PermiteProcessamentoEmLote { get; set; }
        /// <summary>
        /// A string, so no time parsing or range check is done here.
        /// </summary>
        public string HoraMaximaAprovacao { get; set; }

        #endregion
    }

    /// <summary>
    /// Typed list of activities; adds no members beyond its constructors.
    /// </summary>
    [Serializable]
    public class AtividadesEsteira : List<AtividadeEsteira>
    {
        #region Ctor

        public AtividadesEsteira() : base() { }

        /// <summary>
        /// Copies the elements of pList into the new list, so later changes to pList are not seen
        /// here; a null pList throws ArgumentNullException from the List constructor.
        /// </summary>
        public AtividadesEsteira(List<AtividadeEsteira> pList) : base(pList) { }

        #endregion


    }

    /// <summary>
    /// Holds both the internal int NumeroProposta and string numbers for proposal and contract;
    /// nothing links or converts them.
    /// </summary>
    public class MaximaProposta
    {
        #region Propriedades

        public int NumeroProposta { get; set; }
        public string NumeroPropostaMaxima { get; set; }
        public string NumeroContratoMaxima { get; set; }
        public DateTime DataCadastro { get; set; }
        public string LoginCadastro { get; set; }
        public TiposCartao.TipoSituacaoProposta SituacaoProposta { get; set; }
        public TiposCartao.TipoProposta TipoProposta { get; set; }

        #endregion
    }
    /// <summary>
    /// Document entry that pairs a proposal type and a document type with an int sequence number.
    /// </summary>
    public class MaximaGED
    {
        #region Propriedades

        public TiposCartao.TipoProposta TipoProposta { get; set; }
        public TiposCartao.TipoDocumento TipoDocumento { get; set; }
        public int SequencialBanco { get; set; }
        

        #endregion
    }


    /// <summary>
    /// Typed list of document entries; the pList constructor copies elements the same way as
    /// AtividadesEsteira.
    /// </summary>
    public class MaximaGEDLista : List<MaximaGED>
    {
        #region Ctor

        public MaximaGEDLista() : base() { }

        public MaximaGEDLista(List<MaximaGED> pList) : base(pList) { }

        #endregion


    }
    /// <summary>
    /// Bank record with agency, account and their check digits held as separate strings, so leading
    /// zeros are kept.
    /// </summary>
    public class MaximaBanco
    {
        #region Propriedades

        public string NumeroBanco { get; set; }
        public string NomeBanco { get; set; }
        /// <summary>
        /// Read-only and rebuilt on each read by joining number and name with " - ", e.g. "001" and
        /// "Banco" give "001 - Banco"; a null part joins as empty text, giving " - Banco".
        /// </summary>
        public string CodigoEDescricao { get { return this.NumeroBanco + " - " + this.NomeBanco; } }
        public string CNPJ { get; set; }
        public TELVOVIO.BPOPadrao.DML.Tipos.TipoConta TipoConta { get; set; }
        public string Agencia { get; set; }
        public string AgenciaDV { get; set; }
        public string Conta { get; set; }
        public string ContaDV { get; set; }
        public string CodigoOperacao { get; set; }
        public bool BancoDigital { get; set; }
        public bool PermiteTransfer { get; set; }
        public bool Ativo { get; set; }

        #endregion
    }

    /// <summary>
    /// Typed list of bank records with the same copying constructor as the other list classes.
    /// </summary>
    public class MaximaBancos : List<MaximaBanco>
    {
        #region Ctor

        public MaximaBancos() : base() { }

        public MaximaBancos(List<MaximaBanco> pList) : base(pList) { }

        #endregion


    }
    #endregion

    #region Base

    /// <summary>
    /// Audit fields with explicit backing fields; both dates stay DateTime.MinValue and both users
    /// stay null until set.
    /// </summary>
    [Serializable]
    public class BaseCadastro
    {
        #region Fields

        private DateTime _dataCadastro;
        private string _usuarioInclusao;
        private DateTime _dataAlteracao;
        private string _usuarioAlteracao;

        #endregion

        #region Props

        public DateTime DataDeCadastro
        {
            get { return _dataCadastro; }
            set { _dataCadastro = value; }
        }

        public string UsuarioInclusao
        {
            get { return _usuarioInclusao; }
            set { _usuarioInclusao = value; }
        }

        public DateTime DataDeAlteracao
        {
            get { return _dataAlteracao; }
            set { _dataAlteracao = value; }
        }

        public string UsuarioAlteracao
        {
            get { return _usuarioAlteracao; }
            set { _usuarioAlteracao = value; }
        }
        #endregion
    }
    /// <summary>
    /// Lookup record that keeps the raw JSON text as a string next to the login, CPF and lookup
    /// time; nothing here parses it.
    /// </summary>
    public class BeneficioINSS // catalago de beneficios do inss, recuperador de dados 
    {
        #region Propriedades 

        public int ID { get; set; }
        public string Login { get; set; }
        public string CPF { get; set; }
        public DateTime DataConsulta { get; set; }
        public string JSON { get; set; }
        #endregion
    }

    #endregion

    #endregion

}
