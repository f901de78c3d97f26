/*
 * Models a manager as an Origem, keeping the name in the inherited Descricao. It adds a promotora,
 * CPF, certification number, address, phones, email, an active flag and registration data.
 * Object-valued properties create an empty instance on first read when their field is null.
 * Callers can therefore write nested values, such as TelefoneCelular members, without first
 * assigning the parent object.
 */
using System;
using TELVOVIO.BPOAcesso.DML;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Gerente : Origem
    {
        #region Membros de Interface

        private Promotora _promotora;

        private Endereco _enderecoComercial;

        private Telefone _telefoneComercial;

        private Telefone _telefoneCelular;

        private string _email;

        private bool _ativo;

        private BaseCadastro _dadosCadastro;

        #endregion

        #region Propriedades

        public Promotora PromotoraGerente
        {
            // Creates a new Promotora when the field is null, so a read does not return null.
            // Assigning null only causes a fresh empty instance on the next read.
            get { if (this._promotora == null) this._promotora = new Promotora(); return this._promotora; }
            set { this._promotora = value; }
        }

        /// <summary>
        /// An alias over the inherited Descricao, so both names share one value.
        /// </summary>
        public string NomeGerente { get { return Descricao; } set { Descricao = value; } }

        private string _cpf;
        public string CPF
        {
            get { return this._cpf; }
            set { this._cpf = value; }
        }

        public string NumeroCertificacao { get; set; }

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

        public BaseCadastro DadosCadastro
        {
            // Uses the same lazy creation as the other object properties, so reading DadosCadastro
            // on a new Gerente yields an empty BaseCadastro.
            get { if (this._dadosCadastro == null) this._dadosCadastro = new BaseCadastro(); return this._dadosCadastro; }
            set { this._dadosCadastro = value; }
        }

        #endregion
    }
}
