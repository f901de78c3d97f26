/*
 * Integration tests that call the business objects for API and webhook logs, log rules, "não
 * perturbe" lookups, the restrictive list, API tokens and the bureau cache, then check what they
 * wrote by querying the database directly through the shared fixture. Each test makes its own
 * proposal numbers, CPFs, endpoints and system names with the helpers at the end of the class.
 * Tests can therefore filter by those keys and ignore rows left behind by other tests. The
 * exception is the log rules, which form a single shared set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using NLog;
using NLog.Config;
using NLog.Targets;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.Tests.Infra;
using TELVOVIO.BPOPadrao.Interfaces;
using TELVOVIO.BPOPadrao.Log;
using Xunit;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using static TELVOVIO.BPOCartao.Tests.Infra.BancoFixture;
using MetodosCrediLink = TELVOVIO.BPOBack.DML.TiposBack.MetodosCrediLink;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// Logs de API e webhook, regras de log, consultas ao "não perturbe", lista restritiva,
    /// tokens de API e cache do bureau (BoLogAPI, BoLogNaoPerturbe, BoListaRestritiva,
    /// BoApiToken, BoBigData): procedimentos de db/80_logs.sql no MariaDB. Cada teste usa
    /// propostas, endpoints, CPFs e sistemas únicos.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class LogApiTests
    {
        /// <summary>
        /// Database fixture shared by the xUnit collection. It is used only for direct reads that
        /// check what the business objects stored.
        /// </summary>
        private readonly BancoFixture fBanco;
        /// <summary>
        /// Static because xUnit creates a new instance of the class for each test. A per-instance
        /// counter would restart at zero and hand out overlapping numbers.
        /// </summary>
        private static int fContador;

        /// <summary>
        /// xUnit injects the collection fixture here. The tests only read from it and never dispose
        /// it.
        /// </summary>
        public LogApiTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        #region => BoLogAPI

        [Fact]
        public void IncluirLogAPI_GravaAChamadaDaPropostaComOMetodo()
        {
            int lProposta = NovoNumero();

            // The enum is stored as its integer value, so the assertion below converts LAMETODO
            // back to int before comparing.
            new BoLogAPI().IncluirLogAPI(lProposta, MetodosAPI.Post, "login1", "<xml>1</xml>");

            DataTable lLinhas = fBanco.Consultar("SELECT LAMETODO, LAUSUCAD, LAXML FROM LOGAPI WHERE LANRPROP = @p", "@p", lProposta);
            Assert.Single(lLinhas.Rows);
            Assert.Equal((int)MetodosAPI.Post, Convert.ToInt32(lLinhas.Rows[0]["LAMETODO"]));
            Assert.Equal("login1", lLinhas.Rows[0]["LAUSUCAD"]);
            Assert.Equal("<xml>1</xml>", lLinhas.Rows[0]["LAXML"]);
        }

        [Fact]
        public void LogRequestResponse_GeraIdsEGravaORequestEASuaResposta()
        {
            BoLogAPI lBo = new BoLogAPI();
            int lProposta = NovoNumero();

            // Two ids are drawn before the request is logged to show that ids only grow.
            // IncluirLogRequest must draw from the same sequence, because its id has to be larger
            // than both.
            int lId1 = lBo.GerarIDRequest();
            int lId2 = lBo.GerarIDRequest();
            // The endpoint gets a unique suffix so the row cannot be confused with other tests.
            // The returned id is the key that links the response row to this request.
            int lIdRequest = lBo.IncluirLogRequest(lProposta, "/cartao/" + Unico(), "POST", "login2", "{\"a\":1}");
            lBo.IncluirLogResponse(lIdRequest, 201, "{\"ok\":true}");

            Assert.True(lId1 > 0);
            Assert.True(lId2 > lId1);
            Assert.True(lIdRequest > lId2);
            // An inner join, so the row exists only if IncluirLogResponse attached its row to this
            // request id.
            DataTable lLinha = fBanco.Consultar(
                "SELECT Q.RQNRPROP, Q.RQMETODO, Q.RQUSUCAD, Q.RQBODY, R.RSSTATUS, R.RSBODY FROM LOGAPIEXT_REQUEST Q " +
                "JOIN LOGAPIEXT_RESPONSE R ON R.RSIDREQ = Q.RQIDREQ WHERE Q.RQIDREQ = @i", "@i", lIdRequest);
            Assert.Equal(lProposta, Convert.ToInt32(lLinha.Rows[0]["RQNRPROP"]));
            Assert.Equal("POST", lLinha.Rows[0]["RQMETODO"]);
            Assert.Equal("login2", lLinha.Rows[0]["RQUSUCAD"]);
            Assert.Equal("{\"a\":1}", lLinha.Rows[0]["RQBODY"]);
            Assert.Equal(201, Convert.ToInt32(lLinha.Rows[0]["RSSTATUS"]));
            Assert.Equal("{\"ok\":true}", lLinha.Rows[0]["RSBODY"]);
        }

        [Fact]
        public void ConsultarLogApiExterna_FiltraPeriodoEndpointEProposta()
        {
            BoLogAPI lBo = new BoLogAPI();
            string lEndpoint = "/consulta/" + Unico();
            int lProposta = NovoNumero();
            // Only the first request gets a response. The second checks that requests without a
            // response still appear in the query.
            int lId1 = lBo.IncluirLogRequest(lProposta, lEndpoint, "GET", "l", "b1");
            lBo.IncluirLogResponse(lId1, 200, "r1");
            int lId2 = lBo.IncluirLogRequest(lProposta, lEndpoint, "PUT", "l", "b2");
            // Noise rows: one under a different proposal, and one whose endpoint only starts with
            // the same text. Neither may be returned, so the endpoint filter is an exact match,
            // not a prefix match.
            lBo.IncluirLogRequest(NovoNumero(), lEndpoint, "GET", "l", "de outra proposta");
            lBo.IncluirLogRequest(lProposta, lEndpoint + "/outro", "GET", "l", "de outro endpoint");

            // Start and end on the same day must cover the whole day, because the rows were
            // written moments ago. Yesterday-to-yesterday must return nothing.
            DataTable lHoje = lBo.ConsultarLogApiExterna(DateTime.Today, DateTime.Today, lEndpoint, lProposta).Tables[0];
            DataTable lOntem = lBo.ConsultarLogApiExterna(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(-1), lEndpoint, lProposta).Tables[0];

            // Rows come back ordered by request id. A request with no response keeps its row, and
            // the response columns are DBNull, as with an outer join.
            Assert.Equal(new[] { lId1, lId2 }, lHoje.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["RQIDREQ"])).ToArray());
            Assert.Equal(200, Convert.ToInt32(lHoje.Rows[0]["RSSTATUS"]));
            Assert.Equal("r1", lHoje.Rows[0]["RSBODY"]);
            Assert.Equal(DBNull.Value, lHoje.Rows[1]["RSSTATUS"]);
            Assert.Empty(lOntem.Rows);
        }

        [Fact]
        public void LogWebHook_GravaERevinculaAOutraProposta()
        {
            BoLogAPI lBo = new BoLogAPI();
            int lProposta = NovoNumero();
            int lNova = NovoNumero();
            // One second of slack on each side, so differences in clock or stored precision
            // between the process and the database do not fail the range check.
            DateTime lAntes = DateTime.Now.AddSeconds(-1);

            int lId = lBo.IncluirLogWebHook(lProposta, "/webhook/status", "{\"s\":\"APR\"}");
            // Moves the webhook row to another proposal. The read below must show the new number,
            // not the one used at insert.
            lBo.LogWebHookAlterarNroProposta(lId, lNova);

            ILogWebHookModel lLog = lBo.ConsultarLogWebHookIDRequisicao(lId);
            Assert.True(lId > 0);
            Assert.Equal(lId, lLog.IDRequisicao);
            Assert.Equal(lNova, lLog.NumeroProposta);
            Assert.Equal("/webhook/status", lLog.EndPoint);
            Assert.Equal("{\"s\":\"APR\"}", lLog.Body);
            Assert.InRange(lLog.DataRequisicao, lAntes, DateTime.Now.AddSeconds(1));
        }

        [Fact]
        public void ConsultarLogWebHookProposta_TrazOsWebhooksDaProposta()
        {
            BoLogAPI lBo = new BoLogAPI();
            int lProposta = NovoNumero();
            int lId1 = lBo.IncluirLogWebHook(lProposta, "/wh/a", "a");
            int lId2 = lBo.IncluirLogWebHook(lProposta, "/wh/b", "b");
            // Same kind of row under another proposal, which must be left out.
            lBo.IncluirLogWebHook(NovoNumero(), "/wh/c", "c");

            DataTable lTabela = lBo.ConsultarLogWebHookProposta(lProposta).Tables[0];

            // Only this proposal's two webhooks, in id order. The second row's endpoint confirms
            // the columns match the insert.
            Assert.Equal(new[] { lId1, lId2 }, lTabela.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["LWIDREQ"])).ToArray());
            Assert.Equal("/wh/b", lTabela.Rows[1]["LWENDPOINT"]);
        }

        [Fact]
        public void RetornaConfiguracoesDatabase_AlvoDoNLogGravaORequestPeloProcedimento()
        {
            BoLogAPI lBo = new BoLogAPI();
            // The id is drawn first so the row written by NLog can be found by RQIDREQ afterwards.
            // The NLog path receives the id instead of generating one.
            int lId = lBo.GerarIDRequest();
            int lProposta = NovoNumero();
            // Only the target comes from the business object. The parameters below pass event
            // properties and the message as values, so every column checked later comes from this
            // event.
            DatabaseTarget lAlvo = lBo.RetornaConfiguracoesDatabase("logApi");
            lAlvo.Parameters.Add(new DatabaseParameterInfo("p_idreq", "${event-properties:item=idreq}"));
            lAlvo.Parameters.Add(new DatabaseParameterInfo("p_nrprop", "${event-properties:item=nrprop}"));
            lAlvo.Parameters.Add(new DatabaseParameterInfo("p_endpoint", "${event-properties:item=endpoint}"));
            lAlvo.Parameters.Add(new DatabaseParameterInfo("p_metodo", "${event-properties:item=metodo}"));
            lAlvo.Parameters.Add(new DatabaseParameterInfo("p_login", "${event-properties:item=login}"));
            lAlvo.Parameters.Add(new DatabaseParameterInfo("p_body", "${message}"));
            LoggingConfiguration lConfig = new LoggingConfiguration();
            // One rule for all levels, so the Info event below reaches the database target.
            lConfig.AddRuleForAllLevels(lAlvo);

            using (LogFactory lFabrica = new LogFactory(lConfig))
            {
                // Makes NLog throw instead of swallowing target errors, so a failed database write
                // fails the test.
                lFabrica.ThrowExceptions = true;
                LogEventInfo lEvento = new LogEventInfo(LogLevel.Info, "api", "{\"corpo\":1}");
                lEvento.Properties["idreq"] = lId;
                lEvento.Properties["nrprop"] = lProposta;
                lEvento.Properties["endpoint"] = "/nlog/propostas";
                lEvento.Properties["metodo"] = "PATCH";
                lEvento.Properties["login"] = "nlog";
                lFabrica.GetLogger("api").Log(lEvento);
                // Flush before the factory is disposed, so the write is finished before the SELECT
                // below runs.
                lFabrica.Flush();
            }

            DataTable lLinha = fBanco.Consultar("SELECT RQNRPROP, RQENDPOINT, RQMETODO, RQUSUCAD, RQBODY FROM LOGAPIEXT_REQUEST WHERE RQIDREQ = @i", "@i", lId);
            Assert.Equal(lProposta, Convert.ToInt32(lLinha.Rows[0]["RQNRPROP"]));
            Assert.Equal("/nlog/propostas", lLinha.Rows[0]["RQENDPOINT"]);
            Assert.Equal("PATCH", lLinha.Rows[0]["RQMETODO"]);
            Assert.Equal("nlog", lLinha.Rows[0]["RQUSUCAD"]);
            Assert.Equal("{\"corpo\":1}", lLinha.Rows[0]["RQBODY"]);
        }

        [Fact]
        public void Regras_SubstituemOConjuntoEVoltamComoRegrasEComoTuplas()
        {
            BoLogAPI lBo = new BoLogAPI();
            // Inserts a rule that the next call must remove, showing that AtualizarRegras replaces
            // the whole set rather than adding to it.
            lBo.AtualizarRegras(new[] { new RegraLogApi { Endpoint = "/antiga", Nivel = 9 } });

            lBo.AtualizarRegras(new IRegraLogApi[] {
                new RegraLogApi { Endpoint = "/b/propostas", Nivel = 2 },
                new RegraLogApi { Endpoint = "/a/clientes", Nivel = 1 } });
            // The two rules were saved in the order /b then /a but are read back as /a then /b, so
            // ConsultarRegras sorts by endpoint.
            List<IRegraLogApi> lRegras = lBo.ConsultarRegras().ToList();
#pragma warning disable CS0612
            // Read before the tuple update, so it shows the same two rules as ConsultarRegras.
            List<Tuple<string, int>> lTuplas = lBo.ConsultarParametrosLog();
            // Replaces the set again through the tuple form. The single rule read afterwards
            // proves this replaced the set too.
            lBo.AtualizarParametrosLog(new List<Tuple<string, int>> { Tuple.Create("/tupla", 3) });
#pragma warning restore CS0612

            Assert.Equal(new[] { "/a/clientes", "/b/propostas" }, lRegras.Select(r => r.Endpoint).ToArray());
            Assert.Equal(new[] { 1, 2 }, lRegras.Select(r => r.Nivel).ToArray());
            Assert.Equal(new[] { Tuple.Create("/a/clientes", 1), Tuple.Create("/b/propostas", 2) }, lTuplas.ToArray());
            IRegraLogApi lUnica = Assert.Single(lBo.ConsultarRegras());
            Assert.Equal("/tupla", lUnica.Endpoint);
            Assert.Equal(3, lUnica.Nivel);
        }

        #endregion

        #region => BoLogNaoPerturbe

        [Fact]
        public void IncluirLogConsultaNaoPerturbe_GravaAConsulta()
        {
            int lPromotora = CriarPromotora();

            // Each promotora is new, so the code filter alone isolates this test's row.
            new BoLogNaoPerturbe().IncluirLogConsultaNaoPerturbe("988887777", "PROPOSTA", "11", "12345678901", "FONE", "np1", lPromotora);

            DataTable lLinhas = fBanco.Consultar("SELECT LNFONE, LNORIGEM, LNDDD, LNCPF, LNTPCONS, LNLOGIN, LNDTCONS FROM LOG_NAOPERTURBE WHERE LNCODPROM = @p", "@p", lPromotora);
            DataRow lLinha = Assert.Single(lLinhas.Rows.Cast<DataRow>());
            Assert.Equal(new object[] { "988887777", "PROPOSTA", "11", "12345678901", "FONE", "np1" },
                new[] { lLinha["LNFONE"], lLinha["LNORIGEM"], lLinha["LNDDD"], lLinha["LNCPF"], lLinha["LNTPCONS"], lLinha["LNLOGIN"] });
            // Only the date part is checked. The business object sets the time itself, and it
            // cannot be predicted exactly.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(lLinha["LNDTCONS"]).Date);
        }

        [Fact]
        public void ConsultarRelatorioDeConsultas_TrazAsConsultasDaPromotoraNoPeriodoEDoTipo()
        {
            BoLogNaoPerturbe lBo = new BoLogNaoPerturbe();
            int lPromotora = CriarPromotora();
            lBo.IncluirLogConsultaNaoPerturbe("911110001", "TELA", "21", "11111111111", "FONE", "np", lPromotora);
            lBo.IncluirLogConsultaNaoPerturbe("911110002", "TELA", "21", "22222222222", "FONE", "np", lPromotora);
            lBo.IncluirLogConsultaNaoPerturbe("911110003", "TELA", "21", "33333333333", "CPF", "np", lPromotora);
            // Same day and type but a different promotora, so it must not be in any result.
            lBo.IncluirLogConsultaNaoPerturbe("911110004", "TELA", "21", "44444444444", "FONE", "np", CriarPromotora());

            // Filtering by "FONE" skips the "CPF" lookup. An empty type on the next line returns
            // all three of this promotora's rows.
            DataTable lFone = lBo.ConsultarRelatorioDeConsultas(lPromotora, DateTime.Today, DateTime.Today, "FONE").Tables[0];
            DataTable lTodos = lBo.ConsultarRelatorioDeConsultas(lPromotora, DateTime.Today, DateTime.Today, "").Tables[0];
            DataTable lAmanha = lBo.ConsultarRelatorioDeConsultas(lPromotora, DateTime.Today.AddDays(1), DateTime.Today.AddDays(1), "").Tables[0];

            Assert.Equal(new[] { "911110001", "911110002" }, lFone.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["Telefone"])).ToArray());
            // The report shows the promotora's name, not its code, in the Promotora column.
            Assert.Equal(fBanco.ConsultarValor("SELECT PRNOMEPROM FROM PROMOTORA WHERE PRCODPROM = @p", "@p", lPromotora), lFone.Rows[0]["Promotora"]);
            Assert.Equal(3, lTodos.Rows.Count);
            Assert.Empty(lAmanha.Rows);
        }

        #endregion

        #region => BoListaRestritiva

        [Fact]
        public void ListaRestritiva_LeTodasAsEntradasEUmCpf()
        {
            BoListaRestritiva lBo = new BoListaRestritiva();
            string lCpf1 = NovoCpf();
            string lCpf2 = NovoCpf();
            lBo.IncluirRestritiva(NovaRestritiva(lCpf1, TipoSituacao.Ativo, "fraude", TiposComando.Manual));
            // Two entries with different status, reason and command type, so the fields read back
            // cannot be mixed up.
            lBo.IncluirRestritiva(NovaRestritiva(lCpf2, TipoSituacao.Inativo, "pedido", TiposComando.Arquivo));

            ListaRestritiva lLista = lBo.ObterListaRestritiva();
            Restritiva lUma = lBo.ConsultarRestritiva(lCpf2);

            // Sorting by a bool puts false first, so the lCpf1 entry comes first and the lCpf2
            // entry second.
            List<Restritiva> lMinhas = lLista.Where(r => r.Cpf == lCpf1 || r.Cpf == lCpf2).OrderBy(r => r.Cpf == lCpf2).ToList();
            Assert.Equal(2, lMinhas.Count);
            Assert.Equal("fraude", lMinhas[0].Motivo);
            Assert.Equal(TiposComando.Manual, lMinhas[0].TipoComando);
            Assert.Equal(lCpf2, lUma.Cpf);
            Assert.Equal(TipoSituacao.Inativo, lUma.Status);
            Assert.Equal("pedido", lUma.Motivo);
            // "cadastro" is the user that NovaRestritiva sets on every entry it builds.
            Assert.Equal("cadastro", lUma.UsuarioCadastro);
            Assert.Equal(TiposComando.Arquivo, lUma.TipoComando);
        }

        [Fact]
        public void AlterarRestritiva_MudaAEntradaDoCpf()
        {
            BoListaRestritiva lBo = new BoListaRestritiva();
            string lCpf = NovoCpf();
            string lOutro = NovoCpf();
            Restritiva lIncluida = NovaRestritiva(lCpf, TipoSituacao.Ativo, "antes", TiposComando.Manual);
            // A fixed value with no fractional seconds, so the equality check later does not
            // depend on how the column stores sub-second precision.
            lIncluida.DataCadastro = new DateTime(2024, 3, 5, 10, 20, 30);
            lBo.IncluirRestritiva(lIncluida);
            // A second CPF whose entry must stay untouched, showing that AlterarRestritiva changes
            // only the matching CPF.
            lBo.IncluirRestritiva(NovaRestritiva(lOutro, TipoSituacao.Ativo, "outro", TiposComando.Manual));

            // Lida, editada e gravada: a data de cadastro lida volta ao banco como estava.
            Restritiva lAlterada = lBo.ConsultarRestritiva(lCpf);
            lAlterada.Status = TipoSituacao.Pendente;
            lAlterada.Motivo = "depois";
            lAlterada.TipoComando = TiposComando.Arquivo;
            lAlterada.UsuarioCadastro = "alteracao";
            // Saves the object as it was read back, including the stored DataCadastro, along with
            // the four changed fields.
            lBo.AlterarRestritiva(lAlterada);

            Restritiva lLida = lBo.ConsultarRestritiva(lCpf);
            // The insert date survives the update because it went back unchanged, and the other
            // fields take their new values.
            Assert.Equal(lIncluida.DataCadastro, lLida.DataCadastro);
            Assert.Equal(TipoSituacao.Pendente, lLida.Status);
            Assert.Equal("depois", lLida.Motivo);
            Assert.Equal("alteracao", lLida.UsuarioCadastro);
            Assert.Equal(TiposComando.Arquivo, lLida.TipoComando);
            // The other CPF still has its original reason.
            Assert.Equal("outro", lBo.ConsultarRestritiva(lOutro).Motivo);
        }

        #endregion

        #region => BoApiToken e BoBigData

        [Fact]
        public void ApiToken_GuardaELeOTokenMaisNovoDoSistema()
        {
            BoApiToken lBo = new BoApiToken();
            string lSistema = "SIS" + Unico();
            DateTime lAntes = DateTime.Now.AddSeconds(-1);
            // Two tokens for the same system. ConsultarToken must return the later one, which has
            // 3600 seconds.
            lBo.IncluirToken(lSistema, "Bearer", 600, "acesso-velho", "refresh-velho", "tk");
            lBo.IncluirToken(lSistema, "Bearer", 3600, "acesso-novo", "refresh-novo", "tk");
            // A token for another system, which must not be returned for lSistema.
            lBo.IncluirToken("SIS" + Unico(), "Bearer", 60, "de-outro-sistema", "x", "tk");

            APIToken lToken = lBo.ConsultarToken(lSistema);

            Assert.Equal(lSistema, lToken.Sistema);
            Assert.Equal("Bearer", lToken.token_type);
            Assert.Equal(3600, lToken.expires_in);
            Assert.Equal("acesso-novo", lToken.access_token);
            Assert.Equal("refresh-novo", lToken.refresh_token);
            Assert.True(lToken.IDToken > 0);
            Assert.InRange(lToken.DataHoraCadastro, lAntes, DateTime.Now.AddSeconds(1));
            // The expiry is the insert time plus expires_in seconds: 3600 seconds from the later
            // token gives exactly one hour.
            Assert.Equal(lToken.DataHoraCadastro.AddHours(1), lToken.DataDeValidade);
        }

        [Fact]
        public void BigData_GuardaEDevolveAsRespostasDeCadaMetodo()
        {
            BoBigData lBo = new BoBigData();
            string lCpf = NovoCpf();
            // One cached answer per method under the same CPF. Each Consulta method below reads
            // only the answer stored for its own method.
            lBo.IncluirConsultaBigData("bd", MetodosCrediLink.CompletaFone, lCpf,
                "{\"Result\":[{\"MatchKeys\":\"doc\",\"BasicData\":{\"Name\":\"MARIA SILVA\",\"TaxIdNumber\":\"" + lCpf + "\"}}]}");
            lBo.IncluirConsultaBigData("bd", MetodosCrediLink.EnderecosFone, lCpf,
                "{\"Result\":[{\"ExtendedAddresses\":{\"Addresses\":[{\"City\":\"RECIFE\"},{\"City\":\"OLINDA\"}]}}]}");
            lBo.IncluirConsultaBigData("bd", MetodosCrediLink.DadosTelefone, lCpf,
                "{\"Result\":[{\"RegistrationData\":{\"BasicData\":{\"Name\":\"MARIA S\"}}}]}");

            // Passing 0 as the sequence returns the most recent stored answer, as the sequence
            // test below shows.
            BigDataResponseDadosBasicos lBasicos = lBo.ConsultaBigDataDadosBasicos(lCpf, 0);
            BigDataResponseEnderecos lEnderecos = lBo.ConsultaBigDataEnderecos(lCpf, 0);
            BigDataResponseRegistrationData lTelefone = lBo.ConsultaBigDataTelefone(lCpf, 0);

            Assert.Equal("MARIA SILVA", lBasicos.Result[0].BasicData.Name);
            Assert.Equal(lCpf, lBasicos.Result[0].BasicData.TaxIdNumber);
            // The whole Addresses array comes back, in the order it was stored.
            Assert.Equal(new[] { "RECIFE", "OLINDA" }, lEnderecos.Result[0].ExtendedAddresses.Addresses.Select(a => a.City).ToArray());
            Assert.Equal("MARIA S", lTelefone.Result[0].RegistrationData.BasicData.Name);
        }

        #endregion

        #region => Regras

        [Fact]
        public void Consultas_QueNaoAchamNada_DevolvemNulo()
        {
            string lCpf = NovoCpf();

            // int.MaxValue is used as an id no webhook has, so the lookup returns null instead of
            // throwing.
            Assert.Null(new BoLogAPI().ConsultarLogWebHookIDRequisicao(int.MaxValue));
            Assert.Null(new BoListaRestritiva().ConsultarRestritiva(lCpf));
            Assert.Null(new BoApiToken().ConsultarToken("SIS" + Unico()));
            // A fresh CPF has no cache entry, so the lookup returns null rather than an empty
            // response.
            Assert.Null(new BoBigData().ConsultaBigDataDadosBasicos(lCpf, 0));
        }

        [Fact]
        public void BigData_OSequencialEscolheAConsultaEOMetodoSeparaAsRespostas()
        {
            BoBigData lBo = new BoBigData();
            string lCpf = NovoCpf();
            lBo.IncluirConsultaBigData("bd", MetodosCrediLink.CompletaFone, lCpf, "{\"Result\":[{\"BasicData\":{\"Name\":\"PRIMEIRA\"}}]}");
            // Reads the sequence number of the first answer before the second is stored, so the
            // earlier answer can be asked for by number.
            int lPrimeira = Convert.ToInt32(fBanco.ConsultarValor("SELECT MAX(BDNRSEQ) FROM BIGDATA WHERE BDCHAVE = @c", "@c", lCpf));
            lBo.IncluirConsultaBigData("bd", MetodosCrediLink.CompletaFone, lCpf, "{\"Result\":[{\"BasicData\":{\"Name\":\"SEGUNDA\"}}]}");
            string lSoEndereco = NovoCpf();
            // This CPF has only an addresses answer, stored with an empty Result array.
            lBo.IncluirConsultaBigData("bd", MetodosCrediLink.EnderecosFone, lSoEndereco, "{\"Result\":[]}");

            Assert.Equal("SEGUNDA", lBo.ConsultaBigDataDadosBasicos(lCpf, 0).Result[0].BasicData.Name);
            // Passing a specific sequence number returns that stored answer. Passing 0 returned
            // the newer one.
            Assert.Equal("PRIMEIRA", lBo.ConsultaBigDataDadosBasicos(lCpf, lPrimeira).Result[0].BasicData.Name);
            // The other methods find nothing for this CPF and return null. The addresses lookup
            // returns an object even though Result is empty.
            Assert.Null(lBo.ConsultaBigDataDadosBasicos(lSoEndereco, 0));
            Assert.Null(lBo.ConsultaBigDataTelefone(lSoEndereco, 0));
            Assert.NotNull(lBo.ConsultaBigDataEnderecos(lSoEndereco, 0));
        }

        #endregion

        #region => Apoio

        /// <summary>
        /// Número de proposta que nenhum outro teste usa (os logs não exigem a proposta).
        /// </summary>
        private static int NovoNumero()
        {
            // The counter moves by 1000 per call and the random part stays below 1000, so two
            // calls in one run never collide. For example, the third call gives a number from
            // 100003000 to 100003999. It stays within int range until the counter passes about two
            // million.
            return 100000000 + Interlocked.Increment(ref fContador) * 1000 + new Random().Next(1000);
        }

        private static string NovoCpf()
        {
            // A Guid has 16 bytes. Each byte becomes the digit of its value mod 10, so a byte of
            // 58 becomes '8'. The first 11 digits form the CPF, random enough that tests rarely
            // share one.
            return String.Concat(Guid.NewGuid().ToByteArray().Select(b => (char)('0' + b % 10))).Substring(0, 11);
        }

        private int CriarPromotora()
        {
            // Creates a new matriz and then a promotora under it with a unique name, and returns
            // the promotora's code. Each test gets its own promotora.
            return CadastroHierarquia.IncluirPromotora(CadastroHierarquia.IncluirMatriz(fBanco), "Promotora " + Unico(),
                CadastroHierarquia.Digitos(14), "x", "");
        }

        private static Restritiva NovaRestritiva(string pCpf, TipoSituacao pStatus, string pMotivo, TiposComando pComando)
        {
            // DataCadastro is set to now by default. The update test replaces it with a fixed
            // value before inserting.
            return new Restritiva
            {
                Cpf = pCpf,
                Status = pStatus,
                DataCadastro = DateTime.Now,
                UsuarioCadastro = "cadastro",
                Motivo = pMotivo,
                TipoComando = pComando
            };
        }

        #endregion
    }
}
