/*
 * A named list of Gerente that can also return its contents as a List of Origem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELVOVIO.BPOAcesso.DML;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Gerentes : System.Collections.Generic.List<Gerente>
    {
        public Gerentes() { }
        public Gerentes(System.Collections.Generic.List<Gerente> pList) : base(pList) { }

        /// <summary>
        ///   Conversor para origens
        /// </summary>
        /// <returns>List de origens </returns>
        public List<Origem> GerentesToOrigens()
        {
            List<Origem> origens = new List<Origem>();
            // Copies the references into a new list, upcast to Origem; an empty collection gives
            // an empty list.
            origens.AddRange(this.ToList().Cast<Origem>());
            return origens;
        }
    }
}
