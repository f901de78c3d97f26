/*
 * Contracts for a lending flow against one JSON service: a login exchange, a loan simulation, a
 * proposal for a client with guarantors, partners and payout accounts, a signature request, an
 * operation search, a contract download and a document upload. Every member sets an explicit Name,
 * so a C# property can be renamed freely while the Name string must match the service key letter
 * for letter, case included, as with LOGIN, SENHA and DATA_HORA. Most responses share a
 * retorno/mensagem/resultado shape with the payload in resultado. The same codes appear in several
 * types with different C# types, so a caller moving a code from a response into a request must
 * convert it; each such case is noted below.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class AuthenticationRequest
    {
        /// <summary>
        /// Both keys are written in upper case as LOGIN and SENHA, and changing the Name strings
        /// changes the keys the service receives.
        /// </summary>
        [DataMember(Name = "LOGIN")]
        public string Login { get; set; }

        [DataMember(Name = "SENHA")]
        public string Senha { get; set; }
    }

    [DataContract]
    public class AuthenticationResponse
    {
        /// <summary>
        /// Retorno is a bool, so a reply without the key reads as false, which cannot be told apart
        /// from an explicit false; Mensagem carries the service text.
        /// </summary>
        [DataMember(Name = "retorno")]
        public bool Retorno { get; set; }

        [DataMember(Name = "mensagem")]
        public string Mensagem { get; set; }
    }

    [DataContract]
    public class ClienteRequest
    {
        /// <summary>
        /// Acao is free text; this type fixes no allowed values.
        /// </summary>
        [DataMember(Name = "acao")]
        public string Acao { get; set; }

        /// <summary>
        /// One field holds either a CPF or a CNPJ, and RazaoSocial and DataAbertura sit beside Nome
        /// and Nascimento, so the same request shape can describe a person or a company.
        /// </summary>
        [DataMember(Name = "cpfcnpj")]
        public string CPFCNPJ { get; set; }

        [DataMember(Name = "nome")]
        public string Nome { get; set; }

        [DataMember(Name = "razaoSocial")]
        public string RazaoSocial { get; set; }

        [DataMember(Name = "dataAbertura")]
        public string DataAbertura { get; set; }

        [DataMember(Name = "email")]
        public string Email { get; set; }

        [DataMember(Name = "uf")]
        public string UF { get; set; }

        [DataMember(Name = "nascimento")]
        public string Nascimento { get; set; }

        /// <summary>
        /// Salario is a double and is always written, so an unset salary goes out as 0, while the
        /// dates here are plain strings in whatever format the caller builds.
        /// </summary>
        [DataMember(Name = "salario")]
        public double Salario { get; set; }

        [DataMember(Name = "foneRes")]
        public string TelefoneResidencial { get; set; }

        [DataMember(Name = "foneCel")]
        public string TelefoneCelular { get; set; }

        [DataMember(Name = "foneOutros")]
        public string OutrosTelefones { get; set; }

        [DataMember(Name = "cep")]
        public string CEP { get; set; }

        [DataMember(Name = "endereco")]
        public string Endereco { get; set; }

        [DataMember(Name = "numEndereco")]
        public string NumeroEndereco { get; set; }

        [DataMember(Name = "bairro")]
        public string Bairro { get; set; }

        [DataMember(Name = "complemento")]
        public string Complemento { get; set; }

        [DataMember(Name = "cidade")]
        public string Cidade { get; set; }

        [DataMember(Name = "logradouro")]
        public string Logradouro { get; set; }
    }

    [DataContract]
    public class SimulacaoRequest
    {
        /// <summary>
        /// Money and rate inputs are doubles, so an amount such as 0.1 is held as a binary
        /// approximation and the service receives whatever digits the serializer prints for it.
        /// </summary>
        [DataMember(Name = "valorNominal")]
        public double ValorNominal { get; set; }

        [DataMember(Name = "quantidadeParcelas")]
        public int QuantidadeParcelas { get; set; }

        [DataMember(Name = "dataEmprestimo")]
        public string DataEmprestimo { get; set; }

        [DataMember(Name = "primeiroVencimento")]
        public string PrimeiroVencimento { get; set; }

        /// <summary>
        /// TaxaJuros and ValorTac are sent as given; this type neither checks their ranges nor
        /// converts their units.
        /// </summary>
        [DataMember(Name = "taxaJuros")]
        public double TaxaJuros { get; set; }

        [DataMember(Name = "valorTac")]
        public double ValorTac { get; set; }

        /// <summary>
        /// TipoPessoa and QuantidadeParcelas are ints whose valid values are not fixed here; left
        /// unset, each is sent as 0.
        /// </summary>
        [DataMember(Name = "tipoPessoa")]
        public int TipoPessoa { get; set; }
    }

    [DataContract]
    public class Resultado
    {
        /// <summary>
        /// CodigoSimulacao comes back as an int, but CriarPropostaRequest takes codigoSimulacao as
        /// a string, so the caller converts it; for example 48213 becomes "48213".
        /// </summary>
        [DataMember(Name = "codigoSimulacao")]
        public int CodigoSimulacao { get; set; }

        [DataMember(Name = "valorSolicitado")]
        public double ValorSolicitado { get; set; }

        [DataMember(Name = "valorParcelas")]
        public double ValorParcelas { get; set; }

        [DataMember(Name = "valorTac")]
        public double ValorTac { get; set; }

        /// <summary>
        /// Result amounts are doubles read from the reply; a key the reply omits stays 0 instead of
        /// making the read fail.
        /// </summary>
        [DataMember(Name = "valorDesembolsado")]
        public double ValorDesembolsado { get; set; }

        [DataMember(Name = "valorCetAno")]
        public double ValorCetAno { get; set; }

        [DataMember(Name = "valorCetMes")]
        public double ValorCetMes { get; set; }

        [DataMember(Name = "valorFinanciado")]
        public double ValorFinanciado { get; set; }

        [DataMember(Name = "valorTotalJurosParcela")]
        public double ValorTotalJurosParcela { get; set; }

        [DataMember(Name = "valorIof")]
        public double ValorIof { get; set; }

        [DataMember(Name = "taxaJuros")]
        public double TaxaJuros { get; set; }

        [DataMember(Name = "taxaIofPessoa")]
        public double TaxaIofPessoa { get; set; }

        [DataMember(Name = "taxaIofDia")]
        public double TaxaIofDia { get; set; }

        /// <summary>
        /// NumeroParcelas is the instalment count as returned, and the loan, first and last due
        /// dates stay strings, so any date arithmetic on them needs parsing first.
        /// </summary>
        [DataMember(Name = "numeroParcelas")]
        public int NumeroParcelas { get; set; }

        [DataMember(Name = "dataEmprestimo")]
        public string DataEmprestimo { get; set; }

        [DataMember(Name = "primeiroVencimento")]
        public string PrimeiroVencimento { get; set; }

        [DataMember(Name = "ultimoVencimento")]
        public string UltimoVencimento { get; set; }
    }

    [DataContract]
    public class SimulacaoResponse
    {
        /// <summary>
        /// retorno and mensagem sit at the top level; Resultado stays null when the reply has no
        /// resultado key.
        /// </summary>
        [DataMember(Name = "retorno")]
        public bool Retorno { get; set; }

        [DataMember(Name = "mensagem")]
        public string Mensagem { get; set; }

        [DataMember(Name = "resultado")]
        public Resultado Resultado { get; set; }
    }

    /// <summary>
    /// Guarantor entry; unlike ClienteRequest, the salary here is a string under vlSalario and the
    /// street number key is enderecoNumero, not numEndereco.
    /// </summary>
    [DataContract]
    public class AvalistaData
    {
        [DataMember(Name = "cpfcnpj")]
        public string CPFCNPJ { get; set; }

        [DataMember(Name = "nome")]
        public string Nome { get; set; }

        [DataMember(Name = "email")]
        public string Email { get; set; }

        [DataMember(Name = "uf")]
        public string UF { get; set; }

        [DataMember(Name = "vlSalario")]
        public string ValorSalario { get; set; }

        [DataMember(Name = "foneRes")]
        public string TelefoneResidencial { get; set; }

        [DataMember(Name = "foneCel")]
        public string TelefoneCelular { get; set; }

        [DataMember(Name = "cep")]
        public string CEP { get; set; }

        [DataMember(Name = "endereco")]
        public string Endereco { get; set; }

        [DataMember(Name = "enderecoNumero")]
        public string EnderecoNumero { get; set; }

        [DataMember(Name = "bairro")]
        public string Bairro { get; set; }

        [DataMember(Name = "complemento")]
        public string Complemento { get; set; }

        [DataMember(Name = "cidade")]
        public string Cidade { get; set; }

        [DataMember(Name = "logradouro")]
        public string Logradouro { get; set; }
    }

    /// <summary>
    /// Partner entry with the same fields and keys as AvalistaData, plus an entry date, a category
    /// and a share count.
    /// </summary>
    [DataContract]
    public class SocioData
    {
        [DataMember(Name = "cpfcnpj")]
        public string CPFCNPJ { get; set; }

        [DataMember(Name = "nome")]
        public string Nome { get; set; }

        [DataMember(Name = "email")]
        public string Email { get; set; }

        [DataMember(Name = "uf")]
        public string UF { get; set; }

        [DataMember(Name = "vlSalario")]
        public string ValorSalario { get; set; }

        [DataMember(Name = "foneRes")]
        public string TelefoneResidencial { get; set; }

        [DataMember(Name = "foneCel")]
        public string TelefoneCelular { get; set; }

        [DataMember(Name = "cep")]
        public string CEP { get; set; }

        [DataMember(Name = "endereco")]
        public string Endereco { get; set; }

        [DataMember(Name = "enderecoNumero")]
        public string EnderecoNumero { get; set; }

        [DataMember(Name = "bairro")]
        public string Bairro { get; set; }

        [DataMember(Name = "complemento")]
        public string Complemento { get; set; }

        [DataMember(Name = "cidade")]
        public string Cidade { get; set; }

        [DataMember(Name = "logradouro")]
        public string Logradouro { get; set; }

        [DataMember(Name = "dataEntrada")]
        public string DataEntrada { get; set; }

        [DataMember(Name = "categoria")]
        public string Categoria { get; set; }

        /// <summary>
        /// Acoes is an int, so a share count above int.MaxValue cannot be held, and an unset count
        /// goes out as 0.
        /// </summary>
        [DataMember(Name = "acoes")]
        public int Acoes { get; set; }
    }

    /// <summary>
    /// Payout account; bank, agency, account and operation numbers are strings with separate
    /// check-digit fields, so leading zeros are kept, and only ValorDesembolso is numeric.
    /// </summary>
    [DataContract]
    public class ContaPagamentoData
    {
        [DataMember(Name = "codigoBanco")]
        public string CodigoBanco { get; set; }

        [DataMember(Name = "agenciaNumero")]
        public string AgenciaNumero { get; set; }

        [DataMember(Name = "agenciaDigito")]
        public string AgenciaDigito { get; set; }

        [DataMember(Name = "contaNumero")]
        public string ContaNumero { get; set; }

        [DataMember(Name = "contaDigito")]
        public string ContaDigito { get; set; }

        [DataMember(Name = "operacaoNumero")]
        public string OperacaoNumero { get; set; }

        [DataMember(Name = "cpfcnpjFavorecido")]
        public string CPFCNPJFavorecido { get; set; }

        [DataMember(Name = "nomeFavorecido")]
        public string NomeFavorecido { get; set; }

        [DataMember(Name = "valorDesembolso")]
        public double ValorDesembolso { get; set; }
    }

    /// <summary>
    /// Top-level proposal body: the simulation and product codes as strings, the client, then three
    /// lists; a list left null is written as null rather than as an empty array.
    /// </summary>
    [DataContract]
    public class CriarPropostaRequest
    {
        [DataMember(Name = "codigoSimulacao")]
        public string CodigoSimulacao { get; set; }

        [DataMember(Name = "codigoProduto")]
        public string CodigoProduto { get; set; }

        [DataMember(Name = "cnpjFundo")]
        public string CNPJFundo { get; set; }

        [DataMember(Name = "cliente")]
        public ClienteRequest Cliente { get; set; }

        [DataMember(Name = "avalistas")]
        public List<AvalistaData> Avalistas { get; set; }

        [DataMember(Name = "socios")]
        public List<SocioData> Socios { get; set; }

        /// <summary>
        /// contaDesembolso is a list, so one proposal can name more than one payout account, each
        /// with its own ValorDesembolso.
        /// </summary>
        [DataMember(Name = "contaDesembolso")]
        public List<ContaPagamentoData> ContaDesembolso { get; set; }
    }

    [DataContract]
    public class DetalhesOperacao
    {
        /// <summary>
        /// Every field of the operation details is a string, amounts and rates included, so values
        /// reach the caller as text and any parsing, including the choice of decimal separator, is
        /// left to it.
        /// </summary>
        [DataMember(Name = "cpfcnpjCliente")]
        public string CPFCNPJCliente { get; set; }

        [DataMember(Name = "nome")]
        public string Nome { get; set; }

        [DataMember(Name = "totParcelas")]
        public string TotalParcelas { get; set; }

        [DataMember(Name = "valorNominal")]
        public string ValorNominal { get; set; }

        [DataMember(Name = "valorParcela")]
        public string ValorParcela { get; set; }

        [DataMember(Name = "primeiroVencimento")]
        public string PrimeiroVencimento { get; set; }

        [DataMember(Name = "taxa")]
        public string Taxa { get; set; }

        [DataMember(Name = "statusDescricao")]
        public string StatusDescricao { get; set; }

        [DataMember(Name = "vlLiberado")]
        public string ValorLiberado { get; set; }

        [DataMember(Name = "vlTarifa")]
        public string ValorTarifa { get; set; }

        [DataMember(Name = "vlIofTotal")]
        public string ValorIOFTotal { get; set; }

        [DataMember(Name = "cetAno")]
        public string CETAno { get; set; }

        [DataMember(Name = "cetMes")]
        public string CETMes { get; set; }

        [DataMember(Name = "dataHoraCriacao")]
        public string DataHoraCriacao { get; set; }
    }

    [DataContract]
    public class CronogramaParcela
    {
        /// <summary>
        /// Each schedule row holds only strings: one row per instalment, with both the previous and
        /// the current due date.
        /// </summary>
        [DataMember(Name = "nParcela")]
        public string NumeroParcela { get; set; }

        [DataMember(Name = "vencimentoAnterior")]
        public string VencimentoAnterior { get; set; }

        [DataMember(Name = "vencimentoAtual")]
        public string VencimentoAtual { get; set; }

        [DataMember(Name = "saldoDevedor")]
        public string SaldoDevedor { get; set; }

        [DataMember(Name = "capitalAmortizar")]
        public string CapitalAmortizar { get; set; }

        [DataMember(Name = "vlIofTaxa")]
        public string ValorIOFTaxa { get; set; }

        [DataMember(Name = "vlIofDia")]
        public string ValorIOFDia { get; set; }

        [DataMember(Name = "valorParcela")]
        public string ValorParcela { get; set; }
    }

    /// <summary>
    /// EnviarAssinaturaResponse and BaixarCCBResponse have the same shape, and both carry
    /// ResultadoEnviarAssinatura as their resultado.
    /// </summary>
    [DataContract]
    public class EnviarAssinaturaResponse
    {
        [DataMember(Name = "retorno")]
        public bool Retorno { get; set; }

        [DataMember(Name = "mensagem")]
        public string Mensagem { get; set; }

        [DataMember(Name = "resultado")]
        public ResultadoEnviarAssinatura Resultado { get; set; }
    }

    [DataContract]
    public class BaixarCCBResponse
    {
        [DataMember(Name = "retorno")]
        public bool Retorno { get; set; }

        [DataMember(Name = "mensagem")]
        public string Mensagem { get; set; }

        [DataMember(Name = "resultado")]
        public ResultadoEnviarAssinatura Resultado { get; set; }
    }

    [DataContract]
    public class ResultadoEnviarAssinatura
    {
        /// <summary>
        /// codigoContrato is a string here but an int in ContratoBaixarRequest, so moving it across
        /// needs int parsing, and that parsing fails on text that is not all digits.
        /// </summary>
        [DataMember(Name = "codigoContrato")]
        public string CodigoContrato { get; set; }
    }

    [DataContract]
    public class EnviarAssinaturaRequest
    {
        /// <summary>
        /// codigoOperacao is a string here while ResultadoOperacao holds it as an int; for example
        /// 9071 must become "9071" before it is set.
        /// </summary>
        [DataMember(Name = "codigoOperacao")]
        public string CodigoOperacao { get; set; }
    }

    [DataContract]
    public class BuscarOperacaoResponse
    {
        [DataMember(Name = "retorno")]
        public bool Retorno { get; set; }

        /// <summary>
        /// Here mensagem is a list of operation records rather than the string it is in the other
        /// responses, so a reply that sends plain text under mensagem cannot bind to this type.
        /// </summary>
        [DataMember(Name = "mensagem")]
        public List<MensagemRetorno> Mensagem { get; set; }        
    }

    /// <summary>
    /// One operation record as returned by the search; every field is a string, including
    /// codOperacao, which ResultadoOperacao holds as an int.
    /// </summary>
    [DataContract]
    public class MensagemRetorno
    {
        [DataMember(Name = "taxa")]
        public string Taxa { get; set; }

        [DataMember(Name = "totParcelas")]
        public string TotParcelas { get; set; }

        [DataMember(Name = "primeiroVencimento")]
        public string PrimeiroVencimento { get; set; }

        [DataMember(Name = "statusCodigo")]
        public string StatusCodigo { get; set; }

        [DataMember(Name = "valorNominal")]
        public string ValorNominal { get; set; }

        [DataMember(Name = "dthrInsert")]
        public string DthrInsert { get; set; }

        [DataMember(Name = "dthrUpdate")]
        public string DthrUpdate { get; set; }

        [DataMember(Name = "cetAno")]
        public string CetAno { get; set; }

        [DataMember(Name = "cetMes")]
        public string CetMes { get; set; }

        [DataMember(Name = "cpfcnpjCliente")]
        public string CpfcnpjCliente { get; set; }

        [DataMember(Name = "nome")]
        public string Nome { get; set; }

        [DataMember(Name = "codOperacao")]
        public string CodOperacao { get; set; }

        /// <summary>
        /// DATA_HORA is upper case beside the camel-case dthrInsert and dthrUpdate; each binds only
        /// under its exact spelling.
        /// </summary>
        [DataMember(Name = "DATA_HORA")]
        public string DATA_HORA { get; set; }

        [DataMember(Name = "statusDescricao")]
        public string StatusDescricao { get; set; }

        [DataMember(Name = "valorParcela")]
        public string ValorParcela { get; set; }
    }

    [DataContract]
    public class CriarPropostaResponse
    {
        [DataMember(Name = "retorno")]
        public bool Retorno { get; set; }

        [DataMember(Name = "mensagem")]
        public string Mensagem { get; set; }

        [DataMember(Name = "resultado")]
        public ResultadoOperacao Resultado { get; set; }
    }

    [DataContract]
    public class ResultadoOperacao
    {
        /// <summary>
        /// The code with this name is a string in EnviarAssinaturaRequest and
        /// EnviarDocumentosRequest.
        /// </summary>
        [DataMember(Name = "codigoOperacao")]
        public int CodigoOperacao { get; set; }

        /// <summary>
        /// Detalhes binds only to the key detalhates as spelled here; a reply using any other
        /// spelling leaves it null.
        /// </summary>
        [DataMember(Name = "detalhates")]
        public DetalhesOperacao Detalhes { get; set; }

        /// <summary>
        /// Instalment schedule as a list of CronogramaParcela rows; null when the key is absent.
        /// </summary>
        [DataMember(Name = "cronograma")]
        public List<CronogramaParcela> Cronograma { get; set; }
    }

    [DataContract]
    public class ContratoBaixarRequest
    {
        /// <summary>
        /// Takes the contract code as an int; ResultadoEnviarAssinatura holds the string form.
        /// </summary>
        [DataMember(Name = "codigoContrato")]
        public int CodigoContrato { get; set; }
    }

    [DataContract]
    public class ContratoBaixarResponse
    {
        /// <summary>
        /// Only a flag and a message come back; no file content is part of this type.
        /// </summary>
        [DataMember(Name = "retorno")]
        public bool Retorno { get; set; }

        [DataMember(Name = "mensagem")]
        public string Mensagem { get; set; }
    }

    /// <summary>
    /// Document upload body: the file travels inline as Base64 text in one string, so the whole
    /// encoded file is held in memory and is about a third larger than the raw bytes.
    /// </summary>
    [DataContract]
    public class EnviarDocumentosRequest
    {
        [DataMember(Name = "tipoDocumento")]
        public string TipoDocumento { get; set; }

        [DataMember(Name = "categoria")]
        public string Categoria { get; set; }

        [DataMember(Name = "codigoOperacao")]
        public string CodigoOperacao { get; set; }

        [DataMember(Name = "base64")]
        public string Base64 { get; set; }
    }
}
