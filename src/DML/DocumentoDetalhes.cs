/*
 * A named list of DocumentoDetalhe. The second constructor copies the given list's items into a
 * new list.
 */
using System;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class DocumentoDetalhes : System.Collections.Generic.List<DocumentoDetalhe>
    {
        public DocumentoDetalhes() { }
        public DocumentoDetalhes(System.Collections.Generic.List<DocumentoDetalhe> pList) : base(pList) { }
    }
}
