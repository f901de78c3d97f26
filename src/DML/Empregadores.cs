/*
 * A named list of Empregador that can also hand back its contents as a List of Origem for code
 * that works on the base type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELVOVIO.BPOAcesso.DML;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Empregadores : System.Collections.Generic.List<Empregador>
    {
        public Empregadores() { }
        public Empregadores(System.Collections.Generic.List<Empregador> pList) : base(pList) { }

        /// <summary>
        /// Converte List de Empregadores para List de Origens
        /// </summary>
        /// <returns>List de Origens</returns>
        public List<Origem> EmpregadoresToOrigens()
        {
            List<Origem> origens = new List<Origem>();
            // ToList copies the collection and Cast only upcasts, so the new list holds the same
            // Empregador objects; an empty collection yields an empty list.
            origens.AddRange(this.ToList().Cast<Origem>());
            return origens;
        }
    }
}
