/*
 * Data contracts for three card web service calls and one response. A phone and e-mail update is
 * sent nested under AlteraCadastroSDT, and a bank account with a transfer value is sent nested
 * under ContaAdicionaSDT. The margin query response reports its outcome at more than one level,
 * and the account data response carries nearly everything as text. The classes hold no logic and
 * only carry values to and from the serializer. Each member is serialized under its property name
 * exactly as cased.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  #region Cartão - WS AtualizaCadastro

  [DataContract]
  public class ValviVexRequestAtualizaCadastroWS
  {
    /// <summary>
    /// The whole payload nests under this single member, so renaming the property renames the wire
    /// member and changes the shape the service receives.
    /// </summary>
    [DataMember]
    public ValviVexRequestAtualizaCadastroWS_SDT AlteraCadastroSDT { get; set; }
  }

  [DataContract]
  public class ValviVexRequestAtualizaCadastroWS_SDT
  {
    [DataMember]
    public int TelefoneDDD { get; set; }

    /// <summary>
    /// A long, so numbers above int's 2,147,483,647 still fit; ConsultaDadosConta below returns the
    /// same kind of data as strings instead.
    /// </summary>
    [DataMember]
    public long TelefoneNum { get; set; }

    [DataMember]
    public string Email { get; set; }

    [DataMember]
    public string Cpf { get; set; }
  }

  #endregion


  #region Cartão - WS KMargemConsulta

  /* WSString: Objeto que representa o retorno do WS KMargemConsulta */
  [DataContract]
  public class ValviVexResponseKMargemConsulta
  {
    /// <summary>
    /// The outcome is reported twice, in the nested resultado and in these top-level codigo and
    /// mensagem. Each is filled independently, and an int the reply omits stays 0.
    /// </summary>
    [DataMember]
    public ValviVexResponseKMargemConsultaResultado resultado { get; set; }

    [DataMember]
    public ValviVexResponseKMargemConsultaGestora responseGestora { get; set; }

    [DataMember]
    public ValviVexResponseKMargemDadosReservaValor dadosReservaValor { get; set; }

    [DataMember]
    public int codigo { get; set; }

    [DataMember]
    public string mensagem { get; set; }
  }

  [DataContract]
  public class ValviVexResponseKMargemConsultaResultado
  {
    [DataMember]
    public int codigo { get; set; }

    [DataMember]
    public string mensagem { get; set; }
  }

  [DataContract]
  public class ValviVexResponseKMargemConsultaGestora
  {
    [DataMember]
    public double valorMargem { get; set; }

    [DataMember]
    public string cpf { get; set; }

    [DataMember]
    public string matricula { get; set; }

    [DataMember]
    public string servidor { get; set; }

    /// <summary>
    /// A different result type from the top-level one: success is a bool and the return code a
    /// string, so the two levels cannot be compared directly.
    /// </summary>
    [DataMember]
    public ValviVexResponseKMargemConsultaGestoraResultado resultado { get; set; }
  }

  [DataContract]
  public class ValviVexResponseKMargemConsultaGestoraResultado
  {
    [DataMember]
    public bool sucesso { get; set; }

    [DataMember]
    public string codigoRetorno { get; set; }

    [DataMember]
    public string mensagem { get; set; }
  }

  [DataContract]
  public class ValviVexResponseKMargemDadosReservaValor
  {
    /// <summary>
    /// valorMargem appears both here and on the gestora object, and the two are deserialized
    /// separately.
    /// </summary>
    [DataMember]
    public double valorMargem { get; set; }

    [DataMember]
    public double valorReserva { get; set; }

    [DataMember]
    public double somaLancamentosReserva { get; set; }

    [DataMember]
    public double valorDisponivelReserva { get; set; }
  }

  #endregion


  #region Cartão - WS ConsultaDadosConta

  /* WSString: Objeto que representa o retorno do WS ConsultaDadosConta */
  [DataContract]
  public class ValviVexConsultaDadosConta
  {
    [DataMember]
    public string numeroCartao { get; set; }

    [DataMember]
    public string dDDTelefoneCliente { get; set; }

    [DataMember]
    public string telefoneCliente { get; set; }

    [DataMember]
    public string emailCliente { get; set; }

    [DataMember]
    public string codigoFuncionario { get; set; }

    [DataMember]
    public string nome { get; set; }

    [DataMember]
    public string dataNascimento { get; set; }

    [DataMember]
    public string numeroBeneficio { get; set; }

    /// <summary>
    /// The only numeric member of this contract; phone, birth date and benefit number all arrive as
    /// strings with no format enforced by the type.
    /// </summary>
    [DataMember]
    public int codigoConvenio { get; set; }
  }

  #endregion

  
  #region Cartão - WS AdicionaContaWS

  [DataContract]
  public class ValviVexRequestAdicionaContaWS
  {
    [DataMember]
    public ValviVexRequestAdicionaContaWS_SDT ContaAdicionaSDT { get; set; }
  }

  [DataContract]
  public class ValviVexRequestAdicionaContaWS_SDT
  {
    [DataMember]
    public string Banco { get; set; }

    [DataMember]
    public string Agencia { get; set; }

    [DataMember]
    public string Conta { get; set; }

    [DataMember]
    public string DigitoConta { get; set; }

    [DataMember]
    public string CPF { get; set; }

    [DataMember]
    public string Nome { get; set; }

    [DataMember]
    public string NrCartao { get; set; }

    /// <summary>
    /// A double that stays 0 when the caller leaves it unset, and it is then sent as 0.
    /// </summary>
    [DataMember]
    public double ValorTransferencia { get; set; }
  }

  #endregion
}
