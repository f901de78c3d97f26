using System;
using System.Collections.Generic;
using System.Linq;
using TELVOVIO.BPOAcesso.DML;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Serializable list of stores, with a conversion to Origem.
    /// </summary>
    [Serializable]
    public class Lojas : System.Collections.Generic.List<Loja>
    {
        public Lojas() { }
        public Lojas(System.Collections.Generic.List<Loja> pList) : base(pList) { }

        /// <summary>
        /// Converte List de Lojas para List de Origens
        /// </summary>
        /// <returns>List de Origens</returns>
        public List<Origem> LojasToOrigens()
        {
            List<Origem> origens = new List<Origem>();
            origens.AddRange(this.ToList().Cast<Origem>());
            return origens;
        }
    }
}
