using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// One instalment of a proposal; ValorParcela is principal plus interest.
    /// </summary>
    [Serializable]
    public class PropostaParcela
    {
        #region [ Propriedades ]

        public int NumeroParcela { get; set; }

        public DateTime DataVencimento { get; set; }

        public double ValorParcela { get; set; }

        public double ValorPrincipal { get; set; }

        public double ValorJuros { get; set; }

        #endregion
    }

    /// <summary>
    /// Plain list of a proposal's instalments.
    /// </summary>
    [Serializable]
    public class PropostaParcelas : List<PropostaParcela>
    {
        public PropostaParcelas() { }
        public PropostaParcelas(List<PropostaParcela> pList) : base(pList) { }
    }
}
