using System;
using System.Collections.Generic;
using System.Data;
using TELVOVIO.Util;
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Data access for queue (esteira) rules, their activities and the list of proposals stuck in
    /// the queues.
    /// </summary>
    internal class DispatcherParametrosEsteira : DispatcherBaseJD, IDispatcherParametrosEsteira
    {
        #region Constantes
        private const string PROC_PARAMETROS_ESTEIRA_LISTA = "JD_SP_PARAMETROS_ESTEIRA_LISTA_V2";
        private const string PROC_PARAMETROS_ESTEIRA_CONSULTAR = "JD_SP_PARAMETROS_ESTEIRA_CONSULTAR_V2";
        private const string PROC_PARAMETROS_ESTEIRA_INCLUIR = "JD_SP_PARAMETROS_ESTEIRA_INCLUIR_V2";
        private const string PROC_PARAMETROS_ESTEIRA_EXCLUIR = "JD_SP_PARAMETROS_ESTEIRA_EXCLUIR";
        private const string PROC_PARAMETROS_ESTEIRA_ATIVIDADES_CONSULTAR= "JD_SP_PARAMETROS_ESTEIRA_ATIVIDADES_CONSULTAR";
        private const string PROC_PARAMETROS_ESTEIRA_ATIVIDADES_INCLUIR = "JD_SP_PARAMETROS_ESTEIRA_ATIVIDADES_INCLUIR";
        private const string PROC_PROPOSTAS_PARADAS_ESTEIRAS = "JD_SP_PROPOSTAS_PARADAS_ESTEIRAS_V3";
        #endregion

        #region Interface Modulo Esteira
        /// <summary>
        /// Inclui os parametros de uma esteira
        /// </summary>
        /// <param name="pCodigoEsteira">Código da esteira</param>
        /// <param name="pDiasAtividade">Número de dias na atividade</param>
        /// <param name="pUsuarioEsteira">Usuário da esteira</param>
        /// <param name="pAcaoEsteira">Ação da esteira</param>
        /// <param name="pLoginCadastro">Login do cadastro</param>
        /// <param name="pHoraAcaoEsteira">Hora da ação da esteira</param>
        /// <param name="pMotivo">Id de Motivo</param>
        /// <returns>Codigo da esteira</returns>
        public int IncluirParametrosEsteira(int pCodigoEsteira, int pDiasAtividade, string pUsuarioEsteira, TipoAcaoEsteira pAcaoEsteira, string pLoginCadastro, string pHoraAcaoEsteira, int pMotivo)
        {
            // DateTime.Now is the server-side registration time taken here, not in the database;
            // the trailing 0 is the output slot for the new id and must stay last.
            object[] mParameters = { pCodigoEsteira, pDiasAtividade, pUsuarioEsteira, TiposCartao.ConverterTipoAcaoEsteira(pAcaoEsteira), pLoginCadastro, pHoraAcaoEsteira, DateTime.Now, pMotivo, 0 };
            AcessoTabelasJD.ExecutarRequisicao(PROC_PARAMETROS_ESTEIRA_INCLUIR, ref mParameters);
            // Reads the new id from the final array position after the procedure has filled it.
            return Convert.ToInt32(mParameters[mParameters.Length - 1]);
        }

        /// <summary>
        /// Exclui os parametros de uma esteira
        /// </summary>
        /// <param name="pIDEsteira">Código da esteira</param>
        /// <param name="pLoginUsuario">Login do usuário</param>
        public void ExcluirParametrosEsteira(int pIDEsteira, string pLoginUsuario)
        {
            // The deletion time is sent with the login, so the procedure gets who removed the rule
            // and when.
            object[] mParameters = { pIDEsteira, pLoginUsuario, DateTime.Now };
            AcessoTabelasJD.ExecutarRequisicao(PROC_PARAMETROS_ESTEIRA_EXCLUIR, ref mParameters);
        }

        /// <summary>
        /// Inclui as atividades de um parametro de esteira
        /// </summary>
        /// <param name="pIDEsteira">Código da esteira</param>
        /// <param name="pNumeroAtividade">Número da atividade</param>
        public void IncluirParametrosEsteiraAtividades(int pIDEsteira, int pNumeroAtividade)
        {
            // One call adds one activity; a rule with several activities needs one call per
            // activity number.
            object[] mParameters = { pIDEsteira, pNumeroAtividade };
            AcessoTabelasJD.ExecutarRequisicao(PROC_PARAMETROS_ESTEIRA_ATIVIDADES_INCLUIR, ref mParameters);
        }

        /// <summary>
        /// Consulta lista dos parametros de esteira
        /// </summary>
        /// <returns>DML Parametros esteira</returns>
        public ParametrosEsteira ConsultarListaParametrosEsteira()
        {
            object[] mParameters = { };
            DataSet mDsConsulta = AcessoTabelasJD.ObterRegistros(PROC_PARAMETROS_ESTEIRA_LISTA, ref mParameters);
            ParametrosEsteira mParametrosEsteira = new ParametrosEsteira();
            // Always returns a list, empty when there are no rows, unlike the single lookup which
            // returns null.
            foreach (DataRow dr in mDsConsulta.Tables[0].Rows)
            {
                mParametrosEsteira.Add(ConverterDataSetEmParametroEsteira(dr));
            }

            return mParametrosEsteira;
        }

        /// <summary>
        /// Consulta paramentros de uma esteira específica
        /// </summary>
        /// <param name="pIDEsteira">Código da esteira</param>
        /// <returns>DML do parametro de esteira</returns>
        public ParametroEsteira ConsultarParametroEsteira(int pIDEsteira)
        {
            object[] mParameters = { pIDEsteira };
            DataSet mDsConsulta = AcessoTabelasJD.ObterRegistros(PROC_PARAMETROS_ESTEIRA_CONSULTAR, ref mParameters);
            ParametroEsteira mParametroEsteira = null;
            // When the rule is missing, null is returned and the activities procedure is never
            // called.
            if (mDsConsulta.Tables[0].Rows.Count > 0)
            {
                mParametroEsteira = ConverterDataSetEmParametroEsteira(mDsConsulta.Tables[0].Rows[0]);
                // Activities come from a second procedure call, so a single rule lookup makes two
                // database round trips.
                mParametroEsteira.AtividadesEsteira = ConsultarAtividadesParametroEsteira(pIDEsteira);
            }

            return mParametroEsteira;
        }

        /// <summary>
        /// Consulta propostas paradas nas esteiras
        /// </summary>
        /// <returns>Retorna um dataset com as propostas paradas.</returns>
        public DataSet ConsultarPropostasParadasEsteiras()
        {
            object[] mParameters = { };
            return AcessoTabelasJD.ObterRegistros(PROC_PROPOSTAS_PARADAS_ESTEIRAS, ref mParameters);
        }

        /// <summary>
        /// Consulta atividades de um parametro de esteira
        /// </summary>
        /// <param name="pIDEsteira">Id da esteira</param>
        /// <returns>Atividades uma esteira</returns>
        public List<int> ConsultarAtividadesParametroEsteira(int pIDEsteira)
        {
            object[] mParameters = { pIDEsteira };
            DataSet mDsConsulta = AcessoTabelasJD.ObterRegistros(PROC_PARAMETROS_ESTEIRA_ATIVIDADES_CONSULTAR, ref mParameters);
            List<int> mAtividades = new List<int>();
            foreach (DataRow dr in mDsConsulta.Tables[0].Rows)
            {
                // Each row gives one activity number; a null in EANRATIV throws in Convert.ToInt32
                // rather than being skipped.
                mAtividades.Add(Convert.ToInt32(dr["EANRATIV"]));
            }
            return mAtividades;
        }
        #endregion

        #region Implementação
        /// <summary>
        /// Converte um registro em parametro de esteira
        /// </summary>
        /// <param name="dr">Datarow</param>
        /// <returns>Parametro de esteira</returns>
        private ParametroEsteira ConverterDataSetEmParametroEsteira(DataRow dr)
        {
            ParametroEsteira mParametroEsteira = new ParametroEsteira();
            mParametroEsteira.IDParametroEsteira = Convert.ToInt32(dr["AEIDEST"]);
            mParametroEsteira.CodigoEsteira = Convert.ToInt32(dr["AECODEST"]);
            mParametroEsteira.NomeEsteira = Convert.ToString(dr["EMNOMEEST"]);
            mParametroEsteira.DiasNaAtividade = Convert.ToInt32(dr["AEDIASATV"]);
            mParametroEsteira.LoginAcaoEsteira = Convert.ToString(dr["AEUSUEST"]);
            mParametroEsteira.MotivoCodigo = Convert.ToInt32(dr["AEMOTIVO"]);
            mParametroEsteira.MotivoDescricao = Convert.ToString(dr["MOTIVO_DESCRICAO"]);
            // The action is stored as text and converted back to the enum, the reverse of the
            // conversion used on insert.
            mParametroEsteira.AcaoEsteira = TiposCartao.ConverterTipoAcaoEsteira(Convert.ToString(dr["AEACAO"]));
            mParametroEsteira.DataDeCadastro = Convert.ToDateTime(dr["AEDTCAD"]);
            // The action hour is optional; when the column is DBNull, HoraAcao keeps its default
            // instead of becoming an empty string.
            if (dr["AEHORAACAO"] != DBNull.Value)
            {
                mParametroEsteira.HoraAcao = Convert.ToString(dr["AEHORAACAO"]);
            }

            return mParametroEsteira;
        }
        #endregion
    }
}
