/*
 * A named list of Esteira. The second constructor copies the items of an existing list.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Esteiras : System.Collections.Generic.List<Esteira>
    {
        public Esteiras() { }
        public Esteiras(System.Collections.Generic.List<Esteira> pList) : base(pList) { }
    }
}
