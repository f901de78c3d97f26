/*
 * End-to-end tests that drive BoEsteira and BoFormalizacao against the database shared through
 * BancoFixture's collection. They cover creating and paging esteiras, replacing their activities,
 * reading and generating the UML diagram, the CSV export, and the checks
 * CriticarAcionamentoProposta runs before a proposal action. The helpers at the end work together:
 * Atividade builds an activity in memory, CriarEsteira persists a list of them on a fresh esteira,
 * and CriarProposta registers a proposal whose product points at that esteira, optionally adding a
 * step at a later activity. Every name carries Unico(), so assertions filter shared tables down to
 * the rows this test made.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TELVOVIO.BPOAcesso.DML;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.DML.Exceptions;
using TELVOVIO.BPOCartao.Tests.Infra;
using Xunit;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using static TELVOVIO.BPOCartao.Tests.Infra.BancoFixture;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// Esteiras (BoEsteira) e formalizações (BoFormalizacao) de ponta a ponta: procedimentos de
    /// db/70_esteira.sql (e, para a atividade atual e os passos da proposta, de db/60_proposta.sql).
    /// Cada teste cria as suas esteiras, propostas e modelos, com nomes únicos.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class EsteiraTests
    {
        /// <summary>
        /// Default maximum approval time set by Atividade; as the last second of the day it keeps
        /// the hour limit out of the way, unlike the "00:00" used in
        /// CriticarAcionamentoProposta_ErrosDeAprovacao to force the overrun error.
        /// </summary>
        private const string HORA_LIVRE = "23:59:59";

        /// <summary>
        /// Shared fixture, used for raw SQL through Executar and handed to PropostaApoio and
        /// CadastroHierarquia.IncluirUsuario.
        /// </summary>
        private readonly BancoFixture fBanco;

        /// <summary>
        /// xUnit passes the single fixture instance of the BancoFixture.COLECAO collection to every
        /// test class in it.
        /// </summary>
        public EsteiraTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        #region => Jobs: BoEsteira

        /// <summary>
        /// Creation must return a positive code, and renaming keeps that code; CodigoENomeEsteira
        /// joins code and name with " - ", so code 42 renamed to "Esteira x nova" reads "42 -
        /// Esteira x nova".
        /// </summary>
        [Fact]
        public void IncluirAlterarConsultarEsteira_GravaERenomeiaOModelo()
        {
            BoEsteira lBo = new BoEsteira();
            string lNome = "Esteira " + Unico();

            int lCodigo = lBo.IncluirEsteira(new Esteira { NomeEsteira = lNome });
            Assert.True(lCodigo > 0);
            Assert.Equal(lNome, lBo.ConsultarEsteira(lCodigo).NomeEsteira);

            lBo.AlterarEsteira(new Esteira { CodigoEsteira = lCodigo, NomeEsteira = lNome + " nova" });

            Esteira lEsteira = lBo.ConsultarEsteira(lCodigo);
            Assert.Equal(lCodigo, lEsteira.CodigoEsteira);
            Assert.Equal(lNome + " nova", lEsteira.NomeEsteira);
            Assert.Equal(lCodigo + " - " + lNome + " nova", lEsteira.CodigoENomeEsteira);
        }

        /// <summary>
        /// The three names share one marker and end in A, B, C, so insertion order and name order
        /// agree and both the full list and the pages can be compared as exact sequences.
        /// </summary>
        [Fact]
        public void ListaEListaPaginada_TrazemAsEsteirasPorNomeEmPaginasEAContagem()
        {
            BoEsteira lBo = new BoEsteira();
            string lMarca = Unico();
            int lA = lBo.IncluirEsteira(new Esteira { NomeEsteira = "Pag " + lMarca + " A" });
            int lB = lBo.IncluirEsteira(new Esteira { NomeEsteira = "Pag " + lMarca + " B" });
            int lC = lBo.IncluirEsteira(new Esteira { NomeEsteira = "Pag " + lMarca + " C" });

            Esteiras lTodas = lBo.ConsultarListaEsteiras();
            Assert.Equal(new[] { lA, lB, lC }, lTodas.Where(e => e.NomeEsteira.Contains(lMarca)).Select(e => e.CodigoEsteira));

            // Arguments are code filter, name filter, start offset and page size; code 0 applies
            // no code filter, so offset 0 size 2 gives A and B, and offset 2 size 2 leaves only C.
            Esteiras lPagina1 = lBo.ConsultarEsteira_ListaPaginada(0, lMarca, 0, 2);
            Esteiras lPagina2 = lBo.ConsultarEsteira_ListaPaginada(0, lMarca, 2, 2);
            Assert.Equal(new[] { lA, lB }, lPagina1.Select(e => e.CodigoEsteira));
            Assert.Equal(new[] { "Pag " + lMarca + " C" }, lPagina2.Select(e => e.NomeEsteira));
            // The count ignores paging and reports all 3 matches of the marker.
            Assert.Equal(3, lBo.ConsultarEsteira_QtdListaPaginada(0, lMarca));

            // O código filtra junto com o nome.
            Assert.Equal(new[] { lB }, lBo.ConsultarEsteira_ListaPaginada(lB, lMarca, 0, 10).Select(e => e.CodigoEsteira));
            // With both filters, only esteira B matches, so the count drops to 1.
            Assert.Equal(1, lBo.ConsultarEsteira_QtdListaPaginada(lB, lMarca));
        }

        /// <summary>
        /// The second call must replace the first set, not merge into it: activities 1 and 2
        /// disappear and only 5 and 6 remain.
        /// </summary>
        [Fact]
        public void AtualizarAtividadesEsteira_TrocaOConjuntoInteiroDeAtividades()
        {
            BoEsteira lBo = new BoEsteira();
            int lEsteira = lBo.IncluirEsteira(new Esteira { NomeEsteira = "Ativ " + Unico() });
            lBo.AtualizarAtividadesEsteira(lEsteira, "login1", Lista(Atividade(1, "Antiga 1", 2), Atividade(2, "Antiga 2", 0)));

            // Every optional field gets a distinct value so each column's round trip through the
            // database can be checked on its own.
            AtividadeEsteira lNova = Atividade(5, "Análise", 6);
            lNova.NumeroFase = 3;
            lNova.AtividadeAPRF = 7;
            lNova.AtividadeREP = 8;
            lNova.AtividadePEN = 5;
            lNova.SituacaoAPR = "APR";
            lNova.SituacaoREP = "REP";
            lNova.SituacaoPEN = "PEN";
            lNova.ProcessoEsteira = ProcessoEsteira.BankSoftIntegracaoBackOffice;
            lNova.AcaoRepProcessoEsteira = TipoAcaoProcessoEsteira.FinalizarEsteira;
            lNova.AcaoPenProcessoEsteira = TipoAcaoProcessoEsteira.PararEsteira;
            lNova.ValidaFase = true;
            lNova.ValidaAlcada = true;
            lNova.PermiteAprovacaoConsecutiva = true;
            lNova.PermiteRetornoFluxo = true;
            lNova.PermiteProcessamentoEmLote = true;
            lNova.HoraMaximaAprovacao = "18:30";
            lBo.AtualizarAtividadesEsteira(lEsteira, "login2", Lista(lNova, Atividade(6, "Conferência", 0)));

            AtividadesEsteira lAtividades = lBo.ConsultarAtividadesEsteira(lEsteira);
            Assert.Equal(new[] { 5, 6 }, lAtividades.Select(a => a.NumeroAtividade));
            AtividadeEsteira lLida = lAtividades[0];
            Assert.Equal(lEsteira, lLida.CodigoEsteira);
            Assert.Equal("Análise", lLida.DescricaoAtividade);
            Assert.Equal(3, lLida.NumeroFase);
            Assert.Equal(6, lLida.AtividadeAPR);
            Assert.Equal(7, lLida.AtividadeAPRF);
            Assert.Equal(8, lLida.AtividadeREP);
            Assert.Equal(5, lLida.AtividadePEN);
            Assert.Equal("APR", lLida.SituacaoAPR);
            Assert.Equal("REP", lLida.SituacaoREP);
            Assert.Equal("PEN", lLida.SituacaoPEN);
            Assert.Equal(ProcessoEsteira.BankSoftIntegracaoBackOffice, lLida.ProcessoEsteira);
            // AcaoProcessoEsteira is never set on lNova, so SeguirEsteira here is the default from
            // Atividade.
            Assert.Equal(TipoAcaoProcessoEsteira.SeguirEsteira, lLida.AcaoProcessoEsteira);
            Assert.Equal(TipoAcaoProcessoEsteira.FinalizarEsteira, lLida.AcaoRepProcessoEsteira);
            Assert.Equal(TipoAcaoProcessoEsteira.PararEsteira, lLida.AcaoPenProcessoEsteira);
            Assert.True(lLida.ValidaFase && lLida.ValidaAlcada && lLida.PermiteAprovacaoConsecutiva);
            Assert.True(lLida.PermiteRetornoFluxo && lLida.PermiteProcessamentoEmLote);
            Assert.Equal("18:30", lLida.HoraMaximaAprovacao);
            // The second activity keeps Atividade's defaults, so its boolean flags must read back
            // false.
            Assert.False(lAtividades[1].ValidaFase || lAtividades[1].PermiteRetornoFluxo);
        }

        /// <summary>
        /// Activities chain 1 to 2 to 3 to 0 through their approval targets, and the proposal is
        /// placed at activity 2.
        /// </summary>
        [Fact]
        public void ConsultarAtividades_UmaTodasADaPropostaEAsDaOrigem()
        {
            BoEsteira lBo = new BoEsteira();
            int lEsteira = CriarEsteira(Atividade(1, "Cadastro", 2), Atividade(2, "Análise", 3), Atividade(3, "Fim", 0));
            int lPromotora = CadastroHierarquia.IncluirPromotora(0, "Prom " + Unico(), CadastroHierarquia.Digitos(14), "x", "");
            int lEmpregador = IncluirEmpregador("Empr " + Unico());
            // Promotora and employer are passed so the proposal's origin links back to this
            // esteira for ObterAtividadesEsteiraPorOrigem.
            int lProposta = CriarProposta(lEsteira, 2, 0, lPromotora, lEmpregador);

            Assert.Equal(3, lBo.ConsultarAtividadesEsteira(lEsteira).Count);
            Assert.Equal("Análise", lBo.ConsultarAtividadeEsteira(lEsteira, 2).DescricaoAtividade);
            // The current activity is 2 because CriarProposta added a step there; its approval
            // target is 3.
            AtividadeEsteira lAtual = lBo.ConsultarAtividadeEsteiraProposta(lProposta);
            Assert.Equal(lEsteira, lAtual.CodigoEsteira);
            Assert.Equal(2, lAtual.NumeroAtividade);
            Assert.Equal(3, lAtual.AtividadeAPR);

            // Results come back as a raw DataSet, so rows are read by column name (ETNRATIV for
            // the activity number, EMCODEST for the esteira).
            DataTable lOrigem = lBo.ObterAtividadesEsteiraPorOrigem(lPromotora, lEmpregador).Tables[0];
            Assert.Equal(new[] { 1, 2, 3 }, lOrigem.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ETNRATIV"])));
            Assert.All(lOrigem.Rows.Cast<DataRow>(), r => Assert.Equal(lEsteira, Convert.ToInt32(r["EMCODEST"])));
            // Shifting the employer code by 100000 targets an origin with no link, which must
            // yield an empty table.
            Assert.Empty(lBo.ObterAtividadesEsteiraPorOrigem(lPromotora, lEmpregador + 100000).Tables[0].Rows);
        }

        /// <summary>
        /// The stored diagram is returned verbatim, while GerarDiagramaEsteira builds one by
        /// walking from activity 1 along the approval targets.
        /// </summary>
        [Fact]
        public void Diagrama_LidoDoBancoEGeradoDasAtividades()
        {
            BoEsteira lBo = new BoEsteira();
            string lNome = "Diag " + Unico();
            int lEsteira = lBo.IncluirEsteira(new Esteira { NomeEsteira = lNome });
            // The diagram column is written with plain SQL and must come back unchanged.
            fBanco.Executar("UPDATE ESTEIRA SET UML_ESTEIRA = @u WHERE EMCODEST = @e", "@u", "@startuml\nstart\n@enduml", "@e", lEsteira);

            Assert.Equal("@startuml\nstart\n@enduml", lBo.ConsultarDiagramaEsteira(lEsteira));

            // The activities carry the esteira code so the generated title can show "code - name"
            // as read from the database.
            AtividadeEsteira l1 = Atividade(1, "Cadastro", 2, lEsteira);
            l1.ProcessoEsteira = ProcessoEsteira.BankSoftPropostaCadastro;
            AtividadeEsteira l2 = Atividade(2, "Análise", 0, lEsteira);
            // Activity 2 has approval target 0 but an AprovacaoF target of 3, and the expected
            // output shows the walk continuing to 3 through it.
            l2.AtividadeAPRF = 3;
            l2.ProcessoEsteira = ProcessoEsteira.NaoDefinido;
            AtividadeEsteira l3 = Atividade(3, "Fim", 3, lEsteira);
            l3.ProcessoEsteira = ProcessoEsteira.BankSoftIntegracaoBackOffice;
            AtividadeEsteira lFora = Atividade(9, "Fora do caminho", 0, lEsteira);

            // The list is given out of order (3, 9, 2, 1); the output still starts at 1, and
            // activity 9, reached by no target, is left out.
            string lUml = BoEsteira.GerarDiagramaEsteira(new List<AtividadeEsteira> { l3, lFora, l2, l1 });

            // Process arrows are labelled with the system name as prefix; NaoDefinido on activity
            // 2 produces no arrow line.
            string lSistema = TELVOVIO.Clientes.Sigla.NomeSistema;
            string[] lEsperado = {
                "@startuml", "title " + lEsteira + " - " + lNome, "start",
                ":1 - Cadastro;", "-> " + lSistema + " - Visualizar Proposta;",
                ":2 - Análise;",
                ":3 - Fim;", "-> " + lSistema + " - Integração BackOffice;",
                "stop", "@enduml" };
            // Splitting on Environment.NewLine while dropping empty entries makes the comparison
            // ignore blank lines.
            Assert.Equal(lEsperado, lUml.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Exports for a login created by IncluirUsuario must include this esteira's activities
        /// with their descriptions, and an unknown login must yield an empty table.
        /// </summary>
        [Fact]
        public void GetDataSetToCSV_ExportaAsAtividadesDasEsteirasParaUmLoginConhecido()
        {
            int lEsteira = CriarEsteira(Atividade(1, "Cadastro", 2), Atividade(2, "Fim", 0));
            string lLogin = CadastroHierarquia.IncluirUsuario(fBanco, null, null, null);

            DataTable lCsv = new BoEsteira().GetDataSetToCSV(lLogin).Tables[0];
            DataRow[] lMinhas = lCsv.Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r["CODIGO_ESTEIRA"]) == lEsteira).ToArray();
            Assert.Equal(new[] { "Cadastro", "Fim" }, lMinhas.Select(r => Convert.ToString(r["DESCRICAO"])));

            Assert.Empty(new BoEsteira().GetDataSetToCSV("ninguem" + Unico()).Tables[0].Rows);
        }

        /// <summary>
        /// Activity 1 sits in phase 3 with phase validation on; the user's Fases include "03", and
        /// user 500 differs from the proposal's creator 400, so both approval and rejection pass
        /// and return the current activity with its target fields.
        /// </summary>
        [Fact]
        public void CriticarAcionamentoProposta_DevolveAAtividadeAtualQuandoAAcaoEPermitida()
        {
            AtividadeEsteira l1 = Atividade(1, "Análise", 2);
            l1.NumeroFase = 3;
            l1.ValidaFase = true;
            l1.SituacaoAPR = "APR";
            l1.AtividadeREP = 9;
            l1.SituacaoREP = "REP";
            int lEsteira = CriarEsteira(l1, Atividade(2, "Conferência", 0));
            int lProposta = CriarProposta(lEsteira, 1, 400);
            // Phases are listed as two-digit strings, so "03" is the entry that matches NumeroFase
            // 3.
            Usuario lUsuario = new Usuario { CodigoUsuario = 500, AlcadaUsuario = new AlcadaUsuario { Fases = new[] { "01", "03" } } };

            AtividadeEsteira lAprovar = new BoEsteira().CriticarAcionamentoProposta(lProposta, TipoAcaoEsteira.Aprovar, lUsuario);
            AtividadeEsteira lReprovar = new BoEsteira().CriticarAcionamentoProposta(lProposta, TipoAcaoEsteira.Reprovar, lUsuario, 5);

            Assert.Equal(lEsteira, lAprovar.CodigoEsteira);
            Assert.Equal(1, lAprovar.NumeroAtividade);
            Assert.Equal(2, lAprovar.AtividadeAPR);
            Assert.Equal("APR", lAprovar.SituacaoAPR);
            Assert.Equal(9, lReprovar.AtividadeREP);
            Assert.Equal("REP", lReprovar.SituacaoREP);
        }

        #endregion

        #region => Jobs: BoFormalizacao

        /// <summary>
        /// Id 0 creates a new model; the arguments are name, document name, document type,
        /// template, folder, the selfie, identification and liveness flags, extra document, tags
        /// and login.
        /// </summary>
        [Fact]
        public void IncluirFormalizacao_GravaOModeloESuasTagsEConsultarDevolveTudo()
        {
            BoFormalizacao lBo = new BoFormalizacao();
            string lNome = "Form " + Unico();

            int lId = lBo.IncluirFormalizacao(0, lNome, "contrato.pdf", "CCB", "tpl-1", "pasta-1", true, false, true,
                "comprovante", Tags("NOME", "CPF"), "criador");

            Assert.True(lId > 0);
            Formalizacao lForm = lBo.ConsultarFormalizacao(lId);
            Assert.Equal(lId, lForm.IDFormalizacao);
            Assert.Equal(lNome, lForm.NomeFormalizacao);
            Assert.Equal("contrato.pdf", lForm.NomeDocumento);
            Assert.Equal("CCB", lForm.TipoDocumento);
            Assert.Equal("tpl-1", lForm.IDTemplate);
            Assert.Equal("pasta-1", lForm.IDPasta);
            Assert.True(lForm.CapturarSelfie);
            Assert.False(lForm.CapturarDocumentoIdentificacao);
            Assert.True(lForm.CapturarLiveness);
            Assert.Equal("comprovante", lForm.DocumentoAdicional);
            Assert.Equal("criador", lForm.LoginUsuario);
            // Tags are sorted before comparing because their read order is not what this test
            // checks; each tag must carry the new id.
            Assert.Equal(new[] { "CPF", "NOME" }, lForm.TAGs.Select(t => t.Chave).OrderBy(c => c));
            Assert.All(lForm.TAGs, t => Assert.Equal(lId, t.IDFormalizacao));
        }

        /// <summary>
        /// A non-zero id updates the existing model and returns that same id.
        /// </summary>
        [Fact]
        public void IncluirFormalizacao_ComIdExistenteAlteraETrocaAsTagsMasNaoAPasta()
        {
            BoFormalizacao lBo = new BoFormalizacao();
            int lId = lBo.IncluirFormalizacao(0, "Form " + Unico(), "a.pdf", "CCB", "tpl-1", "pasta-1", false, false, false,
                "", Tags("A", "B"), "criador");

            int lMesmo = lBo.IncluirFormalizacao(lId, "Renomeado", "b.pdf", "ADF", "tpl-2", "pasta-2", false, true, false,
                "extra", Tags("C"), "alterador");

            Assert.Equal(lId, lMesmo);
            Formalizacao lForm = lBo.ConsultarFormalizacao(lId);
            Assert.Equal("Renomeado", lForm.NomeFormalizacao);
            Assert.Equal("b.pdf", lForm.NomeDocumento);
            Assert.Equal("tpl-2", lForm.IDTemplate);
            // The folder stays "pasta-1" although "pasta-2" was passed, so updating never changes
            // IDPasta.
            Assert.Equal("pasta-1", lForm.IDPasta);
            Assert.True(lForm.CapturarDocumentoIdentificacao);
            // Tags A and B are replaced by C alone, not added to.
            Assert.Equal(new[] { "C" }, lForm.TAGs.Select(t => t.Chave));
        }

        /// <summary>
        /// The list returns models in insertion order, and TAGs stays null there even for the model
        /// created with tag X.
        /// </summary>
        [Fact]
        public void ConsultarListaFormalizacao_TrazOsModelosSemTags()
        {
            BoFormalizacao lBo = new BoFormalizacao();
            string lMarca = Unico();
            int l1 = lBo.IncluirFormalizacao(0, "Lista " + lMarca + " 1", "a.pdf", "CCB", "t", "p", true, true, true, "", Tags("X"), "u");
            int l2 = lBo.IncluirFormalizacao(0, "Lista " + lMarca + " 2", "b.pdf", "ADF", "t", "p", false, false, false, "", Tags(), "u");

            Formalizacao[] lMinhas = lBo.ConsultarListaFormalizacao().Where(f => f.NomeFormalizacao.Contains(lMarca)).ToArray();

            Assert.Equal(new[] { l1, l2 }, lMinhas.Select(f => f.IDFormalizacao));
            Assert.Equal(new[] { "CCB", "ADF" }, lMinhas.Select(f => f.TipoDocumento));
            Assert.True(lMinhas[0].CapturarSelfie);
            Assert.Null(lMinhas[0].TAGs);
        }

        #endregion

        #region => Regras

        /// <summary>
        /// Lookups with no result differ by method: single items and lists give null, counts give
        /// 0, and both diagram methods give String.Empty.
        /// </summary>
        [Fact]
        public void Consultas_SemResultadoDevolvemNuloOuVazio()
        {
            BoEsteira lBo = new BoEsteira();
            int lVazia = lBo.IncluirEsteira(new Esteira { NomeEsteira = "Vazia " + Unico() });

            Assert.Null(lBo.ConsultarEsteira(-1));
            Assert.Null(lBo.ConsultarEsteira_ListaPaginada(0, "nenhuma " + Unico(), 0, 10));
            Assert.Equal(0, lBo.ConsultarEsteira_QtdListaPaginada(0, "nenhuma " + Unico()));
            // An esteira with no activities yields null rather than an empty collection.
            Assert.Null(lBo.ConsultarAtividadesEsteira(lVazia));
            Assert.Null(lBo.ConsultarAtividadeEsteira(lVazia, 1));
            Assert.Equal(String.Empty, lBo.ConsultarDiagramaEsteira(lVazia));
            Assert.Equal(String.Empty, BoEsteira.GerarDiagramaEsteira(new List<AtividadeEsteira>()));
            Assert.Null(new BoFormalizacao().ConsultarFormalizacao(-1));
        }

        /// <summary>
        /// Both new activities use number 2, so the second insert fails after the old rows are
        /// deleted; keeping "Antiga" requires the deletion and the inserts to be undone together.
        /// </summary>
        [Fact]
        public void AtualizarAtividadesEsteira_ComFalhaDesfazTudoEMantemAsAtividadesAntigas()
        {
            BoEsteira lBo = new BoEsteira();
            int lEsteira = CriarEsteira(Atividade(1, "Antiga", 0));

            // Duas atividades com o mesmo número: a segunda inclusão falha depois da exclusão.
            Assert.ThrowsAny<Exception>(() =>
                lBo.AtualizarAtividadesEsteira(lEsteira, "login", Lista(Atividade(2, "Nova", 0), Atividade(2, "Repetida", 0))));

            Assert.Equal(new[] { "Antiga" }, lBo.ConsultarAtividadesEsteira(lEsteira).Select(a => a.DescricaoAtividade));
        }

        /// <summary>
        /// Activity 1 points to 2 and 2 back to 1; Assert.Throws requires exactly System.Exception
        /// with "Loop" in the message.
        /// </summary>
        [Fact]
        public void GerarDiagramaEsteira_CaminhoEmLacoLancaExcecao()
        {
            int lEsteira = new BoEsteira().IncluirEsteira(new Esteira { NomeEsteira = "Laço " + Unico() });

            Exception lErro = Assert.Throws<Exception>(() => BoEsteira.GerarDiagramaEsteira(
                new List<AtividadeEsteira> { Atividade(1, "Um", 2, lEsteira), Atividade(2, "Dois", 1, lEsteira) }));

            Assert.Contains("Loop", lErro.Message);
        }

        /// <summary>
        /// Warning cases raise MsgWarningException, as opposed to the MsgErroException approval
        /// errors tested below.
        /// </summary>
        [Fact]
        public void CriticarAcionamentoProposta_AvisosDeAcaoNaoPermitida()
        {
            BoEsteira lBo = new BoEsteira();
            AtividadeEsteira lFase = Atividade(1, "Com fase", 2);
            lFase.NumeroFase = 3;
            lFase.ValidaFase = true;
            AtividadeEsteira lFinal = Atividade(2, "Final", 0);
            // Activity 2 ends the esteira by approval target 0 and has no defined action, so a
            // proposal standing there is finished.
            lFinal.AcaoProcessoEsteira = TipoAcaoProcessoEsteira.NaoDefinido;
            int lEsteira = CriarEsteira(lFase, lFinal);
            Usuario lUsuario = new Usuario { CodigoUsuario = 500, AlcadaUsuario = new AlcadaUsuario { Fases = new[] { "01" } } };

            // Esteira 0 gives a product with no esteira, so the proposal is not found for the
            // check.
            int lSemEsteira = CriarProposta(0, 1, 0);
            Assert.Equal("Proposta não localizada",
                Assert.Throws<MsgWarningException>(() => lBo.CriticarAcionamentoProposta(lSemEsteira, TipoAcaoEsteira.Aprovar, lUsuario)).Message);

            int lNoFim = CriarProposta(lEsteira, 2, 400);
            Assert.StartsWith("Proposta Finalizada",
                Assert.Throws<MsgWarningException>(() => lBo.CriticarAcionamentoProposta(lNoFim, TipoAcaoEsteira.Aprovar, lUsuario)).Message);

            // The same proposal and user fail the phase check, yet Pendenciar reports the missing
            // reason first, so that check runs before the phase check.
            int lNaFase = CriarProposta(lEsteira, 1, 400);
            Assert.Equal("Favor informar um Motivo de Recusa!",
                Assert.Throws<MsgWarningException>(() => lBo.CriticarAcionamentoProposta(lNaFase, TipoAcaoEsteira.Pendenciar, lUsuario)).Message);
            // The user's Fases hold only "01" while the activity is in phase 3.
            Assert.StartsWith("Usuário não pode atuar nesta fase",
                Assert.Throws<MsgWarningException>(() => lBo.CriticarAcionamentoProposta(lNaFase, TipoAcaoEsteira.Aprovar, lUsuario)).Message);
            // A user with no AlcadaUsuario at all is refused the same way.
            Assert.StartsWith("Usuário não pode atuar nesta fase",
                Assert.Throws<MsgWarningException>(() => lBo.CriticarAcionamentoProposta(lNaFase, TipoAcaoEsteira.Aprovar, new Usuario { CodigoUsuario = 3 })).Message);
        }

        /// <summary>
        /// Each activity isolates one approval error: approval target 0, a maximum hour of "00:00",
        /// PermiteAprovacaoConsecutiva left false, and an empty maximum hour.
        /// </summary>
        [Fact]
        public void CriticarAcionamentoProposta_ErrosDeAprovacao()
        {
            BoEsteira lBo = new BoEsteira();
            AtividadeEsteira lSemAprovacao = Atividade(1, "Só reprova", 0);
            AtividadeEsteira lForaDoHorario = Atividade(2, "Fora do horário", 3);
            lForaDoHorario.HoraMaximaAprovacao = "00:00";
            AtividadeEsteira lSemConsecutiva = Atividade(3, "Sem consecutiva", 4);
            AtividadeEsteira lSemHorario = Atividade(4, "Sem horário", 1);
            lSemHorario.HoraMaximaAprovacao = "";
            int lEsteira = CriarEsteira(lSemAprovacao, lForaDoHorario, lSemConsecutiva, lSemHorario);
            Usuario lUsuario = new Usuario { CodigoUsuario = 700 };

            int lP1 = CriarProposta(lEsteira, 1, 400);
            Assert.Equal("Essa atividade não permite Aprovar",
                Assert.Throws<MsgErroException>(() => lBo.CriticarAcionamentoProposta(lP1, TipoAcaoEsteira.Aprovar, lUsuario)).Message);

            // The step at activity 2 is made by user 400 while 700 acts, so only the hour limit
            // can fail here.
            int lP2 = CriarProposta(lEsteira, 2, 400);
            Assert.StartsWith("Horário excedeu",
                Assert.Throws<MsgErroException>(() => lBo.CriticarAcionamentoProposta(lP2, TipoAcaoEsteira.Aprovar, lUsuario)).Message);

            // O último passo foi do mesmo usuário; outro usuário pode aprovar.
            int lP3 = CriarProposta(lEsteira, 3, 700);
            Assert.Equal("Essa atividade não permite Aprovação Consecutiva!",
                Assert.Throws<MsgErroException>(() => lBo.CriticarAcionamentoProposta(lP3, TipoAcaoEsteira.Aprovar, lUsuario)).Message);
            // User 701 did not make the last step and gets activity 3 back.
            Assert.Equal(3, lBo.CriticarAcionamentoProposta(lP3, TipoAcaoEsteira.Aprovar, new Usuario { CodigoUsuario = 701 }).NumeroAtividade);

            // Sem horário máximo configurado, a aprovação não tem limite de horário.
            int lP4 = CriarProposta(lEsteira, 4, 400);
            Assert.Equal(4, lBo.CriticarAcionamentoProposta(lP4, TipoAcaoEsteira.Aprovar, lUsuario).NumeroAtividade);
        }

        #endregion

        #region => Apoio

        /// <summary>
        /// Atividade que segue a esteira para pAprovacao, com todas as ações definidas e sem
        /// limite de horário.
        /// </summary>
        private static AtividadeEsteira Atividade(int pNumero, string pDescricao, int pAprovacao, int pEsteira = 0)
        {
            // Defaults: phase 1 with ValidaFase false, so phase checks pass until a test turns
            // them on, no reprove or pending targets, and HORA_LIVRE as hour limit. pEsteira
            // defaults to 0 because AtualizarAtividadesEsteira takes the esteira code as its own
            // argument; the diagram tests pass it so the title can name the esteira.
            return new AtividadeEsteira
            {
                CodigoEsteira = pEsteira,
                NumeroAtividade = pNumero,
                DescricaoAtividade = pDescricao,
                NumeroFase = 1,
                AtividadeAPR = pAprovacao,
                SituacaoAPR = "AND",
                ProcessoEsteira = ProcessoEsteira.BankSoftPropostaCadastro,
                AcaoProcessoEsteira = TipoAcaoProcessoEsteira.SeguirEsteira,
                AcaoRepProcessoEsteira = TipoAcaoProcessoEsteira.FinalizarEsteira,
                AcaoPenProcessoEsteira = TipoAcaoProcessoEsteira.PararEsteira,
                HoraMaximaAprovacao = HORA_LIVRE
            };
        }

        private static AtividadesEsteira Lista(params AtividadeEsteira[] pAtividades)
        {
            return new AtividadesEsteira(pAtividades.ToList());
        }

        /// <summary>
        /// Only Chave is set on each tag; with no arguments the collection is empty.
        /// </summary>
        private static FormalizacaoTAGs Tags(params string[] pChaves)
        {
            FormalizacaoTAGs lTags = new FormalizacaoTAGs();
            foreach (string lChave in pChaves)
                lTags.Add(new FormalizacaoTAG { Chave = lChave });
            return lTags;
        }

        /// <summary>
        /// Esteira nova com as atividades dadas (gravadas pelo BoEsteira).
        /// </summary>
        private static int CriarEsteira(params AtividadeEsteira[] pAtividades)
        {
            BoEsteira lBo = new BoEsteira();
            int lEsteira = lBo.IncluirEsteira(new Esteira { NomeEsteira = "Esteira " + Unico() });
            // The activities are saved under the login "teste".
            lBo.AtualizarAtividadesEsteira(lEsteira, "teste", Lista(pAtividades));
            return lEsteira;
        }

        /// <summary>
        /// Proposta cadastrada por pUsuario (BoProposta) com um produto da esteira pEsteira (0 = sem
        /// esteira); o primeiro passo é na atividade 1 e, com pAtividade > 1, ganha um passo nessa
        /// atividade feito por pUsuario.
        /// </summary>
        private int CriarProposta(int pEsteira, int pAtividade, int pUsuario, int pPromotora = 0, int pEmpregador = 0)
        {
            PropostaApoio lApoio = new PropostaApoio(fBanco);
            // The product is tied to pEsteira (its second output is discarded), a table is built
            // on it, and the proposal is registered by pUsuario with the given promotora and
            // employer.
            int lProposta = lApoio.Registrar(new PropostaApoio.Origem { TabFin = lApoio.CriarTabela(lApoio.CriarProduto(pEsteira, out _)),
                Promotora = pPromotora, Empregador = pEmpregador }, 0, pUsuario);
            // A step made by pUsuario moves the current activity to pAtividade; the
            // consecutive-approval check reads this step's user.
            if (pAtividade > 1)
                new BoProposta().IncluirEsteiraProposta(lProposta, TipoSituacaoProposta.Andamento, 0, pUsuario, pAtividade, TipoAcaoEsteira.Aprovar, ProcessoEsteira.NaoDefinido);
            return lProposta;
        }

        #endregion
    }
}
