/*
 * One restrictive-list entry for a CPF and a serializable list of such entries. The DAL fills
 * these from table rows and reads them back for inclusion and alteration, with the enums converted
 * through TiposCartao.
 */
using TELVOVIO.BPOCartao.DML;
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable()]
    public class Restritiva
    {
        public string Cpf { get; set; }

        /// <summary>
        /// Not read from rows nor sent on writes, so it stays at 0 unless set elsewhere.
        /// </summary>
        public int NumeroSequencial { get; set; }

        public TiposCartao.TipoSituacao Status { get; set; }

        public DateTime DataCadastro { get; set; }

        /// <summary>
        /// Usuario que cadastrou o CPF
        /// </summary>
        public string UsuarioCadastro { get; set; }

        public string Motivo { get; set; }

        public TiposCartao.TiposComando TipoComando { get; set; }
    }

    /// <summary>
    /// A named List of Restritiva returned by ObterListaRestritiva.
    /// </summary>
    [Serializable()]
    public class ListaRestritiva : List<Restritiva>
    {
        public ListaRestritiva() : base() { }
        /// <summary>
        /// Copies the elements of pList into a new list, so later changes to pList do not affect
        /// it.
        /// </summary>
        public ListaRestritiva(List<Restritiva> pList) : base(pList) { }
    }
}
