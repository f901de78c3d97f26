/*
 * A named list of EmpregadorPromotora. The second constructor copies the items of an existing
 * list.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class EmpregadorPromotoras : System.Collections.Generic.List<EmpregadorPromotora>
    {
        public EmpregadorPromotoras() { }
        public EmpregadorPromotoras(System.Collections.Generic.List<EmpregadorPromotora> pList) : base(pList) { }
    }
}
