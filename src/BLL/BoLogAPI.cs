using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOPadrao.Interfaces;
using TELVOVIO.BPOPadrao.Tipos;
using NLog.Targets;

namespace TELVOVIO.BPOCartao.BLL
{
    /// <summary>
    /// Business layer for API, request/response and webhook logs, and the per-endpoint log rules.
    /// </summary>
    public class BoLogAPI : ILogApiService, ITransient
    {
        /// <summary>
        /// Inclui os Logs das chamadas API clientes em tabela BD
        /// </summary>
        public void IncluirLogAPI(Int32 pNumeroProposta, TiposCartao.MetodosAPI pMetodoAPI, String pLoginUsuario, String pXML)
        {
            DispatcherLogAPI dsp = new DispatcherLogAPI();

            dsp.IncluirLogAPI(pNumeroProposta, pMetodoAPI, pLoginUsuario, pXML);
        }

        /// <summary>
        /// Inserir log do request da aplicação para uma API externa em tabela BD
        /// </summary>
        /// <param name="pNumeroProposta">Número da proposta</param>
        /// <param name="pEndPoint">Endpoint acessado</param>
        /// <param name="pMethod">Método utilizado GET, POST, PUT ou DELETE</param>
        /// <param name="pBody">Body a ser enviado</param>
        public int IncluirLogRequest(int pNumeroProposta, string pEndPoint, string pMethod, string pLoginUsuario, string pBody)
        {
            DispatcherLogAPI dsp = new DispatcherLogAPI();

            return dsp.IncluirLogRequest(pNumeroProposta, pEndPoint, pMethod, pLoginUsuario, pBody);
        }

        /// <summary>
        /// Inserir log da response de uma API externa em tabela BD
        /// </summary>
        /// <param name="pIdRequisicao">ID da requisição</param>
        /// <param name="pStatusCode">Código de status do response</param>
        /// <param name="pBody">Retorno da requisição</param>
        public void IncluirLogResponse(Int32 pIdRequisicao, Int32 pStatusCode, string pBody)
        {
            DispatcherLogAPI dsp = new DispatcherLogAPI();

            dsp.IncluirLogResponse(pIdRequisicao, pStatusCode, pBody);
        }

        /// <summary>
        /// Gerar um ID para identificar uma transação
        /// </summary>
        public int GerarIDRequest()
        {
            DispatcherLogAPI dsp = new DispatcherLogAPI();

            return dsp.GerarIDRequest();
        }

        public DataSet ConsultarLogApiExterna(DateTime pDataInicio, DateTime pDataFinal, string pEndPoint, int pNumeroProposta)
        {
            DispatcherLogAPI dsp = new DispatcherLogAPI();

            return dsp.ConsultarLogApiExterna(pDataInicio, pDataFinal, pEndPoint, pNumeroProposta);
        }

        /// <summary>
        /// Inserir log do webHook da aplicação para uma API externa em tabela BD
        /// </summary>
        /// <param name="pNumeroProposta">Número da proposta</param>
        /// <param name="pEndPoint">Endpoint acessado</param>
        /// <param name="pBody">Body a ser enviado</param>
        public int IncluirLogWebHook(int pNumeroProposta, string pEndPoint, string pBody)
        {
            DispatcherLogAPI dsp = new DispatcherLogAPI();

            return dsp.IncluirLogWebHook(pNumeroProposta, pEndPoint, pBody);
        }

        /// <summary>
        /// Alterar o ID da proposta do LOG de um ID da transacao
        /// </summary>
        /// <param name="pIDRequisicao">ID da transação alterada</param>
        /// <param name="pNumeroProposta">ID da Proposta</param>
        public void LogWebHookAlterarNroProposta(int pIDRequisicao, int pNumeroProposta)
        {
            DispatcherLogAPI dsp = new DispatcherLogAPI();

            dsp.LogWebHookAlterarNroProposta(pIDRequisicao, pNumeroProposta);
        }

        /// <summary>
        /// COnsultar os logs registrados da chama do web hook com o ID da proposta
        /// </summary>
        public DataSet ConsultarLogWebHookProposta(int pNumeroProposta)
        {
            DispatcherLogAPI dsp = new DispatcherLogAPI();

            return dsp.ConsultarLogWebHookProposta(pNumeroProposta);
        }

        /// <summary>
        /// Consult o log registrado do webhook com o ID da transacao
        /// </summary>
        public ILogWebHookModel ConsultarLogWebHookIDRequisicao(int pIDRequisicao)
        {
            DispatcherLogAPI dsp = new DispatcherLogAPI();

            return dsp.ConsultarLogWebHookIDRequisicao(pIDRequisicao);
        }

        /// <summary>
        /// Returns the NLog database target settings stored under the given target name.
        /// </summary>
        public DatabaseTarget RetornaConfiguracoesDatabase(string pNomeTarget)
        {
            var dsp = new DispatcherLogAPI();

            return dsp.RetornaConfiguracoesDatabase(pNomeTarget);
        }

        /// <summary>
        /// Kept for callers using tuples; each tuple is changed to a RegraLogApi, the endpoint from
        /// Item1 and the level from Item2.
        /// </summary>
        [Obsolete]
        public void AtualizarParametrosLog(List<Tuple<string, int>> pRegrasLogApi)
                => AtualizarRegras(pRegrasLogApi.Select(p => new TELVOVIO.BPOPadrao.Log.RegraLogApi
                { Endpoint = p.Item1, Nivel = p.Item2 }).ToList());

        /// <summary>
        /// The reverse conversion of AtualizarParametrosLog, so old callers get the same data as
        /// tuples.
        /// </summary>
        [Obsolete]
        public List<Tuple<string, int>> ConsultarParametrosLog()
            => ConsultarRegras().Select(p => new Tuple<string, int>(p.Endpoint, p.Nivel)).ToList();

        /// <summary>
        /// Newer rule update that the obsolete tuple methods delegate to.
        /// </summary>
        public void AtualizarRegras(IEnumerable<IRegraLogApi> pRegrasLogApi)
            => new DispatcherLogAPI().AtualizarRegras(pRegrasLogApi);

        public IEnumerable<IRegraLogApi> ConsultarRegras()
            => new DispatcherLogAPI().ConsultarRegras();
    }
}
