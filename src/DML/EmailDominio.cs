/*
 * A serializable pair of a numeric ID and a domain string, with no validation of either.
 */
using System;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class EmailDominio
    {
        #region Propriedades Automáticas

        public int ID { get; set; }

        public string Dominio { get; set; }

        #endregion
    }
}
