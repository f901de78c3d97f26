using System;
using System.Collections.Generic;
using System.Data;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Home dashboard figures of a user for a reference date.
    /// </summary>
    internal class DispatcherDashboard : DispatcherBaseJD, IDispatcherDashboard
    {
        #region Constantes

        private const string PROC_DASHBOARD_CONSULTAR = "JD_SP_DASHBOARD_CONSULTAR";

        #endregion Constantes

        /// <summary>
        /// Construtor
        /// </summary>
        public DispatcherDashboard()
        {
        }

        /// <summary>
        /// One procedure returns three tables: the first and second proposal breakdowns by status,
        /// then one row of store counts. Never returns null: a missing table leaves its list empty,
        /// and missing store counts leave them at zero.
        /// </summary>
        public DashBoard ObterDashBoard(string pLoginUsuario, DateTime pDataReferencia)
        {
            object[] parametros = new object[] { pLoginUsuario, pDataReferencia };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_DASHBOARD_CONSULTAR, ref parametros);

            DashBoard dashBoard = new DashBoard()
            {
                PropostasCadastradas = new List<DashBoard_PropostasCadastradas>(),
                PropostasCadastradas2 = new List<DashBoard_PropostasCadastradas>(),
                Lojas = new DashBoard_Lojas()
            };

            if (ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    dashBoard.PropostasCadastradas.Add(PreencherDataSetPropostasCadastradas(dr));
                }
            }

            if (ds.Tables.Count > 1)
            {
                foreach (DataRow dr in ds.Tables[1].Rows)
                {
                    dashBoard.PropostasCadastradas2.Add(PreencherDataSetPropostasCadastradas(dr));
                }
            }

            if (ds.Tables.Count > 2 && ds.Tables[2].Rows.Count > 0)
            {
                dashBoard.Lojas = PreencherDataSetLojas(ds.Tables[2].Rows[0]);
            }

            return dashBoard;
        }

        #region Métodos Internos

        /// <summary>
        /// One status line of a proposal breakdown; the percentage comes as the procedure computes
        /// it.
        /// </summary>
        private DashBoard_PropostasCadastradas PreencherDataSetPropostasCadastradas(DataRow dr)
        {
            return new DashBoard_PropostasCadastradas()
            {
                SituacaoProposta = Convert.ToString(dr["DBSITPROP"]),
                Quantidade = Convert.ToInt32(dr["DBQTDE"]),
                Valor = Convert.ToDouble(dr["DBVALOR"]),
                Percentual = Convert.ToDouble(dr["DBPERCENTUAL"])
            };
        }

        private DashBoard_Lojas PreencherDataSetLojas(DataRow dr)
        {
            return new DashBoard_Lojas()
            {
                QuantidadeTotal = Convert.ToDouble(dr["DBQTDTOTAL"]),
                QuantidadeAtivas = Convert.ToDouble(dr["DBQTDATIVAS"]),
                QuantidadeProspeccao = Convert.ToDouble(dr["DBQTDPROSP"]),
                Quantidade30Dias = Convert.ToDouble(dr["DBQTD30DIAS"]),
                Quantidade60Dias = Convert.ToDouble(dr["DBQTD60DIAS"]),
                Quantidade90Dias = Convert.ToDouble(dr["DBQTD90DIAS"])
            };
        }

        #endregion Métodos Internos
    }
}
