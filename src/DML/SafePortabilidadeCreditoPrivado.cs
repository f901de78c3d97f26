/*
 * Data contracts named for token, discount-code, margin, reservation, confirmation, settlement and
 * contract-lookup exchanges, mostly as request and response pairs. Only members tagged DataMember
 * serialize, each under its property name. Several request types also hold idConvenio, usuario and
 * senha as plain properties, so those values stay on the object for the calling code and are left
 * out of the serialized body; SafeAccessTokenRequest is the one type that sends the same three
 * fields. Number fields mix plain and Nullable types, so an absent value reads as 0 in some types
 * and null in others, while dates, rates and formatted values stay strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Unlike the other request types here, these credentials are data members and go into the
    /// serialized body.
    /// </summary>
    [DataContract]
    public class SafeAccessTokenRequest
    {
        [DataMember]
        public string idConvenio { get; set; }

        [DataMember]
        public string usuario { get; set; }

        [DataMember]
        public string senha { get; set; }

    }

    [DataContract]
    public class SafeAccessTokenResponse
    {
        [DataMember]
        public string authorization { get; set; }

        [DataMember]
        public string docFederal { get; set; }

        /// <summary>
        /// Ids are Nullable&lt;Int64&gt;, so a missing id reads as null rather than 0, and values
        /// above the int range still fit.
        /// </summary>
        [DataMember]
        public Nullable<Int64> idConsignataria { get; set; }

        [DataMember]
        public Nullable<Int64> idConvenio { get; set; }

        [DataMember]
        public Nullable<Int64> idUsuario { get; set; }

        [DataMember]
        public string login { get; set; }

        [DataMember]
        public string mensagemRetorno { get; set; }

        [DataMember]
        public string nome { get; set; }

        /// <summary>
        /// Null, not an empty list, when the field is absent from incoming data; check for null
        /// before iterating.
        /// </summary>
        [DataMember]
        public List<string> permissoes { get; set; }

        [DataMember]
        public Nullable<Int64> situacaoRetorno { get; set; }

        /// <summary>
        /// Nullable bool gives three states: true, false, or null when the field was not present.
        /// </summary>
        [DataMember]
        public Nullable<bool> usuarioValido { get; set; }

    }

    [DataContract]
    public class SafeCodigoDescontoResponse
    {
        [DataMember]
        public string descricao { get; set; }

        [DataMember]
        public string mensagemRetorno { get; set; }

        [DataMember]
        public string rubrica { get; set; }

        [DataMember]
        public string rubricaComplemento { get; set; }

        /// <summary>
        /// Nullable here, so a response without this field yields null rather than 0.
        /// </summary>
        [DataMember]
        public Nullable<int> situacaoRetorno { get; set; }
    }

    [DataContract]
    public class SafeConsultaMargemResponse
    {
        /// <summary>
        /// Text, so a code like 0123 keeps its leading zero; SafeReservaMargemRequest carries the
        /// same pair of codes under the same names.
        /// </summary>
        [DataMember]
        public string codigoDeDesconto { get; set; }

        [DataMember]
        public string codigoDeDescontoComplemento { get; set; }

        [DataMember]
        public string codigoOrgao { get; set; }

        [DataMember]
        public string codigoVinculo { get; set; }

        [DataMember]
        public string descricaoModalidade { get; set; }

        [DataMember]
        public string descricaoOrgao { get; set; }

        /// <summary>
        /// Plain decimal: a response without margem leaves it 0, which reads the same as a real
        /// zero margin.
        /// </summary>
        [DataMember]
        public decimal margem { get; set; }

        [DataMember]
        public string matricula { get; set; }

        [DataMember]
        public string mensagemRetorno { get; set; }

        /// <summary>
        /// int here but string in SafeConsultaContratoResponse, so values cannot be copied between
        /// them without conversion.
        /// </summary>
        [DataMember]
        public int modalidade { get; set; }

        [DataMember]
        public string nomePessoa { get; set; }

        [DataMember]
        public string situacaoMatricula { get; set; }

        [DataMember]
        public Nullable<int> situacaoRetorno { get; set; }

        [DataMember]
        public string ultimaFolha { get; set; }

        [DataMember]
        public string vinculo { get; set; }
    }

    [DataContract]
    public class SafeReservaMargemRequest
    {
        /// <summary>
        /// A null list is written as null, since EmitDefaultValue defaults to true; an empty list
        /// is written as an empty collection.
        /// </summary>
        [DataMember]
        public List<string> adf { get; set; }

        [DataMember]
        public string codigoDeDesconto { get; set; }

        [DataMember]
        public string codigoDeDescontoComplemento { get; set; }

        [DataMember]
        public string matricula { get; set; }

        [DataMember]
        public int modalidade { get; set; }

        [DataMember]
        public string numeroDeControleInternoConsignataria { get; set; }

        [DataMember]
        public int prazo { get; set; }

        [DataMember]
        public string senhaColaborador { get; set; }

        [DataMember]
        public Nullable<decimal> valorExtra { get; set; }

        [DataMember]
        public Nullable<decimal> valorFinanciado { get; set; }

        [DataMember]
        public Nullable<decimal> valorIof { get; set; }

        /// <summary>
        /// Unlike the Nullable amounts around it, valorParcela always serializes, sending 0 when
        /// never set.
        /// </summary>
        [DataMember]
        public decimal valorParcela { get; set; }

        [DataMember]
        public Nullable<decimal> valorRepasse { get; set; }

        /// <summary>
        /// No DataMember, so DataContractSerializer skips this and the next two properties; they
        /// ride on the object for the calling code only.
        /// </summary>
        public string idConvenio { get; set; }

        public string usuario { get; set; }

        public string senha { get; set; }
    }

    [DataContract]
    public class SafeReservaMargemResponse
    {
        [DataMember]
        public int anoInicioPrevisto { get; set; }

        /// <summary>
        /// Dates such as dataInclusao and validadeReserva are strings, so their format is whatever
        /// the sender used.
        /// </summary>
        [DataMember]
        public string dataInclusao { get; set; }

        [DataMember]
        public int idContrato { get; set; }

        [DataMember]
        public string matricula { get; set; }

        [DataMember]
        public string mensagemRetorno { get; set; }

        [DataMember]
        public int mesInicioPrevisto { get; set; }

        [DataMember]
        public string numeroDeControleInternoConsignataria { get; set; }

        [DataMember]
        public int prazo { get; set; }

        /// <summary>
        /// Plain int here, while several other types in this file make situacaoRetorno Nullable, so
        /// an absent value reads as 0.
        /// </summary>
        [DataMember]
        public int situacaoRetorno { get; set; }

        [DataMember]
        public string validadeReserva { get; set; }

        /// <summary>
        /// Nullable here but plain decimal in SafeConfirmarReservaResponse, which has the same
        /// member names.
        /// </summary>
        [DataMember]
        public Nullable<decimal> valorParcela { get; set; }
    }

    /// <summary>
    /// Every numeric member is Nullable and there are no credential properties, so unset numbers
    /// are written as null instead of 0; the extra amount is named valorTotalDeExtra here, not
    /// valorExtra as in SafeReservaMargemRequest.
    /// </summary>
    [DataContract]
    public class SafeReservaAverbaDiretaRequest
    {
        [DataMember]
        public List<string> adf { get; set; }

        [DataMember]
        public Nullable<int> anoInicio { get; set; }

        [DataMember]
        public string codigoDeDesconto { get; set; }

        [DataMember]
        public string codigoDeDescontoComplemento { get; set; }

        [DataMember]
        public string matricula { get; set; }

        [DataMember]
        public Nullable<int> mesInicio { get; set; }

        [DataMember]
        public Nullable<int> modalidade { get; set; }

        [DataMember]
        public string numeroDeControleInternoConsignataria { get; set; }

        [DataMember]
        public Nullable<int> prazo { get; set; }

        [DataMember]
        public string senhaColaborador { get; set; }

        [DataMember]
        public Nullable<decimal> valorFinanciado { get; set; }

        [DataMember]
        public Nullable<decimal> valorIof { get; set; }

        [DataMember]
        public Nullable<decimal> valorParcela { get; set; }

        [DataMember]
        public Nullable<decimal> valorRepasse { get; set; }

        [DataMember]
        public Nullable<decimal> valorTotalDeExtra { get; set; }
    }

    [DataContract]
    public class SafeConfirmarReservaRequest
    {
        [DataMember]
        public List<string> adf { get; set; }

        [DataMember]
        public string numeroDeControleInternoConsignataria { get; set; }

        /// <summary>
        /// All numbers here are plain int or decimal, so an unset prazo or amount is sent as 0
        /// rather than null.
        /// </summary>
        [DataMember]
        public int prazo { get; set; }

        [DataMember]
        public int anoInicio { get; set; }

        [DataMember]
        public int mesInicio { get; set; }

        [DataMember]
        public int idContratoAverbar { get; set; }

        /// <summary>
        /// senhaColaborador, unlike senha below, is a data member and is sent in the body.
        /// </summary>
        [DataMember]
        public string senhaColaborador { get; set; }

        [DataMember]
        public decimal valorExtra { get; set; }

        [DataMember]
        public decimal valorFinanciado { get; set; }

        [DataMember]
        public decimal valorIof { get; set; }

        [DataMember]
        public decimal valorParcela { get; set; }

        [DataMember]
        public decimal valorRepasse { get; set; }

        /// <summary>
        /// Kept out of the serialized body like the matching properties on
        /// SafeReservaMargemRequest.
        /// </summary>
        public string idConvenio { get; set; }

        public string usuario { get; set; }

        public string senha { get; set; }
    }

    [DataContract]
    public class SafeConfirmarReservaResponse
    {
        [DataMember]
        public int anoInicioPrevisto { get; set; }

        [DataMember]
        public string dataInclusao { get; set; }

        [DataMember]
        public int idContrato { get; set; }

        [DataMember]
        public string matricula { get; set; }

        [DataMember]
        public string mensagemRetorno { get; set; }

        [DataMember]
        public int mesInicioPrevisto { get; set; }

        [DataMember]
        public string numeroDeControleInternoConsignataria { get; set; }

        [DataMember]
        public int prazo { get; set; }

        [DataMember]
        public int situacaoRetorno { get; set; }

        [DataMember]
        public string validadeReserva { get; set; }

        [DataMember]
        public decimal valorParcela { get; set; }
    }

    [DataContract]
    public class SafeLiquidarAverbacaoRequest
    {
        /// <summary>
        /// Plain int, so a missing contract id is sent as 0.
        /// </summary>
        [DataMember]
        public int idContratoLiquidar { get; set; }

        [DataMember]
        public string motivo { get; set; }

        /// <summary>
        /// Again outside the contract; only code reading the object sees these three values.
        /// </summary>
        public string idConvenio { get; set; }

        public string usuario { get; set; }

        public string senha { get; set; }

    }

    [DataContract]
    public class SafeLiquidarAverbacaoResponse
    {
        [DataMember]
        public string mensagemRetorno { get; set; }

        /// <summary>
        /// Nullable status; null means the field was absent from the response.
        /// </summary>
        [DataMember]
        public Nullable<int> situacaoRetorno { get; set; }
    }

    /// <summary>
    /// Every numeric member is Nullable, and dates and contract states are strings, so nothing here
    /// is parsed when read.
    /// </summary>
    [DataContract]
    public class SafeListagemContratoResponse
    {
        [DataMember]
        public Nullable<int> anoFim { get; set; }

        [DataMember]
        public Nullable<int> anoInicio { get; set; }

        [DataMember]
        public string averbadoPor { get; set; }

        [DataMember]
        public string codigoDeDesconto { get; set; }

        [DataMember]
        public string codigoDeDescontoComplemento { get; set; }

        [DataMember]
        public string cpf { get; set; }

        [DataMember]
        public string dataAverbacao { get; set; }

        [DataMember]
        public string dataReserva { get; set; }

        /// <summary>
        /// Nullable&lt;int&gt; rather than bool, so its values are whatever integers the sender
        /// uses.
        /// </summary>
        [DataMember]
        public Nullable<int> existeIntencao { get; set; }

        [DataMember]
        public Nullable<int> idContrato { get; set; }

        [DataMember]
        public string matricula { get; set; }

        [DataMember]
        public string mensagemRetorno { get; set; }

        [DataMember]
        public Nullable<int> mesFim { get; set; }

        [DataMember]
        public Nullable<int> mesInicio { get; set; }

        [DataMember]
        public Nullable<int> modalidade { get; set; }

        [DataMember]
        public string modalidadeDescricao { get; set; }

        [DataMember]
        public string nome { get; set; }

        [DataMember]
        public string nomeConsignataria { get; set; }

        [DataMember]
        public string numeroDeControleInternoConsignataria { get; set; }

        [DataMember]
        public Nullable<int> prazo { get; set; }

        [DataMember]
        public Nullable<int> quantidadeParcelaDescontada { get; set; }

        [DataMember]
        public string reservadoPor { get; set; }

        [DataMember]
        public Nullable<int> situacaoRetorno { get; set; }

        [DataMember]
        public string statusContrato { get; set; }

        [DataMember]
        public string tipoContrato { get; set; }

        [DataMember]
        public Nullable<decimal> valorAverbado { get; set; }

        [DataMember]
        public Nullable<decimal> valorParcelaAverbada { get; set; }

        [DataMember]
        public Nullable<decimal> valorParcelaReservada { get; set; }

        [DataMember]
        public Nullable<decimal> valorReservado { get; set; }
    }

    /// <summary>
    /// Mixes raw and display fields: numeric amounts are Nullable&lt;decimal&gt;, while the
    /// Formatado members hold separate strings that nothing here keeps in step with them.
    /// </summary>
    [DataContract]
    public class SafeConsultaContratoResponse
    {
        [DataMember]
        public string averbadoEm { get; set; }

        [DataMember]
        public string codigoDesconto { get; set; }

        [DataMember]
        public Nullable<decimal> valorReajustado { get; set; }

        /// <summary>
        /// contratoAtivo and suspenso are strings, not bools, so their values pass through as sent.
        /// </summary>
        [DataMember]
        public string contratoAtivo { get; set; }

        [DataMember]
        public string cpf { get; set; }

        [DataMember]
        public Nullable<int> ehOrigemIntencaoNegocioAtiva { get; set; }

        [DataMember]
        public Nullable<int> existeValorSaldoDevedor { get; set; }

        [DataMember]
        public string fimContrato { get; set; }

        /// <summary>
        /// Nullable&lt;Int64&gt; here, wider than the int idContrato in the other types, so copying
        /// it there needs an explicit cast.
        /// </summary>
        [DataMember]
        public Nullable<Int64> idContrato { get; set; }

        [DataMember]
        public string inicioContrato { get; set; }

        [DataMember]
        public string liquidadoEm { get; set; }

        [DataMember]
        public string matricula { get; set; }

        [DataMember]
        public string modalidade { get; set; }

        [DataMember]
        public string motivoLiquidacao { get; set; }

        [DataMember]
        public string numeroDeControle { get; set; }

        [DataMember]
        public Nullable<int> prazo { get; set; }

        [DataMember]
        public Nullable<int> quantidadeParcelaDescontada { get; set; }

        [DataMember]
        public string refinanciadoEm { get; set; }

        [DataMember]
        public string reservadoEm { get; set; }

        [DataMember]
        public string servidor { get; set; }

        [DataMember]
        public string suspenso { get; set; }

        /// <summary>
        /// Rates arrive as text, so any arithmetic first needs parsing under the sender's number
        /// format.
        /// </summary>
        [DataMember]
        public string taxaMensal { get; set; }

        [DataMember]
        public string taxaAnual { get; set; }

        [DataMember]
        public string tipoContrato { get; set; }

        [DataMember]
        public string tipoModalidade { get; set; }

        [DataMember]
        public string unidadeFinanciadora { get; set; }

        [DataMember]
        public string usuarioAverbacao { get; set; }

        [DataMember]
        public string usuarioQuitacao { get; set; }

        [DataMember]
        public string usuarioRefinanciamento { get; set; }

        [DataMember]
        public string usuarioReserva { get; set; }

        [DataMember]
        public string validadeReserva { get; set; }

        [DataMember]
        public Nullable<decimal> valorAverbado { get; set; }

        [DataMember]
        public Nullable<decimal> valorParcelaAverbada { get; set; }

        [DataMember]
        public Nullable<decimal> valorParcelaReservada { get; set; }

        [DataMember]
        public Nullable<decimal> valorReservado { get; set; }

        /// <summary>
        /// vlrIof, vlrRepasse and vlrTotalExtra use short names, unlike valorIof and valorRepasse
        /// in the request types, so mapping between them is by hand.
        /// </summary>
        [DataMember]
        public Nullable<decimal> vlrIof { get; set; }

        [DataMember]
        public Nullable<decimal> vlrRepasse { get; set; }

        [DataMember]
        public Nullable<decimal> vlrTotalExtra { get; set; }

        [DataMember]
        public string logomarca { get; set; }

        /// <summary>
        /// These ids are Nullable&lt;int&gt;, while idConsignataria in SafeAccessTokenResponse is
        /// Nullable&lt;Int64&gt;.
        /// </summary>
        [DataMember]
        public Nullable<int> idConsignataria { get; set; }

        [DataMember]
        public Nullable<int> idTipoDescontoFacultativo { get; set; }

        [DataMember]
        public Nullable<int> idMutuario { get; set; }

        [DataMember]
        public string prazoFormatado { get; set; }

        [DataMember]
        public string valorParcelaReservadoFormatado { get; set; }

        [DataMember]
        public string valorReservadoFormatado { get; set; }

        [DataMember]
        public string valorParcelaAverbadaFormatado { get; set; }

        [DataMember]
        public string valorAverbadoFormatado { get; set; }
    }

    /// <summary>
    /// Tagged DataContract but with no DataMember members, so DataContractSerializer writes it as
    /// an empty object and all four values stay in memory.
    /// </summary>
    [DataContract]
    public class SafeConsultaMargemRequest
    {
        public string idConvenio { get; set; }

        public string usuario { get; set; }

        public string senha { get; set; }

        public string matricula { get; set; }
    }
}
