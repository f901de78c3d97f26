/*
 * A named list of Formalizacao. The second constructor copies the items of an existing list.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Formalizacoes : List<Formalizacao>
    {
        public Formalizacoes() { }

        public Formalizacoes(List<Formalizacao> pList) : base(pList) { }
    }
}
