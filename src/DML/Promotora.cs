/*
 * Promotora extends Origem with identity, contact, bank account, registration and control data.
 * Promotoras is a Serializable list of them that can be turned into a list of Origem. The Matriz,
 * address, phone, account and registration properties are created on first read, so their getters
 * never return null, even after null is assigned. Email is not handled this way and stays null
 * until a list is assigned. NomePromotora and CodigoEDescricao work on top of the inherited Codigo
 * and Descricao.
 */
using TELVOVIO.BPOAcesso.DML;
using TELVOVIO.BPOPadrao.DML;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Promotora : Origem
    {

        #region [ Variaveis de Instancia ]

        private Matriz _matriz;
        private string _cnpj;
        private string _nomeFantasia;
        private Endereco _enderecoComercial;
        private Telefone _telefoneComercial;
        private Telefone _telefoneCelular;
        private Conta _conta;
        private List<String> _email;
        private Boolean _ativo;
        private Boolean _acessoSomenteConsultas;
        private Boolean _possuiConsultaInadimplencia;
        private bool _controlaDUT;
        private bool _controlaB1B2B3;
        private int _diasDUT;
        private BaseCadastro _dadosCadastro;

        #endregion

        #region [ Propriedades ]

        public Matriz MatrizPromotora
        {
            get
            {
                // Create-on-read: the first read stores a new Matriz, so reading has a side
                // effect. Assigning null only causes a fresh empty Matriz to appear on the next
                // read.
                if (_matriz == null)
                {
                    _matriz = new Matriz();
                }

                return _matriz;
            }
            set { _matriz = value; }
        }


        public string NomePromotora
        {
            get
            {
                // NomePromotora is an alias of the inherited Descricao, so writing either one
                // changes the value read through the other.
                return Descricao; ;
            }
            set { Descricao = value; }
        }

        /// <summary>
        /// Prefers NomeFantasia when it has text and otherwise falls back to NomePromotora. For
        /// example, Codigo 10, an empty NomeFantasia and Descricao "ABC" give "10 - ABC". Because
        /// this overrides Origem's member, code holding the object as Origem also gets this text.
        /// </summary>
        public override string CodigoEDescricao
        {
            get
            {
                if (!string.IsNullOrEmpty(_nomeFantasia))
                {
                    return Codigo + " - " + _nomeFantasia;
                }
                else
                {
                    return Codigo + " - " + NomePromotora;
                }
            }
        }

        public string CNPJ
        {
            get { return _cnpj; }
            set { _cnpj = value; }
        }

        public string NomeFantasia
        {
            get { return _nomeFantasia; }
            set { _nomeFantasia = value; }
        }

        public Endereco EnderecoComercial
        {
            get
            {
                if (_enderecoComercial == null)
                {
                    _enderecoComercial = new Endereco();
                }

                return _enderecoComercial;
            }
            set { _enderecoComercial = value; }
        }

        /// <summary>
        /// Uses the same create-on-read pattern as MatrizPromotora. TelefoneComercial and
        /// TelefoneCelular each keep their own instance.
        /// </summary>
        public Telefone TelefoneComercial
        {
            get
            {
                if (_telefoneComercial == null)
                {
                    _telefoneComercial = new Telefone();
                }

                return _telefoneComercial;
            }
            set { _telefoneComercial = value; }
        }

        public Telefone TelefoneCelular
        {
            get
            {
                if (_telefoneCelular == null)
                {
                    _telefoneCelular = new Telefone();
                }

                return _telefoneCelular;
            }
            set { _telefoneCelular = value; }
        }

        public Conta Conta
        {
            get
            {
                if (_conta == null)
                {
                    _conta = new Conta();
                }

                return _conta;
            }
            set { _conta = value; }
        }

        /// <summary>
        /// Unlike the other reference properties, Email is not created on read and is null until a
        /// list is assigned.
        /// </summary>
        public List<string> Email
        {
            get { return _email; }
            set { _email = value; }
        }

        public bool Ativo
        {
            get { return _ativo; }
            set { _ativo = value; }
        }

        public bool AcessoSomenteConsultas
        {
            get { return _acessoSomenteConsultas;}
            set { _acessoSomenteConsultas = value; }
        }

        public bool PossuiConsultaInadimplencia
        {
            get { return _possuiConsultaInadimplencia; }
            set { _possuiConsultaInadimplencia = value; }
        }

        public bool ControlaDUT
        {
            get { return _controlaDUT; }
            set { _controlaDUT = value; }
        }

        public bool ControlaB1B2B3
        {
            get { return _controlaB1B2B3; }
            set { _controlaB1B2B3 = value; }
        }

        /// <summary>
        /// DiasDUT keeps its value whether or not ControlaDUT is set, because nothing here links
        /// the two.
        /// </summary>
        public int DiasDUT
        {
            get { return _diasDUT; }
            set { _diasDUT = value; }
        }
        
        public double ValorMeta { get; set; }
        public int CodigoPlano { get; set; }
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
        public string CodigoBanco { get; set; }
        public string GerenteResponsavel { get; set; }
        #endregion

    }

    [Serializable]
    public class Promotoras : List<Promotora>
    {
        public Promotoras() { }
        public Promotoras(List<Promotora> pList) : base(pList) { }

        /// <summary>
        /// Returns a new list that is empty when this one is empty.
        /// </summary>
        public List<Origem> PromotorasToOrigens()
        {
            var retorno = new List<Origem>();
            // ToList makes an intermediate copy, and Cast only changes the static type, so the
            // result holds the same Promotora objects. Adding to or removing from the result
            // leaves this list untouched, but edits to the items show in both lists.
            retorno.AddRange(this.ToList<Promotora>().Cast<Origem>());

            return retorno;
        }
    }
}
