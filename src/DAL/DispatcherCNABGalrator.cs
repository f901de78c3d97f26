using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Proposals waiting to go into the CNAB remittance file.
    /// </summary>
    internal class DispatcherCNABGalrator : DispatcherBaseJD, IDispatcherCNABGalrator
    {
        #region Constantes

        private const string PROC_CNAB_GALRATOR_PROPOSTAS_REMESSA = "JD_SP_CNAB_GALRATOR_PROPOSTAS_REMESSA";

        #endregion Constantes

        /// <summary>
        /// Construtor
        /// </summary>
        public DispatcherCNABGalrator()
        {
        }

        /// <summary>
        /// Returns the raw DataSet, with its columns exactly as the procedure shapes them; the file
        /// is written by the caller.
        /// </summary>
        public DataSet ConsultarPropostasRemessaCNAB()
        {
            object[] parametros = new object[] { };
            return AcessoTabelasJD.ObterRegistros(PROC_CNAB_GALRATOR_PROPOSTAS_REMESSA, ref parametros);
        }
    }
}
