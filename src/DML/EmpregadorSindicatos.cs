/*
 * A named list of EmpregadorSindicato. The second constructor copies the items of an existing
 * list.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class EmpregadorSindicatos : System.Collections.Generic.List<EmpregadorSindicato>
    {
        public EmpregadorSindicatos() { }
        public EmpregadorSindicatos(System.Collections.Generic.List<EmpregadorSindicato> pList) : base(pList) { }
    }
}
