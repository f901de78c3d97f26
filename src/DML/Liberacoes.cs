/*
 * A named list of Liberacao. The second constructor copies the items of an existing list.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Liberacoes : System.Collections.Generic.List<Liberacao>
    {
        public Liberacoes() { }

        public Liberacoes(List<Liberacao> pList) : base(pList) { }
    }
}
