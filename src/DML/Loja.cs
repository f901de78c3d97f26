/*
 * Models a store as an Origem, keeping its name in the inherited Descricao. It adds an operator,
 * person type, CNPJ, status text, address, phones, email, beneficiary bank details, registration
 * data and several flags. Object-valued properties create an empty instance on first read when
 * their field is null, so nested values can be set directly. String fields have no default and
 * read as null until assigned.
 */
using System;
using TELVOVIO.BPOAcesso.DML;
using static TELVOVIO.BPOPadrao.DML.Tipos;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Loja : Origem
    {
        #region Membros de Interface

        private Operador _operador;

        private TipoPessoa _tipoPessoa;

        private string _cnpj;

        private Endereco _enderecoComercial;

        private Telefone _telefoneComercial;

        private Telefone _telefoneCelular;

        private string _email;

        private bool _ativo;

        private string _nomeBeneficiario;

        private string _cgcBeneficiario;

        private string _numeroBanco;

        private string _numeroAgencia;

        private string _dvAgencia;

        private string _numeroConta;

        private string _dvConta;

        private BaseCadastro _dadosCadastro;

        private bool _possuiAcessoScore;

        #endregion

        #region Propriedades

        public Operador OperadorLoja
        {
            // Creates a new Operador when the field is null, so a read does not return null.
            // Assigning null resets it to a fresh instance on the next read.
            get { if (this._operador == null) this._operador = new Operador(); return this._operador; }
            set { this._operador = value; }
        }

        /// <summary>
        /// An alias over the inherited Descricao; setting NomeLoja changes what Descricao returns.
        /// </summary>
        public string NomeLoja { get { return Descricao; } set { Descricao = value; } }

        public TipoPessoa TipoPessoa
        {
            get { return this._tipoPessoa; }
            set { this._tipoPessoa = value; }
        }

        public string CNPJ
        {
            get { return this._cnpj; }
            set { this._cnpj = value; }
        }

        public String Porte { get; set; }

        public String SituacaoCadastral { get; set; }

        public string Observacao { get; set; }

        public Endereco EnderecoComercial
        {
            // The same lazy pattern covers EnderecoComercial, both phones and DadosCadastro. For
            // example, loja.EnderecoComercial.CEP can be assigned on a new Loja without creating
            // the address first.
            get { if (this._enderecoComercial == null) this._enderecoComercial = new Endereco(); return this._enderecoComercial; }
            set { this._enderecoComercial = value; }
        }

        public Telefone TelefoneComercial
        {
            get { if (this._telefoneComercial == null) this._telefoneComercial = new Telefone(); return this._telefoneComercial; }
            set { this._telefoneComercial = value; }
        }

        public Telefone TelefoneCelular
        {
            get { if (this._telefoneCelular == null) this._telefoneCelular = new Telefone(); return this._telefoneCelular; }
            set { this._telefoneCelular = value; }
        }

        public string Email
        {
            get { return this._email; }
            set { this._email = value; }
        }

        public bool Ativo
        {
            get { return this._ativo; }
            set { this._ativo = value; }
        }

        /// <summary>
        /// The beneficiary name, CGC and bank, agency and account numbers are stored separately
        /// from their check digits, NumeroDVAgencia and NumeroDVConta, all as unvalidated strings.
        /// </summary>
        public string NomeBeneficiario
        {
            get { return this._nomeBeneficiario; }
            set { this._nomeBeneficiario = value; }
        }

        public string CGCBeneficiario
        {
            get { return this._cgcBeneficiario; }
            set { this._cgcBeneficiario = value; }
        }

        public string NumeroBanco
        {
            get { return this._numeroBanco; }
            set { this._numeroBanco = value; }
        }

        public string NumeroAgencia
        {
            get { return this._numeroAgencia; }
            set { this._numeroAgencia = value; }
        }

        public string NumeroDVAgencia
        {
            get { return this._dvAgencia; }
            set { this._dvAgencia = value; }
        }

        public string NumeroConta
        {
            get { return this._numeroConta; }
            set { this._numeroConta = value; }
        }

        public string NumeroDVConta
        {
            get { return this._dvConta; }
            set { this._dvConta = value; }
        }

        public BaseCadastro DadosCadastro
        {
            get { if (this._dadosCadastro == null) this._dadosCadastro = new BaseCadastro(); return this._dadosCadastro; }
            set { this._dadosCadastro = value; }
        }

        public bool PossuiAcessoScore
        {
            get { return this._possuiAcessoScore; }
            set { this._possuiAcessoScore = value; }
        }

        public int CodigoPlano { get; set; }

        public bool LojaBalcao { get; set; }

        public bool BloqueiaNaoPerturbe { get; set; }

        #endregion
    }
}
