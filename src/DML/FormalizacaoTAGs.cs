/*
 * A named list of FormalizacaoTAG. The second constructor copies the items of an existing list.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class FormalizacaoTAGs : List<FormalizacaoTAG>
    {
        public FormalizacaoTAGs() { }

        public FormalizacaoTAGs(List<FormalizacaoTAG> pList) : base(pList) { }
    }
}
