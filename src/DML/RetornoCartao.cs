/*
 * Defines plain data classes that a serializer fills from message bodies and writes back into
 * them; none of them holds logic. Request types carry a bank code, an agreement code and the
 * holder's identity, together with amounts or contract ids. Response types echo those fields and
 * add an operation id, a transaction timestamp and a code-and-message status object. Most classes
 * are opt-in DataContract types, so only members marked DataMember cross the wire. The two
 * refinancing classes rely on Json.NET naming instead. Sucesso, declared at the end, is the status
 * type shared by several responses.
 */
using System;

#region Definição dos Retornos
namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Holds a margin query result: identity, functional data and a list of margin entries. Its
    /// status is a NeoConsigMensagemResponse, which has the same two members as Sucesso, so both
    /// produce the same JSON object shape.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class NeoConsigConsultaMargemDadosConsulta
    {
        [System.Runtime.Serialization.DataMember]
        public string nome { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string email { get; set; }

        /// <summary>
        /// The list has no initializer, so it is null after deserialization when the payload omits
        /// it, and callers that iterate it need a null check first.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.Collections.Generic.List<NeoConsigConsultaMargemDadosMargens> margens { get; set; }

        [System.Runtime.Serialization.DataMember]
        public NeoConsigConsultaMargemDadosFuncionais dadosFuncionais { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string numeroContrato { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string convenio { get; set; }

        /// <summary>
        /// idOperacao is a string here and in NeoConsigResponseErro but an int in the other
        /// responses, so the same identifier cannot be copied between them without conversion.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string idOperacao { get; set; }

        [System.Runtime.Serialization.DataMember]
        public NeoConsigMensagemResponse sucesso { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class NeoConsigConsultaMargemDadosMargens
    {
        [System.Runtime.Serialization.DataMember]
        public int pro_id { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string pro_nome { get; set; }

        /// <summary>
        /// Both margin values are double, while the reservation requests use decimal amounts.
        /// Moving a value across needs an explicit cast and can carry binary rounding; for example,
        /// 0.1 held as a double is not exactly 0.1.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public double margem { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double margem_consignavel { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class NeoConsigConsultaMargemDadosFuncionais
    {
        [System.Runtime.Serialization.DataMember]
        public string secretaria { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string categoria { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string situacao { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string cargo { get; set; }

        /// <summary>
        /// DateTime is non-nullable, so if the payload lacks this field it stays at
        /// DateTime.MinValue rather than null.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime data_admissao { get; set; }
    }

    /// <summary>
    /// An error body pairs one operation id with a list of code/message entries, so a single failed
    /// call can report several errors at once.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class NeoConsigResponseErro
    {
        [System.Runtime.Serialization.DataMember]
        public string idOperacao { get; set; }

        [System.Runtime.Serialization.DataMember]
        public System.Collections.Generic.List<NeoConsigMensagemResponse> erros { get; set; }
    }

    /// <summary>
    /// Serves both as the sucesso status of the margin query and as each entry of the erros list.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class NeoConsigMensagemResponse
    {
        [System.Runtime.Serialization.DataMember]
        public int codigo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string mensagem { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class NeoConsigAutorizacaoAcessoRequest
    {
        /// <summary>
        /// Numeric members default to 0 when absent, so a missing codBanco and a zero codBanco
        /// deserialize to the same value.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int codBanco { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string codConvenio { get; set; }

        /// <summary>
        /// cpf is held as a long, so any leading zeros in the digits are dropped on storage and
        /// must be restored by padding when a fixed-width string is needed. APIPeakTomador keeps
        /// cpf as a string instead.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public long cpf { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string matricula { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string senha { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class NeoConsigAutoriazacaoAcessoResponse
    {
        [System.Runtime.Serialization.DataMember]
        public int codBanco { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string convenio { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string codConvenio { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string nome { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string categoria { get; set; }

        [System.Runtime.Serialization.DataMember]
        public DateTime dtHrTransacao { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int idOperacao { get; set; }

        /// <summary>
        /// Without DataMember inside a DataContract class, serializers that honour the contract,
        /// Json.NET included, neither read nor write this property, so it stays null after
        /// deserialization.
        /// </summary>
        public Sucesso sucesso { get; set; }
    }

    /// <summary>
    /// Password validation request.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class NeoConsigValidarSenhaRequest
    {
        [System.Runtime.Serialization.DataMember]
        public int codBanco { get; set; }

        [System.Runtime.Serialization.DataMember]
        public long cpf { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string matricula { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string senha { get; set; }
    }

    /// <summary>
    /// Both contract identifiers travel in the same request. An unset idContrato is sent as 0 and
    /// an unset numeroContrato as null, and those defaults are the only sign of which one was
    /// filled.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class NeoConsigConsultaContratoRequest
    {
        [System.Runtime.Serialization.DataMember]
        public int codBanco { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string codConvenio { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string numeroContrato { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int idContrato { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class NeoConsigConsultaContratoResponse
    {
        [System.Runtime.Serialization.DataMember]
        public int codBanco { get; set; }

        [System.Runtime.Serialization.DataMember]
        public long cpf { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string matricula { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int idContrato { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string statusContrato { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string numeroContrato { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int idOperacao { get; set; }

        /// <summary>
        /// Unlike the other responses that use Sucesso, this one marks it DataMember, so here the
        /// status is read from the payload.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Sucesso sucesso { get; set; }
    }

    /// <summary>
    /// Splits the benefit reservation into nested saque and compras objects, each with its own
    /// proId. The response returns a separate contract id for each part.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class NeoConsigReservaContratoBeneficioRequest
    {
        [System.Runtime.Serialization.DataMember]
        public int codBanco { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string codConvenio { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string matricula { get; set; }

        [System.Runtime.Serialization.DataMember]
        public long cpf { get; set; }

        /// <summary>
        /// A null saque or compras is written as null rather than omitted, since neither DataMember
        /// sets EmitDefaultValue to false.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public NeoConsigReservaSaque saque { get; set; }

        [System.Runtime.Serialization.DataMember]
        public NeoConsigReservaCompras compras { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string token { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string senha { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class NeoConsigReservaSaque
    {
        /// <summary>
        /// Amounts are sent as given. Nothing here checks valorContrato against valorParcela times
        /// qtdParcelas; for example, 12 installments of 100 need not be paired with 1200.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal valorLiberado { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal valorParcela { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int qtdParcelas { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal valorContrato { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int carencia { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int proId { get; set; }
    }

    /// <summary>
    /// Carries only a product id and one decimal amount, with no installment data.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class NeoConsigReservaCompras
    {
        [System.Runtime.Serialization.DataMember]
        public int proId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal valorCartaoCompras { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class NeoConsigReservaContratoBeneficioResponse
    {
        [System.Runtime.Serialization.DataMember]
        public int codBanco { get; set; }

        [System.Runtime.Serialization.DataMember]
        public long cpf { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string matricula { get; set; }
        /// <summary>
        /// Contract ids come back as strings, one per reservation part, while the contract query
        /// sends idContrato as an int.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string idContratoSaque { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string idContratoCompras { get; set; }

        [System.Runtime.Serialization.DataMember]
        public DateTime dtHrTransacao { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int idOperacao { get; set; }

        /// <summary>
        /// This member is not a DataMember, so it stays null when the response is read through its
        /// data contract.
        /// </summary>
        public Sucesso sucesso { get; set; }
    }

    /// <summary>
    /// Places the amounts of a single-contract reservation directly on the request instead of
    /// nesting them as the benefit variant does.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class NeoConsigReservaContratoRequest
    {
        [System.Runtime.Serialization.DataMember]
        public int codBanco { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string codConvenio { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string matricula { get; set; }

        [System.Runtime.Serialization.DataMember]
        public long cpf { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal valorLiberado { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal valorParcela { get; set; }

        /// <summary>
        /// qtdParcelas is decimal here but int in NeoConsigReservaSaque and
        /// NeoConsigRefinanciamentoContrato, so copying between them needs a cast, and a value such
        /// as 12.5 would be sent as written.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal qtdParcelas { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int carencia { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int proId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string token { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string senha { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class NeoConsigReservaContratoResponse
    {
        [System.Runtime.Serialization.DataMember]
        public int codBanco { get; set; }

        [System.Runtime.Serialization.DataMember]
        public long cpf { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string matricula { get; set; }

        /// <summary>
        /// idContrato is a string in this response but an int in NeoConsigEfetivacaoContrato, so
        /// passing it on requires parsing.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string idContrato { get; set; }

        [System.Runtime.Serialization.DataMember]
        public DateTime dtHrTransacao { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int idOperacao { get; set; }

        public Sucesso sucesso { get; set; }
    }

    /// <summary>
    /// Identifies a contract by bank, agreement, numeric id and number. NeoConsigLiquidacaoContrato
    /// extends this class, so any member added here also appears in every liquidation request.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class NeoConsigEfetivacaoContrato
    {
        [System.Runtime.Serialization.DataMember]
        public int codBanco { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string codConvenio { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int idContrato { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string numeroContrato { get; set; }
    }

    /// <summary>
    /// Reuses every member of the reservation response unchanged, so a change to that base class
    /// also changes this response.
    /// </summary>
    public class NeoConsigEfetivacaoContratoResponse : NeoConsigReservaContratoResponse
    { }

    /// <summary>
    /// Inherits the four identifying members and adds the holder's identity and codMotivo. Data
    /// contract serializers write the base members before the derived ones.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class NeoConsigLiquidacaoContrato : NeoConsigEfetivacaoContrato
    {
        [System.Runtime.Serialization.DataMember]
        public long cpf { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string matricula { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int codMotivo { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class NeoConsigLiquidacaoContratoResponse
    {
        [System.Runtime.Serialization.DataMember]
        public long cpf { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string matricula { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int codMotivo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public DateTime dtHrTransacao { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int idOperacao { get; set; }

        public Sucesso sucesso { get; set; }
    }

    /// <summary>
    /// This class has no DataContract, so Json.NET serializes every public property. Members
    /// without JsonProperty use the C# name as written; for example, Matricula goes out as
    /// "Matricula". When reading, Json.NET falls back to case-insensitive matching.
    /// </summary>
    public class NeoConsigRefinanciamentoContrato
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "codBanco")]
        public int CodigoBanco { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "codConvenio")]
        public string Convenio { get; set; }

        public long cpf { get; set; }

        public string Matricula { get; set; }

        /// <summary>
        /// Each settled contract is a wrapper object, so the JSON is an array of objects each
        /// holding a NumeroContrato member, not an array of strings.
        /// </summary>
        public System.Collections.Generic.List<ContratoQuitado> ContratosQuitados { get; set; }

        public string NovoContrato { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "qtdParcelas")]
        public int QuantidadeParcelas { get; set; }

        public decimal ValorParcela { get; set; }

        public decimal ValorContrato { get; set; }

        public decimal ValorLiberado { get; set; }

        public int Carencia { get; set; }

        /// <summary>
        /// CodigoServico goes out as "ProId" with a capital P, whereas the reservation types use a
        /// member named proId.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ProId")]
        public int CodigoServico { get; set; }

        public string Senha { get; set; }
    }

    public class ContratoQuitado
    {
        public string NumeroContrato { get; set; }
    }

    /// <summary>
    /// Json.NET also serializes all public properties here. Four members are renamed by
    /// JsonProperty; for example, DataTransacao maps to dtHrTransacao, the same name the
    /// data-contract responses use.
    /// </summary>
    public class NeoConsigRefinanciamentoContratoResponse
    {
        public long cpf { get; set; }

        public string Matricula { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "descOrgao")]
        public string DescricaoOrgao { get; set; }

        public string NovoContrato { get; set; }

        public System.Collections.Generic.List<ContratoQuitado> ContratosQuitados { get; set; }

        public decimal ValorContrato { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "dtInicio")]
        public DateTime DataInicio { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "dtFim")]
        public DateTime DataFim { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "dtHrTransacao")]
        public DateTime DataTransacao { get; set; }

        public int IdOperacao { get; set; }

        /// <summary>
        /// DataMember only takes effect in a class marked DataContract, so here Json.NET binds
        /// sucesso by its property name like the other members.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Sucesso sucesso { get; set; }
    }
}
#endregion

#region Modelos Compartilhados - Utilizados pelos Retornos Acima
namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Carries the status code and message shared by several responses. Its members match
    /// NeoConsigMensagemResponse, so either type reads the same JSON object.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class Sucesso
    {
        [System.Runtime.Serialization.DataMember]
        public int codigo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string mensagem { get; set; }
    }
}
#endregion
