/*
 * A named list of Endereco. The second constructor copies the items of an existing list.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Enderecos : System.Collections.Generic.List<Endereco>
    {
        public Enderecos() { }
        public Enderecos(System.Collections.Generic.List<Endereco> pList) : base(pList) { }
    }
}
