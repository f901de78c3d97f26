using System;
using System.Data;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Agreements (convenios) of employers with the BRITETEC margin processor.
    /// </summary>
    class DispatcherBRITETEC : DispatcherBaseJD
    {
        #region Constantes

        private const string PROC_BRITETEC_CONVENIO_CONSULTAR_EMPREGADOR = "JD_SP_BRITETEC_CONVENIO_CONSULTAR_EMPREGADOR";

        #endregion Constantes

        /// <summary>
        /// Construtor
        /// </summary>
        public DispatcherBRITETEC()
        {
        }

        /// <summary>
        /// The agreement the employer points to (its EMIDCONVCIP). Returns null when the employer
        /// has none.
        /// </summary>
        public BritetecConvenio ConsultarConvenioBRITETECEmpregador(int pCodigoEmpregador)
        {
            BritetecConvenio convenio = null;
            object[] parametros = new object[] { pCodigoEmpregador };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_BRITETEC_CONVENIO_CONSULTAR_EMPREGADOR, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                convenio = PreencherDataSetConvenio(ds.Tables[0].Rows[0]);
            }

            return convenio;
        }

        #region Métodos Internos

        /// <summary>
        /// The agreement row joined with the employer that points to it: EMCODEMPR comes from the
        /// employer, the CI columns from the agreement. Only the exact value "S" counts as active.
        /// </summary>
        private BritetecConvenio PreencherDataSetConvenio(DataRow dr)
        {
            return new BritetecConvenio()
            {
                IDConvenio = Convert.ToInt32(dr["CIIDCONVCIP"]),
                CodigoEmpregador = Convert.ToInt32(dr["EMCODEMPR"]),
                CodigoConvenio = Convert.ToString(dr["CICODCONV"]),
                DescricaoConvenio = Convert.ToString(dr["CIDESCCONV"]),
                Ativo = Convert.ToString(dr["CIATIVO"]) == "S"
            };
        }

        #endregion Métodos Internos
    }
}
