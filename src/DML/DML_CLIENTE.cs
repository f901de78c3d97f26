/*
 * Models a client record. Cliente holds identifiers, two personal references and three nested
 * parts, DadosPessoais, DadosBancarios and Conjuge, each created on first read of its property.
 * DadosPessoais in turn creates RG, Empresa, Enderecos, Telefones and BaseCadastro the same way,
 * so a new Cliente can be filled through property chains without building any part first. Clientes
 * and ClientesAtualizacao are list wrappers built empty or from an existing list.
 * ClienteAtualizacao holds codes, user and date fields for a client update.
 */
using static TELVOVIO.BPOPadrao.DML.Tipos;
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable()]
    public class Cliente
    {
        /// <summary>
        /// Backing fields. Under [Serializable] runtime serialization these fields are what gets
        /// stored, so a part that was never read or assigned is stored as null and is only rebuilt
        /// empty by the next property read.
        /// </summary>
        private int _codigo;
        private int _codigoProponente;
        private DadosPessoais _dadosCliente;
        private string _nomeRef1;
        private string _dddRef1;
        private string _foneRef1;
        private string _nomeRef2;
        private string _dddRef2;
        private string _foneRef2;
        private DadosBancarios _referenciaBancaria;
        private Conjuge _dadosConjuge;

        public int CodigoCliente
        {
            get { return _codigo; }
            set { _codigo = value; }
        }

        public string IDExterno { get; set; }

        public string ChaveExterna { get; set; }

        public int CodigoHistoricoCliente { get; set; }

        public int CodigoProponente
        {
            get { return _codigoProponente; }
            set { _codigoProponente = value; }
        }

        /// <summary>
        /// Created empty on first read, and again on the next read if null was assigned, so this
        /// getter never returns null. Serializers that read public properties, such as
        /// XmlSerializer or Newtonsoft.Json, call it too, so they write an empty DadosPessoais
        /// instead of null and leave it attached to the object.
        /// </summary>
        public DadosPessoais DadosCliente
        {
            get
            {
                if (_dadosCliente == null)
                {
                    _dadosCliente = new DadosPessoais();
                }

                return _dadosCliente;
            }
            set
            {
                _dadosCliente = value;
            }
        }

        /// <summary>
        /// Each of the two references is held as three loose strings (name, DDD and phone), with no
        /// grouping type and no format check.
        /// </summary>
        public string NomeRef1
        {
            get { return _nomeRef1; }
            set { _nomeRef1 = value; }
        }

        public string DDDRef1
        {
            get { return _dddRef1; }
            set { _dddRef1 = value; }
        }

        public string FoneRef1
        {
            get { return _foneRef1; }
            set { _foneRef1 = value; }
        }

        public string NomeRef2
        {
            get { return _nomeRef2; }
            set { _nomeRef2 = value; }
        }

        public string DDDRef2
        {
            get { return _dddRef2; }
            set { _dddRef2 = value; }
        }

        public string FoneRef2
        {
            get { return _foneRef2; }
            set { _foneRef2 = value; }
        }

        /// <summary>
        /// Same create-on-read pattern as DadosCliente. This uses the nested DadosBancarios with
        /// its TipoConta, not the Conta class with TipoContaBancaria, and no code here converts
        /// between the two.
        /// </summary>
        public DadosBancarios ReferenciaBancaria
        {
            get
            {
                if (_referenciaBancaria == null)
                {
                    _referenciaBancaria = new DadosBancarios();
                }
                return _referenciaBancaria;
            }
            set
            {
                _referenciaBancaria = value;
            }
        }

        /// <summary>
        /// Also created empty on first read, even for a client without spouse data. Whether spouse
        /// data exists must therefore be judged from its contents, such as CPFConjuge, not from a
        /// null check.
        /// </summary>
        public Conjuge DadosConjuge
        {
            get
            {
                if (_dadosConjuge == null)
                {
                    _dadosConjuge = new Conjuge();
                }

                return _dadosConjuge;
            }
            set
            {
                _dadosConjuge = value;
            }
        }

        /// <summary>
        /// Nested in Cliente, so outside code names it Cliente.RG; an unset DataEmissao holds
        /// DateTime.MinValue.
        /// </summary>
        [Serializable()]
        public class RG
        {
            private string _numero;
            private DateTime _dataEmissao;
            private string _locEmissao;
            private string _ufEmissao;

            public string Numero
            {
                get { return _numero; }
                set { _numero = value; }
            }

            public DateTime DataEmissao
            {
                get { return _dataEmissao; }
                set { _dataEmissao = value; }
            }

            public string LocalEmissao
            {
                get { return _locEmissao; }
                set { _locEmissao = value; }
            }

            public string UFEmissao
            {
                get { return _ufEmissao; }
                set { _ufEmissao = value; }
            }
        }

        /// <summary>
        /// Employment and income data. Renda and OutrasRendas are separate doubles, and no total is
        /// computed here. NaturezaOcupacao defaults to the enum's zero value when never set.
        /// </summary>
        [Serializable()]
        public class Empresa
        {
            private string _cnpj;
            private string _nomeEmpresa;
            private DateTime _dataAdmissao;
            private int _codigoProfissao;
            private string _descricaoProfissao;
            private string _cargo;
            private double _renda;
            private double _outrasRendas;
            private string _numeroBeneficio;
            private TiposCartao.NaturezaOcupacao _naturezaOcupacao;

            public string CNPJ
            {
                get { return _cnpj; }
                set { _cnpj = value; }
            }

            public string NomeEmpresa
            {
                get { return _nomeEmpresa; }
                set { _nomeEmpresa = value; }
            }

            public DateTime DataAdmissao
            {
                get { return _dataAdmissao; }
                set { _dataAdmissao = value; }
            }

            public int CodigoProfissao
            {
                get { return _codigoProfissao; }
                set { _codigoProfissao = value; }
            }

            public string DescricaoProfissao
            {
                get { return _descricaoProfissao; }
                set { _descricaoProfissao = value; }
            }

            public string Cargo
            {
                get { return _cargo; }
                set { _cargo = value; }
            }

            public double Renda
            {
                get { return _renda; }
                set { _renda = value; }
            }

            public double OutrasRendas
            {
                get { return _outrasRendas; }
                set { _outrasRendas = value; }
            }

            public string NumeroBeneficio
            {
                get { return _numeroBeneficio; }
                set { _numeroBeneficio = value; }
            }

            public string IdentificadorMargem { get; set; }

            /// <summary>
            /// Free text; no month/year format is enforced by this class.
            /// </summary>
            public string MesAno_ContraCheque { get; set; }

            public TiposCartao.NaturezaOcupacao NaturezaOcupacao
            {
                get { return _naturezaOcupacao; }
                set { _naturezaOcupacao = value; }
            }
        }

        /// <summary>
        /// DVConta is stored apart from Conta, so a full account number for display or comparison
        /// has to be joined from both.
        /// </summary>
        [Serializable()]
        public class DadosBancarios
        {
            private TipoConta _tipoConta;
            private string _numeroBanco;
            private string _agencia;
            private string _conta;
            private string _dvConta;

            public TipoConta TipoConta
            {
                get { return _tipoConta; }
                set { _tipoConta = value; }
            }

            public string NumeroBanco
            {
                get { return _numeroBanco; }
                set { _numeroBanco = value; }
            }

            public string Agencia
            {
                get { return _agencia; }
                set { _agencia = value; }
            }

            public string Conta
            {
                get { return _conta; }
                set { _conta = value; }
            }

            public string DVConta
            {
                get { return _dvConta; }
                set { _dvConta = value; }
            }
        }

        /// <summary>
        /// An unset DataNascimentoConjuge holds DateTime.MinValue and an unset RendaConjuge is 0,
        /// so a zero income cannot be told apart from one never filled.
        /// </summary>
        [Serializable()]
        public class Conjuge
        {
            private string _nomeConjuge;
            private string _cpfConjuge;
            private DateTime _dataNascimentoConjuge;
            private string _rgConjuge;
            private double _rendaConjuge;

            public string NomeConjuge
            {
                get { return _nomeConjuge; }
                set { _nomeConjuge = value; }
            }

            public string CPFConjuge
            {
                get { return _cpfConjuge; }
                set { _cpfConjuge = value; }
            }

            public DateTime DataNascimentoConjuge
            {
                get { return _dataNascimentoConjuge; }
                set { _dataNascimentoConjuge = value; }
            }

            public string RGConjuge
            {
                get { return _rgConjuge; }
                set { _rgConjuge = value; }
            }

            public double RendaConjuge
            {
                get { return _rendaConjuge; }
                set { _rendaConjuge = value; }
            }
        }

        /// <summary>
        /// Personal data whose parts are created on read. For example,
        /// cliente.DadosCliente.DadosEmpresa.Renda = 1500 on a brand-new Cliente first creates a
        /// DadosPessoais, then an Empresa, then sets Renda on it.
        /// </summary>
        [Serializable()]
        public class DadosPessoais
        {
            private string _nomeCliente;
            private TipoPessoa _tipoPesso;
            private string _cpf;
            private DateTime _dataNascimento;
            private RG _rg;
            private string _cidadeNatal;
            private string _ufNatal;
            private Sexo _sexo;
            private EstadoCivil _estadoCivil;
            private TipoResidencia _tipoResidencia;
            private string _tempoResidencia;
            private string _nomePai;
            private string _nomeMae;
            private Empresa _empresa;
            private Enderecos _enderecos;
            private Telefones _telefones;
            private BaseCadastro _dadosCadastro;
            private string _email;
            /// <summary>
            /// Plain auto-properties, stored apart from the client's own NomeCliente and CPF.
            /// </summary>
            public string NomeRepresentanteLegal { get; set; }
            public string CpfRepresentanteLegal { get; set; }

            public string NomeCliente
            {
                get { return _nomeCliente; }
                set { _nomeCliente = value; }
            }

            /// <summary>
            /// Separate from NomeCliente and not derived from it; stays null unless set.
            /// </summary>
            public string NomeClienteCartao { get; set; }

            public TipoPessoa TipoPessoa
            {
                get { return _tipoPesso; }
                set { _tipoPesso = value; }
            }

            public string CPF
            {
                get { return _cpf; }
                set { _cpf = value; }
            }

            /// <summary>
            /// An unset DataNascimento holds DateTime.MinValue, so any age worked out from it must
            /// check for that value first.
            /// </summary>
            public DateTime DataNascimento
            {
                get { return _dataNascimento; }
                set { _dataNascimento = value; }
            }

            /// <summary>
            /// Created empty on first read, so Registro.Numero can be assigned without constructing
            /// an RG.
            /// </summary>
            public RG Registro
            {
                get
                {
                    if (_rg == null)
                    {
                        _rg = new RG();
                    }

                    return _rg;
                }
                set { _rg = value; }
            }

            public string CidadeNatal
            {
                get { return _cidadeNatal; }
                set { _cidadeNatal = value; }
            }

            public string UFNatal
            {
                get { return _ufNatal; }
                set { _ufNatal = value; }
            }

            public Sexo Sexo
            {
                get { return _sexo; }
                set { _sexo = value; }
            }

            public EstadoCivil EstadoCivil
            {
                get { return _estadoCivil; }
                set { _estadoCivil = value; }
            }

            public TipoResidencia TipoResidencia
            {
                get { return _tipoResidencia; }
                set { _tipoResidencia = value; }
            }

            /// <summary>
            /// Kept as text, so no unit or numeric range is enforced.
            /// </summary>
            public string TempoResidencia
            {
                get { return _tempoResidencia; }
                set { _tempoResidencia = value; }
            }

            public string NomePai
            {
                get { return _nomePai; }
                set { _nomePai = value; }
            }

            public string NomeMae
            {
                get { return _nomeMae; }
                set { _nomeMae = value; }
            }

            public Empresa DadosEmpresa
            {
                get
                {
                    if (_empresa == null)
                    {
                        _empresa = new Empresa();
                    }

                    return _empresa;
                }
                set { _empresa = value; }
            }

            /// <summary>
            /// Enderecos, Telefones and BaseCadastro are built through their parameterless
            /// constructors in these getters, so those constructors must remain available.
            /// </summary>
            public Enderecos Enderecos
            {
                get
                {
                    if (_enderecos == null)
                    {
                        _enderecos = new Enderecos();
                    }

                    return _enderecos;
                }
                set { _enderecos = value; }
            }

            public Telefones Telefones
            {
                get
                {
                    if (_telefones == null)
                    {
                        _telefones = new Telefones();
                    }

                    return _telefones;
                }
                set { _telefones = value; }
            }

            public BaseCadastro DadosCadastro
            {
                get
                {
                    if (_dadosCadastro == null)
                    {
                        _dadosCadastro = new BaseCadastro();
                    }

                    return _dadosCadastro;
                }
                set { _dadosCadastro = value; }
            }

            public string Email
            {
                get { return _email; }
                set { _email = value; }
            }

            public string RamoAtividade { get; set; }

            /// <summary>
            /// Defaults to the enum's zero value when never set, as PossuiCNH below defaults to
            /// false.
            /// </summary>
            public TipoInstalacao TipoInstalacao { get; set; }

            public bool PossuiCNH { get; set; }
        }
    }

    [Serializable()]
    public class Clientes : List<Cliente>
    {
        public Clientes() { }
        /// <summary>
        /// Copies the items of pList; a null pList throws ArgumentNullException.
        /// </summary>
        public Clientes(List<Cliente> pList) : base(pList) { }
    }

    /// <summary>
    /// Holds CodigoCliente together with CodigoClienteNovo and CodigoHistoricoCliente, plus CPF,
    /// name, and creation and alteration users and dates. StatusCadastro and StatusCadastroString
    /// are set independently; nothing here derives the text from the enum.
    /// </summary>
    [Serializable()]
    public class ClienteAtualizacao
    {
        public int ID { get; set; }

        public int CodigoCliente { get; set; }

        public int CodigoHistoricoCliente { get; set; }

        public int CodigoClienteNovo { get; set; }

        public string CPF { get; set; }

        public string NomeCliente { get; set; }

        public DateTime DataCadastro { get; set; }

        public DateTime DataAlteracao { get; set; }

        public string UsuarioCadastro { get; set; }

        public string UsuarioAlteracao { get; set; }

        public TiposCartao.TipoSituacaoProposta StatusCadastro { get; set; }

        public string StatusCadastroString { get; set; }
    }

    [Serializable()]
    public class ClientesAtualizacao : List<ClienteAtualizacao>
    {
        public ClientesAtualizacao() { }
        public ClientesAtualizacao(List<ClienteAtualizacao> pList) : base(pList) { }
    }
}
