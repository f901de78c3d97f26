/*
 * Describes a required document by id, name, creating user code and date, with a DocumentoDetalhes
 * value. DocumentosObrigatorios lists these documents and can be built empty or from an existing
 * list.
 */
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable()]
    public class DocumentoObrigatorio
    {
        public int ID { get; set; }

        public string Nome { get; set; }

        public DateTime DataCadastro { get; set; }

        public int CodigoUsuarioCadastro { get; set; }

        /// <summary>
        /// Not created by the class; null until assigned.
        /// </summary>
        public DocumentoDetalhes Detalhes { get; set; }
    }

    [Serializable()]
    public class DocumentosObrigatorios : List<DocumentoObrigatorio>
    {
        public DocumentosObrigatorios() { }
        public DocumentosObrigatorios(List<DocumentoObrigatorio> pList) : base(pList) { }
    }

}
