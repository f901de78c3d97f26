/*
 * A named list of Matriz. The second constructor copies the items of an existing list.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Matrizes : System.Collections.Generic.List<Matriz>
    {
        public Matrizes() { }
        public Matrizes(System.Collections.Generic.List<Matriz> pList) : base(pList) { }
    }
}
