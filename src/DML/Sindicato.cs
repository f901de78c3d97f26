/*
 * Models a union as a kind of Origem, reusing the inherited Descricao as its name, plus a
 * collection type that hands its members out as plain Origem items. Address, phones and
 * registration data are created on first read, so reading them never yields null, while the email
 * list has no such default.
 */
using TELVOVIO.BPOAcesso.DML;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Sindicato : Origem
    {
        private string _cnpj;
        private Endereco _enderecoComercial;
        private Telefone _telefoneComercial;
        private Telefone _telefoneCelular;
        private List<string> _email;
        private bool _ativo;
        private BaseCadastro _dadosCadastro;

        /// <summary>
        /// Alias for the inherited Descricao; setting either one changes both.
        /// </summary>
        public string NomeSindicato { get => Descricao; set => Descricao = value; }
        public string CNPJ { get => _cnpj; set => _cnpj = value; }
        /// <summary>
        /// Setting null does not stick: the next read puts a new empty Endereco in its place; both
        /// Telefone properties and DadosCadastro behave the same way.
        /// </summary>
        public Endereco EnderecoComercial { get => _enderecoComercial ?? (_enderecoComercial = new Endereco()); set => _enderecoComercial = value; }
        public Telefone TelefoneComercial { get => _telefoneComercial ?? (_telefoneComercial = new Telefone()); set => _telefoneComercial = value; }
        public Telefone TelefoneCelular { get => _telefoneCelular ?? (_telefoneCelular = new Telefone()); set => _telefoneCelular = value; }
        /// <summary>
        /// Not created on demand, so it is null until a list is assigned.
        /// </summary>
        public List<string> Email { get => _email; set => _email = value; }
        public bool Ativo { get => _ativo; set => _ativo = value; }
        public BaseCadastro DadosCadastro { get => _dadosCadastro ?? (_dadosCadastro = new BaseCadastro()); set => _dadosCadastro = value; }
    }

    [Serializable]
    public class Sindicatos : List<Sindicato>
    {
        public Sindicatos() { }
        /// <summary>
        /// Copies the items of pList into this list; a null pList throws ArgumentNullException.
        /// </summary>
        public Sindicatos(List<Sindicato> pList) : base(pList) { }

        /// <summary>
        /// Returns a new List&lt;Origem&gt; with the same Sindicato objects in the same order; an
        /// empty collection gives an empty list, and changing the returned list leaves this one
        /// untouched.
        /// </summary>
        public List<Origem> SindicatosToOrigens()
        {
            var origens = new List<Origem>();
            origens.AddRange(this.ToList().Cast<Origem>());
            return origens;
        }
    }
}
