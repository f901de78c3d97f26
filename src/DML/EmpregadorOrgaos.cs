/*
 * A named list of EmpregadorOrgao. The second constructor copies the items of an existing list.
 */
using System;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class EmpregadorOrgaos : System.Collections.Generic.List<EmpregadorOrgao>
    {
        public EmpregadorOrgaos() { }
        public EmpregadorOrgaos(System.Collections.Generic.List<EmpregadorOrgao> pList) : base(pList) { }
    }
}
