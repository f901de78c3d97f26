/*
 * Pairs a numeric code with a name. CodigoENomeEsteira formats them as code, dash, name, so 7 and
 * "Crédito" give "7 - Crédito".
 */
using System;
using static TELVOVIO.BPOPadrao.DML.Tipos;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Esteira
    {
        public int CodigoEsteira { get; set; }

        public string NomeEsteira { get; set; }

        public string CodigoENomeEsteira
        {
            get { return string.Format("{0} - {1}", Convert.ToString(this.CodigoEsteira), this.NomeEsteira); }
        }
    }
}
