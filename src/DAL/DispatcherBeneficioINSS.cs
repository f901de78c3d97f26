/*
 * Saves the JSON of a benefit lookup for a CPF through one stored procedure, stamping it with the
 * current time. Reading calls another procedure and maps the first returned row back into a
 * BeneficioINSS, or returns null.
 */
using System;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>Classe responsável pelo acesso e manipulação do contexto referente a tbJD_BENEFICIO_INSS</summary>
    internal class DispatcherBeneficioINSS : DispatcherBaseJD, IDispatcherBeneficioINSS
    {
        #region Base Sistemas TELVOVIO
        private const string PROC_BENEFICIO_INSS_INCLUIR = "JD_SP_BENEFICIO_INSS_INCLUIR";
        private const string PROC_BENEFICIO_INSS_CONSULTAR = "JD_SP_BENEFICIO_INSS_CONSULTAR";
        #endregion

        /// <label>tbJD_BENEFICIO_INSS</label>
        public void IncluirConsultaBeneficioINSS(string pLoginUsuario, string pCPF, string pJSONConsulta)
        {
            // The consultation date is taken here from DateTime.Now. It sits between the CPF and
            // the JSON to match the procedure's parameter order.
            var prms = new object[]
            {
                pLoginUsuario,
                pCPF,
                DateTime.Now,
                pJSONConsulta
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_BENEFICIO_INSS_INCLUIR, ref prms);
        }

        /// <label>tbJD_BENEFICIO_INSS</label>
        public DML.BeneficioINSS ConsultarBeneficioINSS(string pCPF)
        {
            var prms = new object[] { pCPF };
            var ds = AcessoTabelasJD.ObterRegistros(PROC_BENEFICIO_INSS_CONSULTAR, ref prms);
            DML.BeneficioINSS bInss = null;

            // Returns null when there is no table or no row. If several rows come back for the
            // same CPF, only the first is used, so which one wins depends on the procedure's
            // ordering. The DataSet itself is not null-checked.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                var row = ds.Tables[0].Rows[0];

                bInss = new DML.BeneficioINSS();
                bInss.ID = Convert.ToInt32(row["IBID"]);
                bInss.Login = Convert.ToString(row["IBLOGIN"]);
                bInss.CPF = Convert.ToString(row["IBCPF"]);
                bInss.DataConsulta = Convert.ToDateTime(row["IBDTCONSULTA"]);
                bInss.JSON = Convert.ToString(row["IBJSON"]);
            }
            return bInss;
        }
    }
}
