using System;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Insurance taken with a proposal: the insured amount, the premium and the IOF on the
    /// premium. Unlike Seguro (the product's insurance rule), this holds the values of one
    /// proposal.
    /// </summary>
    [Serializable]
    public class PropostaSeguro
    {
        #region [ Propriedades ]

        public bool ContratouSeguro { get; set; }

        public double ValorSegurado { get; set; }

        public double ValorSeguro { get; set; }

        public double ValorIOFSeguro { get; set; }

        #endregion
    }
}
