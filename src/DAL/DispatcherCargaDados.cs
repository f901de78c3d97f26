using System;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Loads of the origin snapshot (promoters, stores, operators...) kept per reference date.
    /// </summary>
    class DispatcherCargaDados : DispatcherBaseJD
    {
        #region Constantes

        private const string PROC_CARGA_ORIGENS_EXISTE = "JD_SP_CARGA_ORIGENS_EXISTE";
        private const string PROC_CARGA_ORIGENS_APAGAR = "JD_SP_CARGA_ORIGENS_APAGAR";
        private const string PROC_CARGA_ORIGENS_EXECUTAR = "JD_SP_CARGA_ORIGENS_EXECUTAR";

        #endregion Constantes

        /// <summary>
        /// Construtor
        /// </summary>
        public DispatcherCargaDados()
        {
        }

        /// <summary>
        /// True when the procedure returns any row, that is, a load exists for the reference date.
        /// </summary>
        public bool ExisteCargaOrigens(DateTime pDataReferencia)
        {
            object[] parametros = new object[] { pDataReferencia };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_CARGA_ORIGENS_EXISTE, ref parametros);

            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// Removes the load of the reference date.
        /// </summary>
        public void ApagarCargaOrigens(DateTime pDataReferencia)
        {
            object[] parametros = new object[] { pDataReferencia };
            AcessoTabelasJD.ExecutarRequisicao(PROC_CARGA_ORIGENS_APAGAR, ref parametros);
        }

        /// <summary>
        /// Loads the origins for the reference date from the period pDataIni..pDataFim, recording
        /// the user who ran it.
        /// </summary>
        public void ExecutarCargaOrigens(DateTime pDataReferencia, DateTime pDataIni, DateTime pDataFim, int pCodigoUsuario)
        {
            object[] parametros = new object[] { pDataReferencia, pDataIni, pDataFim, pCodigoUsuario };
            AcessoTabelasJD.ExecutarRequisicao(PROC_CARGA_ORIGENS_EXECUTAR, ref parametros);
        }
    }
}
