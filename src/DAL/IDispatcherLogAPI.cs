/*
 * Declares the internal data-access contract for recording and querying logs of proposal API
 * calls, webhooks and HTTP request/response pairs. Queries return either a DataSet or a single
 * LogWebHook.
 */
namespace TELVOVIO.BPOCartao.DAL
{
    using System;
    using TiposCartao = TELVOVIO.BPOCartao.DML.TiposCartao;
    using LogWebHook = TELVOVIO.BPOCartao.DML.LogWebHook;

    internal interface IDispatcherLogAPI
    {
        
        void IncluirLogAPI(Int32 pNumeroProposta, TiposCartao.MetodosAPI pMetodoAPI, String pLoginUsuario, String pXML);
        System.Data.DataSet ConsultarLogApiExterna(DateTime pDataInicio, DateTime pDataFinal, String pEndPoint, Int32 pNumeroProposta);
        void LogWebHookAlterarNroProposta(Int32 pIDRequisicao, Int32 pNumeroProposta);
        /// <summary>
        /// Returns an int that has the same type as the pIDRequisicao parameter of
        /// LogWebHookAlterarNroProposta and ConsultarLogWebHookIDRequisicao.
        /// </summary>
        int IncluirLogWebHook(int pNumeroProposta, string pEndPoint, string pBody);
        string RetornaConfiguracoesDatabase();
        System.Data.DataSet ConsultarLogWebHookProposta(int pNumeroProposta);
        LogWebHook ConsultarLogWebHookIDRequisicao(int pIDRequisicao);
        Int32 GerarIDRequest();
        /// <summary>
        /// The Int32 returned here has the same type as the pIdRequisicao parameter of
        /// IncluirLogResponse.
        /// </summary>
        Int32 IncluirLogRequest(Int32 pNumeroProposta, String pEndPoint, String pMethod, String pLoginUsuario, String pBody);
        void IncluirLogResponse(Int32 pIdRequisicao, Int32 pStatusCode, String pBody);
    }
}
