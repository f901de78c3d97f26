using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// An operator of a manager's portfolio (a store belongs to one operator). Its object-typed
    /// properties never return null.
    /// </summary>
    [Serializable]
    public class Operador
    {
        #region Membros de Interface

        private Gerente _gerente;

        private Endereco _enderecoComercial;

        private Telefone _telefoneComercial;

        private Telefone _telefoneCelular;

        private List<string> _email;

        private BaseCadastro _dadosCadastro;

        #endregion

        #region Propriedades

        /// <summary>
        /// Operator code, zero-padded to 6 characters when read from the database.
        /// </summary>
        public string Codigo { get; set; }

        public string NomeOperador { get; set; }

        public string CPF { get; set; }

        public string NumeroCertificacao { get; set; }

        /// <summary>
        /// Code of the operator at the bank (external code).
        /// </summary>
        public string CodigoBanco { get; set; }

        public bool Ativo { get; set; }

        /// <summary>
        /// Manager the operator belongs to; only its Codigo is filled by the data layer.
        /// </summary>
        public Gerente GerenteOperador
        {
            // Created on first read when missing, so reads never return null.
            get { if (this._gerente == null) this._gerente = new Gerente(); return this._gerente; }
            set { this._gerente = value; }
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

        /// <summary>
        /// E-mail addresses; stored as one text joined by ";". Never null on read.
        /// </summary>
        public List<string> Email
        {
            get { if (this._email == null) this._email = new List<string>(); return this._email; }
            set { this._email = value; }
        }

        public BaseCadastro DadosCadastro
        {
            get { if (this._dadosCadastro == null) this._dadosCadastro = new BaseCadastro(); return this._dadosCadastro; }
            set { this._dadosCadastro = value; }
        }

        #endregion
    }

    /// <summary>
    /// Plain list of operators.
    /// </summary>
    [Serializable]
    public class Operadores : List<Operador>
    {
        public Operadores() { }
        public Operadores(List<Operador> pList) : base(pList) { }
    }
}
