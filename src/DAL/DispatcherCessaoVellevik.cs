using System;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Records the installments of credit-cession operations, one row per installment.
    /// </summary>
    class DispatcherCessaoVellevik : DispatcherBaseJD, IDispatcherCessaoVellevik
    {
        #region Constantes

        private const string PROC_CESSAO_VELLEVIK_OPERACAO_INCLUIR = "JD_SP_CESSAO_VELLEVIK_OPERACAO_INCLUIR";

        #endregion Constantes

        /// <summary>
        /// Construtor
        /// </summary>
        public DispatcherCessaoVellevik()
        {
        }

        /// <summary>
        /// The ten values go in the order of the signature; the registration time is the local
        /// clock at call time.
        /// </summary>
        public void IncluirOperacaoCessaoVellevik(string pCodigoRegistro, string pCodigoCliente, int pNumeroProposta, string pNumeroContrato,
            string pNumeroCessao, string pCPF, int pNumeroParcela, DateTime pDataParcela, double pValorParcela, double pSomaValorParcela)
        {
            object[] parametros = new object[] {
                pCodigoRegistro,
                pCodigoCliente,
                pNumeroProposta,
                pNumeroContrato,
                pNumeroCessao,
                pCPF,
                pNumeroParcela,
                pDataParcela,
                pValorParcela,
                pSomaValorParcela,
                DateTime.Now
            };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CESSAO_VELLEVIK_OPERACAO_INCLUIR, ref parametros);
        }
    }
}
