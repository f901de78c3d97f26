/*
 * Models a headquarters as an Origem, keeping its name in the inherited Descricao. It adds a CNPJ,
 * address, phones, an account, email, an active flag, product-separation and campaign flags, and
 * registration data. As in Gerente and Loja, object-valued properties create an empty instance on
 * first read when their field is null, so a read does not return null.
 */
using System;
using TELVOVIO.BPOAcesso.DML;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Matriz : Origem
    {
        #region Membros de Interface

        private string _cnpj;

        private Endereco _enderecoComercial;

        private Telefone _telefoneComercial;

        private Telefone _telefoneCelular;

        private Conta _conta;

        private string _email;

        private bool _ativo;

        private bool _separaProdutosPorLoja;

        private bool _possuiCampanhas;

        private BaseCadastro _dadosCadastro;

        #endregion

        #region Propriedades

        /// <summary>
        /// An alias over the inherited Descricao; both names share one stored value.
        /// </summary>
        public string NomeMatriz { get { return Descricao; } set { Descricao = value; } }

        public string CNPJ
        {
            get { return this._cnpj; }
            set { this._cnpj = value; }
        }

        public Endereco EnderecoComercial
        {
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

        public Conta Conta
        {
            // Creates an empty Conta on first read when the field is null. Code can then fill
            // account details through matriz.Conta without assigning it first, and assigning null
            // just gives a new empty Conta on the next read.
            get { if (this._conta == null) this._conta = new Conta(); return this._conta; }
            set { this._conta = value; }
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
        /// A plain flag with no logic here; any effect on products per store depends on code that
        /// reads it.
        /// </summary>
        public bool SeparaProdutosPorLoja
        {
            get { return this._separaProdutosPorLoja; }
            set { this._separaProdutosPorLoja = value; }
        }

        public bool PossuiCampanhas
        {
            get { return this._possuiCampanhas; }
            set { this._possuiCampanhas = value; }
        }

        public BaseCadastro DadosCadastro
        {
            get { if (this._dadosCadastro == null) this._dadosCadastro = new BaseCadastro(); return this._dadosCadastro; }
            set { this._dadosCadastro = value; }
        }

        #endregion
    }
}
