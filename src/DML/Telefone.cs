using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Marked serializable so phone records can travel with the customer objects that hold them;
    /// every field type must stay serializable too.
    /// </summary>
    [Serializable]
    public class Telefone
    {
        /// <summary>
        /// Enum types come from the shared BPOPadrao layer, so the card module and the standard
        /// module agree on the same phone and carrier values.
        /// </summary>
        TELVOVIO.BPOPadrao.DML.Tipos.TipoTelefone _tipoTelefone;
        String _ddd;
        String _numeroTelefone;
        TELVOVIO.BPOPadrao.DML.Tipos.TipoOperadora _operadora;

        /// <summary>
        /// TipoTelefone do telefone. Exemplo: Celular; Comercial...
        /// </summary>
        public TELVOVIO.BPOPadrao.DML.Tipos.TipoTelefone TipoTelefone { get => _tipoTelefone; set => _tipoTelefone = value; }

        /// <summary>
        /// Atributo DDD do telefone
        /// </summary>
        public String DDD { get => _ddd; set => _ddd = value; }

        /// <summary>
        /// Atributo NumeroTelefone do telefone
        /// </summary>
        public String NumeroTelefone { get => _numeroTelefone; set => _numeroTelefone = value; }

        /// <summary>
        /// Atributo Operadora do telefone. Exemplo: Nextel; Tim; Vivo...
        /// </summary>
        public TELVOVIO.BPOPadrao.DML.Tipos.TipoOperadora Operadora { get => _operadora; set => _operadora = value; }

    }

    /// <summary>
    /// The collection needs its own Serializable mark because the attribute on Telefone is not
    /// inherited by a List of it.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Classe que representa uma coleção de DML.Telefone
    /// </summary>
    public class Telefones : List<Telefone>
    {

        /// <summary>
        /// Construtor sem parâmetros de Telefones
        /// </summary>
        public Telefones()
        {
        }

        /// <summary>
        /// Construtor que cria uma coleção de <see cref="Telefone"/> a partir de uma lista genérica
        /// </summary>
        /// <param name="pList"></param>
        public Telefones(List<Telefone> pList) : base(pList)
        {
        }
    }
}
