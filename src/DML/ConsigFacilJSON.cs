using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Flat form of a VinculoConsigFacil record. Folha and Verba are strings here, but long in the
    /// XML type.
    /// </summary>
    public class ResponseConsultaMatricula
    {
        public string Matricula { get; set; }
        public string Cpf { get; set; }
        public string Folha { get; set; }
        public string Verba { get; set; }
        public string Nome { get; set; }
        public string TipoMargem { get; set; }
        public decimal Margem { get; set; }
        public string Cargo { get; set; }
        public string Estavel { get; set; }
        public string Nascimento { get; set; }
    }

    /// <summary>
    /// Input for a margin reservation. ValorParcela is double, while the XML side uses decimal, so
    /// converting can bring in binary rounding.
    /// </summary>
    public class ReservaMargemConsigFacil
    {
        public double ValorParcela { get; set; }
        public string CPF { get; set; }
        public string Matricula { get; set; }
        public string AdeIdentificador { get; set; }
        public int NumeroProposta { get; set; }
    }

    /// <summary>
    /// Input for an endorsement. ADEReserva is the reserve from an earlier reservation, and Prazo
    /// and Carencia are month counts sent as ints.
    /// </summary>
    public class AverbarConsigFacil
    {
        public double ValorParcela { get; set; }
        /// <summary>
        /// Valor separado por ponto
        /// </summary>
        public string CPF { get; set; }
        public string Matricula { get; set; }
        public string AdeIdentificador { get; set; }
        public int NumeroProposta { get; set; }
        public string ADEReserva { get; set; }
        public int Prazo { get; set; }
        public double ValorLiberado { get; set; }
        public int Carencia { get; set; }
    }

    /// <summary>
    /// Input for cancelling a reservation. ADEReserva names the reserve to cancel.
    /// </summary>
    public class CancelarReservaConsigFacil
    {
        /// <summary>
        /// Valor separado por ponto
        /// </summary>
        public string CPF { get; set; }
        public string Matricula { get; set; }
        public string AdeIdentificador { get; set; }
        public int NumeroProposta { get; set; }
        /// <summary>
        /// Valor do campo Reserva
        /// </summary>
        public string ADEReserva { get; set; }
    }

    /// <summary>
    /// Input for settling a consignment. ADEAverbacao names the endorsed contract.
    /// </summary>
    public class LiquidarConsignacaoConsigFacil
    {
        /// <summary>
        /// Valor separado por ponto
        /// </summary>
        public string CPF { get; set; }
        public string Matricula { get; set; }
        public string AdeIdentificador { get; set; }
        public int NumeroProposta { get; set; }
        public string ADEAverbacao { get; set; }
    }

    /// <summary>
    /// Request para enviar informações de consulta margem e reserva de margem para a Consigfacil
    /// </summary>    
    [XmlRoot("transacoes")]
    public class RequestConsigFacil
    {
        /// <summary>
        /// Atributo para transações
        /// </summary>
        [XmlElement("transacao")]
        public TransacaoConsigFacil Transacao { get; set; }
    }
        
    /// <summary>
    /// Same shape as the request under the root retorno, so one TransacaoConsigFacil type serves
    /// both directions.
    /// </summary>
    [XmlRoot("retorno")]
    public class ResponseConsigFacil
    {
        /// <summary>
        /// Atributo para transações
        /// </summary>
        [XmlElement("transacao")]
        public TransacaoConsigFacil Transacao { get; set; }
    }

    /// <summary>
    /// Error block, read from the erro element of a transaction.
    /// </summary>
    [XmlRoot("erro")]
    public class ErrorTransacaoConsigFacil
    {
        [XmlElement("codigo")]
        public string Codigo { get; set; }

        [XmlElement("descricao")]
        public string Descricao { get; set; }
    }

    /// <summary>
    /// One consignment line. codigo_operacao and codigo_operacao_instituicao are long; a value that
    /// is not a number makes XmlSerializer throw.
    /// </summary>
    [XmlRoot("consignacao")]
    public class ConsignacaoConsigFacil
    {
        /// <summary>
        /// Because these are value types, an absent element reads as 0, which cannot be told apart
        /// from a real zero.
        /// </summary>
        [XmlElement("codigo_operacao")]
        public long CodigoOperacao { get; set; }

        [XmlElement("prazo")]
        public int Prazo { get; set; }

        [XmlElement("valor")]
        public decimal Valor { get; set; }

        [XmlElement("valor_liberado")]
        public decimal ValorLiberado { get; set; }

        [XmlElement("codigo_operacao_instituicao")]
        public long CodigoOperacaoInstituicao { get; set; }

        [XmlElement("verba")]
        public string Verba { get; set; }

        [XmlElement("prazo_restante")]
        public int PrazoRestante { get; set; }

        [XmlElement("data_consignacao")]
        public string DataConsignacao { get; set; }
    }

    [XmlRoot("vinculo")]
    public class VinculoConsigFacil
    {
        /// <summary>
        /// Matrícula do cliente
        /// </summary>
        [XmlElement("matricula")]
        public string Matricula { get; set; }
        /// <summary>
        /// CPF do cliente
        /// </summary>
        [XmlElement("cpf")]
        public string Cpf { get; set; }
        /// <summary>
        /// Código de Folha do cliente
        /// </summary>
        [XmlElement("folha")]
        public long Folha { get; set; }
        /// <summary>
        /// admissao is parsed as long, so it must be a plain number with no separators.
        /// </summary>
        [XmlElement("admissao")]
        public long Admissao { get; set; }
        /// <summary>
        /// Verba utilizada na transação 
        /// </summary>
        [XmlElement("verba")]
        public long Verba { get; set; }
        /// <summary>
        /// Nome do Cliente
        /// </summary>
        [XmlElement("nome")]
        public string Nome { get; set; }
        /// <summary>
        /// Tipo de Margem ("L" para margem livre ou "C" para margem combinada)
        /// </summary>
        [XmlElement("tipo_margem")]
        public string TipoMargem { get; set; }
        /// <summary>
        /// Margem Disponível na Data da Consulta
        /// </summary>
        [XmlElement("margem_atual")]
        public decimal Margem { get; set; }
        [XmlElement("cargo")]
        public string Cargo { get; set; }
        /// <summary>
        /// Indica se está empregado há mais de 3 anos no órgão (S ou N)
        /// </summary>
        [XmlElement("estavel")]
        public string Estavel { get; set; }
        [XmlElement("nascimento")]
        public string Nascimento { get; set; }
    }

    /// <summary>
    /// Shared by every operation. XmlSerializer writes every value-type member (decimal, long, int,
    /// bool) on each request, even if unused, so an unset amount goes out as 0 and Ok goes out as
    /// false.
    /// </summary>
    [XmlRoot("transacao")]
    public class TransacaoConsigFacil
    {
        /// <summary>
        /// type is an attribute of transacao and is not written as a child element.
        /// </summary>
        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// Login de integração do Representante junto à ConsigFácil
        /// </summary>
        [XmlElement("login")]
        public string Login { get; set; }
        /// <summary>
        /// Senha de integração do Representante junto à ConsigFácil
        /// </summary>
        [XmlElement("senha")]
        public string Senha { get; set; }
        /// <summary>
        /// Período de referência
        /// </summary>
        [XmlElement("periodo")]
        public string Periodo { get; set; }
        /// <summary>
        /// Indica a página que deseja listar
        /// </summary>
        [XmlElement("pagina")]
        public string Pagina { get; set; }
        /// <summary>
        /// Matrícula do cliente
        /// </summary>
        [XmlElement("matricula")]
        public string Matricula { get; set; }
        /// <summary>
        /// CPF do cliente
        /// </summary>
        [XmlElement("cpf")]
        public string Cpf { get; set; }
        /// <summary>
        /// folha is a string here but long in VinculoConsigFacil, so the same code is parsed two
        /// ways.
        /// </summary>
        [XmlElement("folha")]
        public string Folha { get; set; }
        /// <summary>
        /// Código da verba utilizada na consignação. Caso a consignante não utilize verbas, utilizar zero ("0")
        /// </summary>
        [XmlElement("verba")]
        public string Verba { get; set; }

        /// <summary>
        /// Carta de Autorização
        /// </summary>
        [XmlElement("carta_autorizacao")]
        public string CartaAutorizacao { get; set; }

        /// <summary>
        /// Nome do Cliente
        /// </summary>
        [XmlElement("nome")]
        public string Nome { get; set; }

        /// <summary>
        /// Margem Disponível na Data da Consulta
        /// </summary>
        [XmlElement("margem_atual")]
        public decimal MargemAtual { get; set; }
        /// <summary>
        /// Valor Bruto do Benefício ou Salário
        /// </summary>
        [XmlElement("valor")]
        public decimal Valor { get; set; }
        [XmlElement("cargo")]
        public string Cargo { get; set; }
        /// <summary>
        /// Indica se está empregado há mais de 3 anos no órgão (S ou N)
        /// </summary>
        [XmlElement("estavel")]
        public string Estavel { get; set; }

        [XmlElement("nascimento")]
        public string Nascimento { get; set; }

        /// <summary>
        /// Reserva criada na ConsigFácil
        /// </summary>
        [XmlElement("reserva")]
        public long Reserva { get; set; }

        /// <summary>
        /// ADE Averbada
        /// </summary>
        [XmlElement("contrato")]
        public long Contrato { get; set; }

        /// <summary>
        /// Null when there is no erro element, so it can serve as the error check after
        /// deserializing.
        /// </summary>
        [XmlElement("erro")]
        public ErrorTransacaoConsigFacil Erro { get; set; }

        /// <summary>
        /// XmlElement on a List reads repeated consignacao elements with no wrapper; it is null
        /// when none come, not empty.
        /// </summary>
        [XmlElement("consignacao")]
        public List<ConsignacaoConsigFacil> Consignacao { get; set; }

        [XmlElement("parcelas")]
        public int Parcelas { get; set; }

        [XmlElement("carencia")]
        public int Carencia { get; set; }

        [XmlElement("valor_parcela")]
        public decimal ValorParcela { get; set; }

        [XmlElement("valor_liberado")]
        public decimal ValorLiberado { get; set; }

        [XmlElement("valor_quitacao")]
        public decimal ValorQuitacao { get; set; }

        /// <summary>
        /// A missing ok element reads as false, the same as an explicit false.
        /// </summary>
        [XmlElement("ok")]
        public bool Ok { get; set; }

        /// <summary>
        /// Responsável por receber as informações de margem para o cliente
        /// </summary>
        [XmlElement("vinculo")]
        public List<VinculoConsigFacil> Vinculo { get; set; }

        /// <summary>
        /// Código da Instituição
        /// </summary>
        [XmlElement("codigo_instituicao")]
        public string CodigoInstituicao { get; set; }
    }

}
