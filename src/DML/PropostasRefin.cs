using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// A contract that a proposal refinances: the client's contract, its balance and instalment
    /// counts, and its instalments (ParcelasRefin).
    /// </summary>
    [Serializable]
    public class PropostaRefin
    {
        #region Membros de Interface

        private PropostaRefinParcelas _parcelasRefin;

        #endregion

        #region [ Propriedades ]

        public string CodigoCliente { get; set; }

        public string CPF { get; set; }

        public string Matricula { get; set; }

        public string NumeroContrato { get; set; }

        public double Saldo { get; set; }

        public double ValorParcela { get; set; }

        public int QuantidadeDeParcelas { get; set; }

        public int QuantidadeParcAVencer { get; set; }

        public int QuantidadeParcVencidas { get; set; }

        public int QuantidadeParcAbertas { get; set; }

        /// <summary>
        /// Instalments of this contract. Created on first read when missing, so reads never
        /// return null.
        /// </summary>
        public PropostaRefinParcelas ParcelasRefin
        {
            get { if (this._parcelasRefin == null) this._parcelasRefin = new PropostaRefinParcelas(); return this._parcelasRefin; }
            set { this._parcelasRefin = value; }
        }

        #endregion
    }

    /// <summary>
    /// Plain list of refinanced contracts.
    /// </summary>
    [Serializable]
    public class PropostasRefin : List<PropostaRefin>
    {
        public PropostasRefin() { }
        public PropostasRefin(List<PropostaRefin> pList) : base(pList) { }
    }

    /// <summary>
    /// One instalment of a refinanced contract; NumeroContrato links it to its PropostaRefin.
    /// </summary>
    [Serializable]
    public class PropostaRefinParcela
    {
        #region [ Propriedades ]

        public string NumeroContrato { get; set; }

        public int NumeroParcela { get; set; }

        public double ValorParcela { get; set; }

        public double SaldoParcela { get; set; }

        public DateTime DataDeVencimento { get; set; }

        public double ValorConfirmado { get; set; }

        #endregion
    }

    /// <summary>
    /// Plain list of instalments of refinanced contracts.
    /// </summary>
    [Serializable]
    public class PropostaRefinParcelas : List<PropostaRefinParcela>
    {
        public PropostaRefinParcelas() { }
        public PropostaRefinParcelas(List<PropostaRefinParcela> pList) : base(pList) { }
    }
}
