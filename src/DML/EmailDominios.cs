/*
 * A named list of EmailDominio. The second constructor copies the items of an existing list.
 */
using System;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class EmailDominios : System.Collections.Generic.List<EmailDominio>
    {
        public EmailDominios() { }
        public EmailDominios(System.Collections.Generic.List<EmailDominio> pList) : base(pList) { }
    }
}
