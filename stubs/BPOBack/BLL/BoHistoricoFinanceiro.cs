// Stand-in for the maker's TELVOVIO.BPOBack library: the lookup of financial history entries (written from this project's callers).
using System;
using System.Data;
using TELVOVIO.BPOBack.DML;
using TELVOVIO.Dados;

namespace TELVOVIO.BPOBack.BLL
{
    /// <summary>
    /// Consulta os históricos financeiros.
    /// </summary>
    public class BoHistoricoFinanceiro
    {
        #region => Procedimentos

        private const string PROC_HISTORICOFINANCEIRO_CONSULTAR = "JD_SP_HISTORICOFINANCEIRO_CONSULTAR";

        #endregion

        /// <summary>
        /// Consulta um histórico financeiro pelo código, pela fonte de dados "BPOCARTAO".
        /// </summary>
        /// <param name="pCodigoHistorico">Código do histórico.</param>
        /// <returns>O histórico, ou null quando o código não existe.</returns>
        public HistoricoFinanceiro ConsultarHistoricoFinanceiro(int pCodigoHistorico)
        {
            object[] parametros = new object[] { pCodigoHistorico };

            IDALDados dados = FactoryDados.CreateDALDados("BPOCARTAO");
            DataSet ds = dados.GetDataSet(PROC_HISTORICOFINANCEIRO_CONSULTAR, ref parametros);

            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return null;

            DataRow dr = ds.Tables[0].Rows[0];
            return new HistoricoFinanceiro
            {
                CodigoHistorico = Convert.ToInt32(dr["HFCODHIST"]),
                Descricao = Convert.ToString(dr["HFDESCRICAO"]),
                TipoHistoricoLiberacao = Convert.ToString(dr["HFTPHISTLIB"])
            };
        }
    }
}
