/*
 * Exercises the campaign business object end to end against the database fixture shared by the
 * xunit collection. Each test builds its own promoter, campaign types, campaigns and users with
 * unique names, calls BoCampanha, and then narrows every result to its own IDs or names, because
 * other tests write to the same tables. The helpers at the end create that data. Minhas turns a
 * null result into an empty list, so filtering never fails when a query found nothing.
 */
using System;
using System.Data;
using System.Linq;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.Tests.Infra;
using Xunit;
using static TELVOVIO.BPOCartao.Tests.Infra.BancoFixture;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// Campanhas (BoCampanha) de ponta a ponta: procedimentos de db/90_diversos.sql no MariaDB.
    /// Cada teste cria a sua promotora, os seus tipos, campanhas e usuários, com nomes únicos, e
    /// olha só as suas próprias linhas.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class CampanhaTests
    {
        /// <summary>
        /// Kept only so CriarPromotora can hand it to the hierarchy helpers; the same fixture
        /// instance serves every test in the collection.
        /// </summary>
        private readonly BancoFixture fBanco;

        public CampanhaTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        #region => Jobs

        [Fact]
        public void IncluirEAlterarCampanha_GravaTodosOsCamposELeDeVoltaPeloCodigo()
        {
            int lPromotora = CriarPromotora();
            int lTipo1 = CriarTipo("Banner");
            int lTipo2 = CriarTipo("Video");
            BoCampanha lBo = new BoCampanha();

            // A positive ID from the insert is what the later reads and the alteration use to find
            // the row again.
            int lId = lBo.IncluirCampanha(lPromotora, "Campanha Inverno", 5, "png", "P|L", new DateTime(2026, 1, 10),
                new DateTime(2026, 2, 20), lTipo1, true, false, "inverno.png", "cadastrador", "Descrição inicial");

            Assert.True(lId > 0);
            Campanha lLida = lBo.ConsultarCampanhaCodigo(lId);
            Assert.Equal(lId, lLida.ID);
            Assert.Equal(lPromotora, lLida.CodigoPromotora);
            Assert.Equal("Campanha Inverno", lLida.Nome);
            Assert.Equal(5, lLida.IntervaloExibicao);
            Assert.Equal("png", lLida.ExtensaoArquivo);
            Assert.Equal("P|L", lLida.AcessoCampanha);
            Assert.Equal(new DateTime(2026, 1, 10), lLida.DataVigenciaIni);
            Assert.Equal(new DateTime(2026, 2, 20), lLida.DataVigenciaFim);
            // DataCadastro is not passed in; it is set when the row is written, so only its date
            // part is compared with today.
            Assert.Equal(DateTime.Today, lLida.DataCadastro.Date);
            Assert.Equal("cadastrador", lLida.LoginCadastro);
            Assert.Equal(lTipo1, lLida.CodigoTipoCampanha);
            // StartsWith, not Equal, because CriarTipo appends a unique suffix to the description
            // it receives.
            Assert.StartsWith("Banner", lLida.DescricaoTipoCampanha);
            Assert.True(lLida.Obrigatorio);
            Assert.False(lLida.ApenasDownload);
            Assert.Equal("inverno.png", lLida.NomeArquivoOriginal);
            Assert.Equal("Descrição inicial", lLida.Descricao);

            // Every passed field changes here, including the type and both flags. LoginCadastro is
            // still expected to be "cadastrador" afterwards, so the login passed on alteration
            // does not overwrite it.
            lBo.AlterarCampanha(lId, lPromotora, "Campanha Verão", 9, "mp4", "G|O", new DateTime(2026, 3, 1),
                new DateTime(2026, 3, 31), lTipo2, false, true, "verao.mp4", "alterador", "Nova descrição");

            Campanha lAlterada = lBo.ConsultarCampanhaCodigo(lId);
            Assert.Equal("Campanha Verão", lAlterada.Nome);
            Assert.Equal(9, lAlterada.IntervaloExibicao);
            Assert.Equal("mp4", lAlterada.ExtensaoArquivo);
            Assert.Equal("G|O", lAlterada.AcessoCampanha);
            Assert.Equal(new DateTime(2026, 3, 1), lAlterada.DataVigenciaIni);
            Assert.Equal(new DateTime(2026, 3, 31), lAlterada.DataVigenciaFim);
            Assert.Equal(lTipo2, lAlterada.CodigoTipoCampanha);
            Assert.StartsWith("Video", lAlterada.DescricaoTipoCampanha);
            Assert.False(lAlterada.Obrigatorio);
            Assert.True(lAlterada.ApenasDownload);
            Assert.Equal("verao.mp4", lAlterada.NomeArquivoOriginal);
            Assert.Equal("Nova descrição", lAlterada.Descricao);
            Assert.Equal("cadastrador", lAlterada.LoginCadastro);
        }

        [Fact]
        public void CampanhasDoUsuario_SeguemOAcessoEAVigenciaEMarcamAVisualizacao()
        {
            int lPromotora = CriarPromotora();
            // The user is created with a store code, which is expected to match the L in an access
            // string. The G-only campaign must therefore never appear for this login.
            string lLogin = CriarUsuario("USCODLOJA", 1);
            int lVigenteLoja = IncluirCampanha(lPromotora, "Vigente loja", "P|L", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1));
            int lVigenteGerente = IncluirCampanha(lPromotora, "Vigente gerente", "G", DateTime.Today, DateTime.Today);
            int lVencidaLoja = IncluirCampanha(lPromotora, "Vencida loja", "L", DateTime.Today.AddDays(-30), DateTime.Today.AddDays(-1));
            int[] lMinhas = { lVigenteLoja, lVigenteGerente, lVencidaLoja };
            BoCampanha lBo = new BoCampanha();

            // The vigentes query keeps only campaigns whose validity covers today and whose access
            // fits the user. The full user list also returns expired campaigns, but it still
            // applies the access filter.
            Campanha[] lVigentes = Minhas(lBo.ConsultarCampanhaVigente(lLogin), lMinhas);
            Campanha[] lTodas = Minhas(lBo.ConsultarCampanhasUsuario(lLogin), lMinhas);

            // Trace: "Vigente loja" (yesterday to tomorrow, P|L) is the only match. "Vigente
            // gerente" fails on access, and "Vencida loja" ended yesterday.
            Assert.Equal(new[] { lVigenteLoja }, lVigentes.Select(c => c.ID).ToArray());
            Assert.False(lVigentes[0].Visualizado);
            Assert.Equal(new[] { lVigenteLoja, lVencidaLoja }, lTodas.Select(c => c.ID).ToArray());

            // Viewing and confirming are separate calls. The Visualizado flag follows the view,
            // and the confirmation list checked below follows the confirmation.
            lBo.IncluirVisualizacaoCampanha(lVigenteLoja, lLogin);
            lBo.IncluirConfirmacaoCampanha(lVigenteLoja, lLogin);

            Assert.True(Minhas(lBo.ConsultarCampanhaVigente(lLogin), lMinhas)[0].Visualizado);
            Campanha[] lDepois = Minhas(lBo.ConsultarCampanhasUsuario(lLogin), lMinhas);
            Assert.True(lDepois.Single(c => c.ID == lVigenteLoja).Visualizado);
            Assert.False(lDepois.Single(c => c.ID == lVencidaLoja).Visualizado);
            // Zero and an empty string act as no filter for type, name and row limit. Only the
            // unique login narrows the result to this test's single confirmation.
            DataTable lConfirmacoes = lBo.ConsultarConfirmacaoDeLeitura(0, "", lLogin, 0).Tables[0];
            Assert.Equal(lVigenteLoja, Convert.ToInt32(lConfirmacoes.Rows.Cast<DataRow>().Single()["CMIDCAMP"]));
        }

        [Fact]
        public void ListaPaginada_DevolvePaginasETotaisPorSituacao()
        {
            int lPromotora = CriarPromotora();
            // Counted by validity against today: A, B and C (C ends today) are active, and the
            // expired one is inactive. The other promoter's campaign must not show in any count.
            int lA = IncluirCampanha(lPromotora, "Grade A", "P", DateTime.Today.AddDays(-5), DateTime.Today.AddDays(5));
            int lB = IncluirCampanha(lPromotora, "Grade B", "P", DateTime.Today, DateTime.Today.AddDays(10));
            int lC = IncluirCampanha(lPromotora, "Grade C", "L", DateTime.Today.AddDays(-10), DateTime.Today);
            int lVencida = IncluirCampanha(lPromotora, "Grade vencida", "P", DateTime.Today.AddDays(-20), DateTime.Today.AddDays(-10));
            IncluirCampanha(CriarPromotora(), "De outra promotora", "P", DateTime.Today, DateTime.Today);
            BoCampanha lBo = new BoCampanha();

            // Argument order here is promoter, situation, start offset, page size. Offset 0 with
            // size 2 gives A and B; offset 2 gives the remaining C.
            Campanhas lPagina1 = lBo.ConsultarCampanha_ListaPaginada(lPromotora, 0, 0, 2);
            Campanhas lPagina2 = lBo.ConsultarCampanha_ListaPaginada(lPromotora, 0, 2, 2);
            Campanhas lInativas = lBo.ConsultarCampanha_ListaPaginada(lPromotora, 1, 0, 10);

            Assert.Equal(new[] { lA, lB }, lPagina1.Select(c => c.ID).ToArray());
            Assert.Equal(new[] { lC }, lPagina2.Select(c => c.ID).ToArray());
            Assert.Equal("Grade C", lPagina2[0].Nome);
            Assert.Equal("L", lPagina2[0].AcessoCampanha);
            Assert.Equal(new[] { lVencida }, lInativas.Select(c => c.ID).ToArray());
            // Situation 0 counts the three active campaigns, 1 the single expired one, and 2 all
            // four of this promoter.
            Assert.Equal(3, lBo.ConsultarCampanha_QtdListaPaginada(lPromotora, 0));
            Assert.Equal(1, lBo.ConsultarCampanha_QtdListaPaginada(lPromotora, 1));
            Assert.Equal(4, lBo.ConsultarCampanha_QtdListaPaginada(lPromotora, 2));
        }

        [Fact]
        public void ConfirmacaoDeLeitura_FiltraPorNomeELoginELimitaAsLinhas()
        {
            string lNome = "Leitura " + Unico();
            int lTipo = CriarTipo("Aviso");
            int lId = IncluirCampanha(CriarPromotora(), lNome, "L", DateTime.Today, DateTime.Today, lTipo);
            IncluirCampanha(CriarPromotora(), "Outra " + Unico(), "L", DateTime.Today, DateTime.Today, lTipo);
            string lLogin1 = CriarUsuario("USCODLOJA", 1);
            string lLogin2 = CriarUsuario("USCODLOJA", 1);
            BoCampanha lBo = new BoCampanha();
            lBo.IncluirVisualizacaoCampanha(lId, lLogin1);
            lBo.IncluirConfirmacaoCampanha(lId, lLogin1);
            lBo.IncluirConfirmacaoCampanha(lId, lLogin2);

            // Type plus unique name returns one row per confirmed login. The logins are sorted
            // before comparing, because no row order is asserted.
            DataTable lPorNome = lBo.ConsultarConfirmacaoDeLeitura(lTipo, lNome, "", 0).Tables[0];
            DataTable lPorLogin = lBo.ConsultarConfirmacaoDeLeitura(0, lNome, lLogin1, 0).Tables[0];
            // The last argument caps the rows; 1 leaves one of the two confirmations.
            DataTable lLimitado = lBo.ConsultarConfirmacaoDeLeitura(lTipo, lNome, "", 1).Tables[0];

            Assert.Equal(new[] { lLogin1, lLogin2 }, lPorNome.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["LOGIN"])).OrderBy(l => l).ToArray());
            DataRow lLinha = lPorLogin.Rows.Cast<DataRow>().Single();
            Assert.Equal(lId, Convert.ToInt32(lLinha["CMIDCAMP"]));
            Assert.Equal(lNome, Convert.ToString(lLinha["CMNOMECAMP"]));
            Assert.StartsWith("Aviso", Convert.ToString(lLinha["TCDESCRICAO"]));
            Assert.Equal(DateTime.Today, Convert.ToDateTime(lLinha["DTVISUALIZACAO"]).Date);
            Assert.Equal(DateTime.Today, Convert.ToDateTime(lLinha["DTCONFIRMACAO"]).Date);
            Assert.Equal(1, lLimitado.Rows.Count);
        }

        [Fact]
        public void TiposDeCampanha_IncluiListaEExclui()
        {
            string lDescricao1 = "Tipo " + Unico();
            string lDescricao2 = "Tipo " + Unico();
            BoCampanha lBo = new BoCampanha();

            lBo.IncluirTiposCampanha(lDescricao1);
            lBo.IncluirTiposCampanha(lDescricao2);
            CampanhaTipo[] lMeus = lBo.ConsultarTiposCampanha().Where(t => t.Descricao == lDescricao1 || t.Descricao == lDescricao2).ToArray();

            Assert.Equal(new[] { lDescricao1, lDescricao2 }, lMeus.Select(t => t.Descricao).ToArray());
            // Codes are expected to grow in insertion order, and the list is expected to follow
            // that order.
            Assert.True(lMeus[0].Codigo > 0 && lMeus[1].Codigo > lMeus[0].Codigo);

            // Deleting by code removes only that type; the other one must remain.
            lBo.ExcluirTiposCampanha(lMeus[0].Codigo);

            Assert.Equal(new[] { lDescricao2 }, lBo.ConsultarTiposCampanha()
                .Where(t => t.Descricao == lDescricao1 || t.Descricao == lDescricao2).Select(t => t.Descricao).ToArray());
        }

        #endregion

        #region => Regras

        [Fact]
        public void ConsultasSemResultado_DevolvemNuloEZero()
        {
            BoCampanha lBo = new BoCampanha();
            int lPromotoraSemCampanha = CriarPromotora();
            string lLoginInexistente = "semlogin" + Unico();

            // int.MaxValue is used as an ID that no test ever creates.
            Assert.Null(lBo.ConsultarCampanhaCodigo(int.MaxValue));
            Assert.Null(lBo.ConsultarCampanhaVigente(lLoginInexistente));
            Assert.Null(lBo.ConsultarCampanhasUsuario(lLoginInexistente));
            // Empty results come back as null lists rather than empty ones, while the count comes
            // back as 0.
            Assert.Null(lBo.ConsultarCampanha_ListaPaginada(lPromotoraSemCampanha, 2, 0, 10));
            Assert.Equal(0, lBo.ConsultarCampanha_QtdListaPaginada(lPromotoraSemCampanha, 2));
        }

        #endregion

        #region => Apoio

        private int CriarPromotora()
        {
            // Each promoter hangs on a matriz created just for it, so tests never share hierarchy
            // rows.
            return CadastroHierarquia.IncluirPromotora(CadastroHierarquia.IncluirMatriz(fBanco), "Promotora " + Unico(),
                CadastroHierarquia.Digitos(14), "x", "");
        }

        /// <summary>
        /// Tipo novo pela BoCampanha; o código vem da lista (descrição única).
        /// </summary>
        private static int CriarTipo(string pDescricao)
        {
            string lDescricao = pDescricao + " " + Unico();
            BoCampanha lBo = new BoCampanha();
            lBo.IncluirTiposCampanha(lDescricao);
            // Single throws unless the unique description is listed exactly once, which also
            // checks that the insert happened.
            return lBo.ConsultarTiposCampanha().Single(t => t.Descricao == lDescricao).Codigo;
        }

        private static int IncluirCampanha(int pPromotora, string pNome, string pAcesso, DateTime pIni, DateTime pFim, int pTipo = 0)
        {
            // Fixed values: interval 3, jpg, neither mandatory nor download-only. pTipo defaults
            // to 0 when a test does not care about the type.
            return new BoCampanha().IncluirCampanha(pPromotora, pNome, 3, "jpg", pAcesso, pIni, pFim, pTipo, false, false,
                "arquivo.jpg", "teste", "descrição");
        }

        /// <summary>
        /// Só as campanhas deste teste (outros testes gravam no mesmo banco).
        /// </summary>
        private static Campanha[] Minhas(Campanhas pCampanhas, int[] pIds)
        {
            // The order of BoCampanha's result is kept, so assertions on ID order also check the
            // ordering of the query.
            return (pCampanhas ?? new Campanhas()).Where(c => pIds.Contains(c.ID)).ToArray();
        }

        #endregion
    }
}
