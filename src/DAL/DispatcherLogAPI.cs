/*
 * Records and reads logs of outbound API calls, received webhooks and the per-endpoint log rules,
 * all through stored procedures run by AcessoTabelasJD with positional object arrays. Inserts that
 * create a row put a placeholder 0 in the last array slot and read that slot back after the call
 * to get the new request ID. The ID from IncluirLogRequest is what IncluirLogResponse takes to
 * pair a response with its request, and the ID from IncluirLogWebHook is what
 * LogWebHookAlterarNroProposta and ConsultarLogWebHookIDRequisicao look entries up by. Timestamps
 * come from the local clock here, not from callers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TELVOVIO.BPOPadrao.Interfaces;
using NLog;
using NLog.Layouts;
using NLog.Targets;

namespace TELVOVIO.BPOCartao.DAL
{
    class DispatcherLogAPI : DispatcherBaseJD
    {
        private const string PROC_LOGAPI_INCLUIR = "JD_SP_LOGAPI_INCLUIR";
        private const string PROC_LOGAPIEXT_REQUEST_GERAR_ID = "JD_SP_LOGAPIEXT_GERAR_ID_V1";
        private const string PROC_LOGAPIEXT_REQUEST_ATUALIZAR = "JD_SP_LOGAPIEXT_REQUEST_ATUALIZAR_V1";
        private const string PROC_LOGAPIEXT_REQUEST_INCLUIR = "JD_SP_LOGAPIEXT_REQUEST_INCLUIR";
        private const string PROC_LOGAPIEXT_RESPONSE_INCLUIR = "JD_SP_LOGAPIEXT_RESPONSE_INCLUIR";
        private const string PROC_LOGAPIEXT_CONSULTAR = "JD_SP_LOGAPIEXT_CONSULTAR_V2";
        private const string PROC_LOGWEBHOOK_INCLUIR = "JD_SP_LOG_WEBHOOK_INCLUIR";
        private const string PROC_LOGWEBHOOK_ALTERAR_NRPROP = "JD_SP_LOG_WEBHOOK_ALTERAR_NRPROP";
        private const string PROC_LOGWEBHOOK_CONSULTAR_NRPROP = "JD_SP_LOG_WEBHOOK_CONSULTAR_NRPROP";
        private const string PROC_LOGWEBHOOK_CONSULTAR_IDREQ = "JD_SP_LOG_WEBHOOK_CONSULTAR_IDREQ";
        private const string PROC_PARAMETROS_LOG_CONSULTAR = "JD_SP_PARAMETROS_LOG_CONSULTAR_V1";
        private const string PROC_PARAMETROS_LOG_EXCLUIR = "JD_SP_PARAMETROS_LOG_EXCLUIR_V1";
        private const string PROC_PARAMETROS_LOG_INCLUIR = "JD_SP_PARAMETROS_LOG_INCLUIR_V1";

        /// <summary>
        /// Writes one API log entry stamped with the local server time.
        /// </summary>
        public void IncluirLogAPI(Int32 pNumeroProposta, DML.TiposCartao.MetodosAPI pMetodoAPI, string pLoginUsuario, string pXML)
        {
            // The positional order is proposal, method, login, timestamp, payload. Reordering the array
            // shifts every value into the wrong parameter.
            object[] ParametrosLogAPI = new object[]
                {
                pNumeroProposta, 
                (int)pMetodoAPI,
                pLoginUsuario, 
                System.DateTime.Now, 
                pXML
                };
            AcessoTabelasJD.ExecutarRequisicao(PROC_LOGAPI_INCLUIR, ref ParametrosLogAPI);
        }

        /// <summary>
        /// Logs an outbound call and returns its request ID, which must be kept to record the
        /// matching response later.
        /// </summary>
        public int IncluirLogRequest(Int32 pNumeroProposta, string pEndPoint, string pMethod, string pLoginUsuario, string pBody)
        {
           // Order is proposal, endpoint, HTTP method, timestamp, login, body, then the 0
           // placeholder; the timestamp sits before the login here, unlike in IncluirLogAPI.
           object[] opcoes = new object[]
                {
                    pNumeroProposta,
                    pEndPoint,
                    pMethod,
                    System.DateTime.Now,
                    pLoginUsuario, 
                    pBody,
               0
           };
            AcessoTabelasJD.ExecutarRequisicao(PROC_LOGAPIEXT_REQUEST_INCLUIR, ref opcoes);
            // Reads the ID from the last slot, so the placeholder must stay last; if nothing is
            // written back there, this returns 0.
            return Convert.ToInt32(opcoes[opcoes.Length - 1]);
        }

        /// <summary>
        /// Stores the status code and body against a request ID from IncluirLogRequest, stamped
        /// with the current local time.
        /// </summary>
        public void IncluirLogResponse(int pIdRequisicao, int pStatusCode, string pBody)
        {
            object[] opcoes = new object[]
             {
                    
                    pIdRequisicao,
                    System.DateTime.Now,
                    pStatusCode,
                    pBody
                    
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_LOGAPIEXT_RESPONSE_INCLUIR, ref opcoes);
        }

        /// <summary>
        /// Unlike the insert methods, this returns the integer result of ExecutarRequisicao itself
        /// rather than an array slot; the array is empty because the procedure gets no parameters.
        /// </summary>
        public int GerarIDRequest()
        {
            object[] contexto = new object[] { };
            return AcessoTabelasJD.ExecutarRequisicao(PROC_LOGAPIEXT_REQUEST_GERAR_ID, ref contexto);
        }

        public DataSet ConsultarLogApiExterna(DateTime pDataInicio, DateTime pDataFinal, string pEndPoint, int pNumeroProposta)
        {
            object[] opcoes = new object[] { pDataInicio, pDataFinal, pEndPoint, pNumeroProposta };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_LOGAPIEXT_CONSULTAR, ref opcoes);
            return ds;
        }

        public int IncluirLogWebHook(Int32 pNumeroProposta, string pEndPoint, string pBody)
        {
            string[] strParams = { "@NRPROP", "@ENDPOINT", "@DATAEHORA", "@BODY", "@IDREQ" };
            object[] objValue = { pNumeroProposta, pEndPoint, DateTime.Now, pBody, 0 };
            DbType[] dbTypes = { DbType.Int32, DbType.String, DbType.DateTime, DbType.String, DbType.Int32 };
            ParameterDirection[] direcoes = {
												ParameterDirection.Input, // @NRPROP
                                                ParameterDirection.Input, // @ENDPOINT
                                                ParameterDirection.Input, // @DATAEHORA
                                                ParameterDirection.Input, // @BODY
                                                ParameterDirection.Output // @IDREQ
                                            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_LOGWEBHOOK_INCLUIR, strParams, ref objValue, dbTypes, direcoes);

            // The last entry matches @IDREQ, so it holds the generated request ID after the call;
            // 0 comes back if nothing was written.
            return Convert.ToInt32(objValue[objValue.Length - 1]);
        }

        /// <summary>
        /// Points the webhook entry found by its request ID at another proposal number; nothing is
        /// returned.
        /// </summary>
        public void LogWebHookAlterarNroProposta(Int32 pIDRequisicao, int pNumeroProposta)
        {
            object[] objValue = new object[] { pIDRequisicao, pNumeroProposta };
            string[] strParams = { "@IDREQ", "@NRPROP" };
            DbType[] dbTypes = { DbType.Int32, DbType.Int32 };
            ParameterDirection[] direcoes = {
												ParameterDirection.Input, // @IDREQ
                                                ParameterDirection.Input // @NRPROP
                                            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_LOGWEBHOOK_ALTERAR_NRPROP, strParams, ref objValue, dbTypes, direcoes);
        }

        public DataSet ConsultarLogWebHookProposta(int pNumeroProposta)
        {
            object[] opcoes = new object[] { pNumeroProposta };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_LOGWEBHOOK_CONSULTAR_NRPROP, ref opcoes);
            return ds;
        }

        public DML.LogWebHook ConsultarLogWebHookIDRequisicao(int pIDRequisicao)
        {
            object[] opcoes = new object[] { pIDRequisicao };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_LOGWEBHOOK_CONSULTAR_IDREQ, ref opcoes);
            DML.LogWebHook logWebHook = null;
            // Only the first row is mapped, and with no rows the method returns null, so callers
            // must handle an unknown ID; a DBNull in LWIDREQ, LWNRPROP or LWDTRET makes the
            // conversion throw.
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                logWebHook = new DML.LogWebHook()
                {
                    IDRequisicao = Convert.ToInt32(dr["LWIDREQ"]),
                    NumeroProposta = Convert.ToInt32(dr["LWNRPROP"]),
                    EndPoint = Convert.ToString(dr["LWENDPOINT"]),
                    DataRequisicao = Convert.ToDateTime(dr["LWDTRET"]),
                    Body = Convert.ToString(dr["LWBODY"])
                };
            }

            return logWebHook;
        }
        /// <summary>
        /// Builds an NLog database target that runs PROC_LOGAPIEXT_REQUEST_ATUALIZAR as a stored
        /// procedure through MySqlConnector, reusing the connection string of the data object held
        /// by AcessoTabelasJD; the cast throws InvalidCastException if that object does not
        /// implement IDadosParaLogin. No parameters are added here, so any the procedure takes must
        /// be added to the returned target.
        /// </summary>
        internal DatabaseTarget RetornaConfiguracoesDatabase(string pNomeTarget)
        {
            return new DatabaseTarget(pNomeTarget)
            {
                DBProvider = "MySqlConnector.MySqlConnection, MySqlConnector",
                ConnectionString = ((TELVOVIO.Dados.IDadosParaLogin)AcessoTabelasJD.dados).StringConexao(),
                CommandType = System.Data.CommandType.StoredProcedure,
                CommandText = PROC_LOGAPIEXT_REQUEST_ATUALIZAR,
            };
        }
        /// <summary>
        /// Calls the parameterless exclusion procedure first and then one insert per rule, passing
        /// level then endpoint; the exclusion runs even when the sequence is empty.
        /// </summary>
        public void AtualizarRegras(IEnumerable<IRegraLogApi> pRegrasLogApi)
        {
            object[] opcoes = new object[0];//Não tem parâmetros
            AcessoTabelasJD.ExecutarRequisicao(PROC_PARAMETROS_LOG_EXCLUIR, ref opcoes);

            foreach (IRegraLogApi regraLogApi in pRegrasLogApi)
            {
                opcoes = new object[] { regraLogApi.Nivel, regraLogApi.Endpoint };
                AcessoTabelasJD.ExecutarRequisicao(PROC_PARAMETROS_LOG_INCLUIR, ref opcoes);
            }
        }

        public List<IRegraLogApi> ConsultarRegras()
        {
            object[] opcoes = new object[0];//Não tem parâmetros
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_PARAMETROS_LOG_CONSULTAR, ref opcoes);
            // Returns null when no DataSet or table collection came back, but an empty list when
            // the first table has no rows, so callers must allow for both.
            if (ds == null || ds.Tables == null)
            { return null; }

            var list = new List<IRegraLogApi>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Column API fills Endpoint and NIVEL fills Nivel; a DBNull NIVEL makes
                // Convert.ToInt32 throw.
                list.Add(new BPOPadrao.Log.RegraLogApi() { Endpoint = row["API"].ToString(), Nivel = Convert.ToInt32(row["NIVEL"]) });
            }

            return list;
        }
    }
}
