/*
 * End-to-end tests for financing tables: each test builds its own products, promoters, employers
 * and tables through the helpers at the end of the class. It then calls BoTabFin or
 * BoTabelaFinanciamento and checks the outcome in one of two ways: by reading back through the
 * same business objects, or by running raw SQL through the shared BancoFixture. IncluirTabela is
 * the common setup: it saves a table with two rate bands and one product, then reads the new ID
 * back by code. Vincular runs after it to attach a promoter, an employer or both. Unique codes
 * from Unico() keep tests apart in the shared database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.Tests.Infra;
using Xunit;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using static TELVOVIO.BPOCartao.Tests.Infra.BancoFixture;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// Tabelas de financiamento (BoTabFin) e as linhas por prazo do legado
    /// (BoTabelaFinanciamento) de ponta a ponta: procedimentos de db/40_produto.sql no MariaDB
    /// (as ligações com promotoras usam os de db/20_promotora.sql). Cada teste grava as suas
    /// tabelas (códigos únicos), produtos, promotoras e empregadores.
    /// </summary>
#pragma warning disable CS0618 // métodos marcados como obsoletos continuam sendo jobs da biblioteca
    [Collection(BancoFixture.COLECAO)]
    public class TabFinTests
    {
        /// <summary>
        /// Shared database fixture injected through the xUnit collection; used for direct SQL
        /// checks and for creating promoters under a matrix.
        /// </summary>
        private readonly BancoFixture fBanco;
        /// <summary>
        /// Static so it is shared across instances, since xUnit builds a new instance per test;
        /// Interlocked keeps the increments distinct if tests run at the same time.
        /// </summary>
        private static int fContador;

        public TabFinTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        #region => Consulta de uma tabela

        [Fact]
        public void ConsultarTabela_PeloIDTrazTaxasProdutosPromotorasEEmpregadores()
        {
            string lNomeProduto = "PRODUTO " + Unico();
            int lProduto = IncluirProduto(1, lNomeProduto);
            int lPromotora = IncluirPromotora();
            int lEmpregador = IncluirEmpregador();
            string lCodigo = NovoCodigo();
            // IncluirTabela passes the 13-24 band before the 1-12 band, so the assertions below
            // also show the read orders bands by initial term.
            int lId = IncluirTabela(lCodigo, lProduto, TipoProposta.CartaoSaqueParcelado);
            Vincular(lId, lPromotora, lEmpregador);

            TabFin lTabela = new BoTabFin().ConsultarTabelaFinanciamento_ID(lId);

            Assert.Equal(lId, lTabela.IDTabela);
            Assert.Equal(lCodigo, lTabela.CodigoTabela);
            Assert.Equal("TABELA " + lCodigo, lTabela.NomeTabela);
            Assert.Equal(TipoSituacao.Ativo, lTabela.StatusCadastro);
            // IncluirTabela always starts validity yesterday, so the expected start date is
            // derived from DateTime.Today here as well.
            Assert.Equal(DateTime.Today.AddDays(-1), lTabela.DataVigenciaInicial);
            Assert.Equal("CES1", lTabela.NumeroCessao);
            Assert.Equal("obs", lTabela.Observacao);
            Assert.Equal("incl", lTabela.UsuarioCadastro);
            // Saved as 13-24 then 1-12, the bands come back as 1-12 then 13-24.
            Assert.Equal(new[] { 1, 13 }, lTabela.TaxasPrazos.Select(t => t.PrazoINI).ToArray());
            Assert.Equal(new[] { 12, 24 }, lTabela.TaxasPrazos.Select(t => t.PrazoFIM).ToArray());
            Assert.Equal(new[] { 2.5, 3.0 }, lTabela.TaxasPrazos.Select(t => t.Taxa).ToArray());
            // Index 1 is the 13-24 band after ordering; it is the only band IncluirTabela gives
            // commission 1.5 and the two cession rates.
            Assert.Equal(1.5, lTabela.TaxasPrazos[1].PorcentagemComissao);
            Assert.Equal(1.1, lTabela.TaxasPrazos[1].TaxaCessao);
            Assert.Equal(1.2, lTabela.TaxasPrazos[1].TaxaCessao2);
            TabFinProduto lTp = lTabela.Produtos.Single();
            Assert.Equal(TipoProposta.CartaoSaqueParcelado, lTp.TipoProposta);
            Assert.Equal(lProduto, lTp.CodigoProduto);
            Assert.Equal(lNomeProduto, lTp.NomeProduto);
            Assert.Equal(TipoFormalizacao.Digital, lTp.TipoFormalizacao);
            Assert.Equal(10.0, lTp.PorcentagemMinimaValorLiberado);
            Assert.Equal(250.0, lTp.ValorMinimoLiberado);
            Assert.Equal(2, lTp.QuantidadeParcelasPagas);
            Assert.Equal("Promotora", lTp.PagamentoBoleto);
            Assert.Equal(lPromotora, lTabela.Promotoras.Single().CodigoPromotora);
            Assert.Equal(lEmpregador, lTabela.Empregadores.Single().CodigoEmpregador);
        }

        [Fact]
        public void ConsultarTabela_PeloCodigoEDescricao()
        {
            string lCodigo = NovoCodigo();
            int lId = IncluirTabela(lCodigo, IncluirProduto(1), TipoProposta.CartaoSaqueParcelado);

            TabFin lTabela = new BoTabFin().ConsultarTabelaFinanciamento_Codigo(lCodigo);

            Assert.Equal(lId, lTabela.IDTabela);
            Assert.Equal("TABELA " + lCodigo, lTabela.NomeTabela);
            // Lookup by code returns the header only: TaxasPrazos is null even though
            // IncluirTabela recorded two bands.
            Assert.Null(lTabela.TaxasPrazos);
            Assert.Equal("TABELA " + lCodigo, new BoTabFin().ConsultarDescricaoTabela(lId));
        }

        #endregion

        #region => Inclusão

        [Fact]
        public void IncluirTabela_GravaCabecalhoTaxasEProdutos()
        {
            int lProduto = IncluirProduto(1);
            int lOutro = IncluirProduto(6);
            string lCodigo = NovoCodigo();
            List<TabFinProduto> lProdutos = new List<TabFinProduto>
            {
                new TabFinProduto { TipoProposta = TipoProposta.CartaoSaqueParcelado, CodigoProduto = lProduto, TipoFormalizacao = TipoFormalizacao.Fisica, PagamentoBoleto = "Matriz" },
                new TabFinProduto { TipoProposta = TipoProposta.AutomaticoCC, CodigoProduto = lOutro, PagamentoBoleto = "outro" }
            };

            // The first argument is 0 here, and the header read below is expected to have a null
            // TFIDTABORIG.
            new BoTabFin().IncluirTabelaFinanciamento(0, lCodigo, "NOVA " + lCodigo, new DateTime(2025, 1, 1), new DateTime(2030, 12, 31),
                "observação", "C9", new List<TabFinTaxas> { new TabFinTaxas { PrazoINI = 6, PrazoFIM = 48, Taxa = 1.99 } }, lProdutos, "quem");

            // The header is read with raw SQL because the ID is not returned by the insert call.
            DataTable lCab = fBanco.Consultar("SELECT TFIDTAB, TFNOMETAB, TFDTVIGFIM, TFUSUCAD, TFIDTABORIG FROM TABFIN WHERE TFCODTAB = @c", "@c", lCodigo);
            Assert.Equal("NOVA " + lCodigo, Convert.ToString(lCab.Rows[0]["TFNOMETAB"]));
            Assert.Equal(new DateTime(2030, 12, 31), Convert.ToDateTime(lCab.Rows[0]["TFDTVIGFIM"]));
            Assert.Equal("quem", Convert.ToString(lCab.Rows[0]["TFUSUCAD"]));
            Assert.Equal(DBNull.Value, lCab.Rows[0]["TFIDTABORIG"]);
            TabFin lTabela = new BoTabFin().ConsultarTabelaFinanciamento_ID(Convert.ToInt32(lCab.Rows[0]["TFIDTAB"]));
            Assert.Equal(1.99, lTabela.TaxasPrazos.Single().Taxa);
            Assert.Equal(48, lTabela.TaxasPrazos.Single().PrazoFIM);
            Assert.Equal(new[] { lProduto, lOutro }, lTabela.Produtos.Select(p => p.CodigoProduto).ToArray());
            // The second product was saved with "outro" but is read back as "Não Definido", while
            // "Matriz" is kept as given.
            Assert.Equal(new[] { "Matriz", "Não Definido" }, lTabela.Produtos.Select(p => p.PagamentoBoleto).ToArray());
            Assert.Equal(TipoProposta.AutomaticoCC, lTabela.Produtos[1].TipoProposta);
            // No TipoFormalizacao was set on the second product, and it reads back as NaoDefinido.
            Assert.Equal(TipoFormalizacao.NaoDefinido, lTabela.Produtos[1].TipoFormalizacao);
            // No promoter was linked, so the list is null rather than empty.
            Assert.Null(lTabela.Promotoras);
        }

        #endregion

        #region => Situação

        [Fact]
        public void AlterarStatus_MudaASituacaoEGuardaAAlteracaoComOExtrato()
        {
            int lId = IncluirTabela(NovoCodigo(), IncluirProduto(1), TipoProposta.CartaoSaqueParcelado);
            // 700000 plus the counter gives each call a user code distinct from the other tests in
            // this process.
            int lUsuario = 700000 + Interlocked.Increment(ref fContador);
            DateTime lData = new DateTime(2025, 6, 1, 10, 30, 0);

            // Arguments after the status are: user name, change date, note, IP and user code; the
            // last two end up in the transaction extract checked below.
            new BoTabFin().AlterarStatusTabelaFinanciamento(lId, TipoSituacao.Inativo, "gestor", lData, "fim da campanha", "10.0.0.9", lUsuario);

            Assert.Equal(TipoSituacao.Inativo, new BoTabFin().ConsultarTabelaFinanciamento_ID(lId).StatusCadastro);
            DataTable lHist = fBanco.Consultar("SELECT TSSTATUS, TSUSUALT, TSDTALT, TSOBSERVACAO, TSCODEXT FROM TABFIN_STATUS WHERE TSIDTAB = @t", "@t", lId);
            // The history row keeps Inativo as "N".
            Assert.Equal("N", Convert.ToString(lHist.Rows[0]["TSSTATUS"]));
            Assert.Equal("gestor", Convert.ToString(lHist.Rows[0]["TSUSUALT"]));
            Assert.Equal(lData, Convert.ToDateTime(lHist.Rows[0]["TSDTALT"]));
            Assert.Equal("fim da campanha", Convert.ToString(lHist.Rows[0]["TSOBSERVACAO"]));
            // The history row links to EXTRATO_TRANSACAO through TSCODEXT, which is how IP and
            // user code are found.
            DataTable lExtrato = fBanco.Consultar("SELECT ETCODUSU, ETIP, ETROTINA FROM EXTRATO_TRANSACAO WHERE ETCODEXT = @e", "@e", lHist.Rows[0]["TSCODEXT"]);
            Assert.Equal(lUsuario, Convert.ToInt32(lExtrato.Rows[0]["ETCODUSU"]));
            Assert.Equal("10.0.0.9", Convert.ToString(lExtrato.Rows[0]["ETIP"]));
            // The extract row for a status change is expected to carry routine code 2; the
            // employer list change further down expects 3.
            Assert.Equal(2, Convert.ToInt32(lExtrato.Rows[0]["ETROTINA"]));
        }

        #endregion

        #region => Pesquisa e lista

        [Fact]
        public void ListaPaginada_QuantidadeEListaSemFiltro()
        {
            int lPromotora = IncluirPromotora();
            string lParte = NovoCodigo();
            int lProduto = IncluirProduto(1);
            int lA = IncluirTabela(lParte + "A", lProduto, TipoProposta.CartaoSaqueParcelado);
            int lB = IncluirTabela(lParte + "B", lProduto, TipoProposta.CartaoSaqueParcelado);
            int lC = IncluirTabela(lParte + "C", lProduto, TipoProposta.CartaoSaqueParcelado);
            // All three tables share one promoter so the promoter filter in the paged query
            // matches them; no employer is linked (0 skips it).
            foreach (int lId in new[] { lA, lB, lC })
                Vincular(lId, lPromotora, 0);

            // Filters are code part lParte and the promoter, with every status and proposal type;
            // paging is offset 0, size 2, ordered by TFCODTAB descending. With codes ending A, B
            // and C, page 1 holds C and B, and offset 2 leaves only A.
            TabsFin lPagina1 = new BoTabFin().ConsultarTabFin_ListaPaginada("", lParte, lPromotora, 0, TipoSituacao.Todos, TipoProposta.NaoDefinido, 0, 2, "TFCODTAB", "DESC");
            TabsFin lPagina2 = new BoTabFin().ConsultarTabFin_ListaPaginada("", lParte, lPromotora, 0, TipoSituacao.Todos, TipoProposta.NaoDefinido, 2, 2, "TFCODTAB", "DESC");

            Assert.Equal(new[] { lC, lB }, lPagina1.Select(t => t.IDTabela).ToArray());
            Assert.Equal(new[] { lA }, lPagina2.Select(t => t.IDTabela).ToArray());
            Assert.Equal(lParte + "A", lPagina2[0].CodigoTabela);
            // The count uses the same filters without paging, so it covers all three tables.
            Assert.Equal(3, new BoTabFin().ConsultarTabFin_QtdListaPaginada("", lParte, lPromotora, 0, TipoSituacao.Todos, TipoProposta.NaoDefinido, "", ""));
            // ConsultarListaTabsFin takes no filter, so only the tables with this test's prefix
            // are counted.
            Assert.Equal(3, new BoTabFin().ConsultarListaTabsFin().Count(t => t.CodigoTabela.StartsWith(lParte)));
        }

        #endregion

        #region => Ligações

        [Fact]
        public void AtualizarListaPromotoras_TrocaAsPromotorasDaTabela()
        {
            int lId = IncluirTabela(NovoCodigo(), IncluirProduto(1), TipoProposta.CartaoSaqueParcelado);
            int lAntiga = IncluirPromotora();
            int lNova1 = IncluirPromotora();
            string lNome2 = "PROMOTORA " + Unico();
            int lNova2 = IncluirPromotora(lNome2);
            Vincular(lId, lAntiga, 0);

            // Updating with two new promoters replaces the whole list: the old link is removed, as
            // the excluded-link table check below shows.
            new BoTabFin().AtualizarListaPromotoras(lId, new List<TabFinPromotoras>
            {
                new TabFinPromotoras { CodigoPromotora = lNova1 }, new TabFinPromotoras { CodigoPromotora = lNova2 }
            }, "10.0.0.1", 5);

            // Mode "T" searches by table ID; mode "P" below searches by promoter code and finds
            // this table from the new promoter.
            List<TabFinPromotoras> lLista = new BoTabFin().ConsultarTabelaFinanciamentoPromotoras("T", lId);
            Assert.Equal(new[] { lNova1, lNova2 }, lLista.Select(p => p.CodigoPromotora).ToArray());
            Assert.Equal(lNome2, lLista[1].NomePromotora);
            // Each promoter row carries the table name, which matches the name read from the table
            // itself.
            Assert.Equal(new BoTabFin().ConsultarTabelaFinanciamento_ID(lId).NomeTabela, lLista[0].NomeTabela);
            Assert.Equal(lId, new BoTabFin().ConsultarTabelaFinanciamentoPromotoras("P", lNova1).Single().IDTabela);
            // The removed link is kept in TABFIN_PROMOTORA_EXCLUIDA with an extract code, and that
            // extract records the user code 5 passed above.
            object lExtrato = fBanco.ConsultarValor("SELECT TPXCODEXT FROM TABFIN_PROMOTORA_EXCLUIDA WHERE TPXIDTAB = @t AND TPXCODPROM = @p", "@t", lId, "@p", lAntiga);
            Assert.Equal(5, Convert.ToInt32(fBanco.ConsultarValor("SELECT ETCODUSU FROM EXTRATO_TRANSACAO WHERE ETCODEXT = @e", "@e", lExtrato)));
        }

        [Fact]
        public void AtualizarListaEmpregadores_TrocaOsEmpregadoresDaTabela()
        {
            int lId = IncluirTabela(NovoCodigo(), IncluirProduto(1), TipoProposta.CartaoSaqueParcelado);
            int lAntigo = IncluirEmpregador();
            string lNome1 = "EMPREGADOR " + Unico();
            int lNovo1 = IncluirEmpregador(lNome1);
            int lNovo2 = IncluirEmpregador();
            Vincular(lId, 0, lAntigo);

            // Employers are given as lNovo2 then lNovo1, but the check below expects lNovo1 first,
            // so the read does not follow input order.
            new BoTabFin().AtualizarListaEmpregadores(lId, new List<TabFinEmpregadores>
            {
                new TabFinEmpregadores { CodigoEmpregador = lNovo2 }, new TabFinEmpregadores { CodigoEmpregador = lNovo1 }
            }, "10.0.0.2", 6);

            List<TabFinEmpregadores> lLista = new BoTabFin().ConsultarTabelaFinanciamentoEmpregadores("T", lId);
            Assert.Equal(new[] { lNovo1, lNovo2 }, lLista.Select(e => e.CodigoEmpregador).ToArray());
            Assert.Equal(lNome1, lLista[0].NomeEmpregador);
            // Mode "E" searches by employer code.
            Assert.Equal(lId, new BoTabFin().ConsultarTabelaFinanciamentoEmpregadores("E", lNovo2).Single().IDTabela);
            // The removed employer link is kept in TABFIN_EMPREGADOR_EXCLUIDA, and its extract
            // carries user 6 and routine code 3.
            object lExtrato = fBanco.ConsultarValor("SELECT TEXCODEXT FROM TABFIN_EMPREGADOR_EXCLUIDA WHERE TEXIDTAB = @t AND TEXCODEMPR = @e", "@t", lId, "@e", lAntigo);
            DataTable lEt = fBanco.Consultar("SELECT ETCODUSU, ETROTINA FROM EXTRATO_TRANSACAO WHERE ETCODEXT = @e", "@e", lExtrato);
            Assert.Equal(6, Convert.ToInt32(lEt.Rows[0]["ETCODUSU"]));
            Assert.Equal(3, Convert.ToInt32(lEt.Rows[0]["ETROTINA"]));
        }

        #endregion

        #region => Tabelas para a proposta

        [Fact]
        public void ConsultarTabelas_TrazAsTabelasVigentesDaPromotoraEmpregadorETipo()
        {
            int lPromotora = IncluirPromotora();
            int lEmpregador = IncluirEmpregador();
            int lCartao = IncluirProduto(1);
            int lEmprestimo = IncluirProduto(6);
            int lBoa = IncluirTabela(NovoCodigo(), lCartao, TipoProposta.CartaoSaqueParcelado);
            int lInativa = IncluirTabela(NovoCodigo(), lCartao, TipoProposta.CartaoSaqueParcelado);
            // This table starts and ends yesterday, so it is not in force today and must be left
            // out.
            int lVencida = IncluirTabela(NovoCodigo(), lCartao, TipoProposta.CartaoSaqueParcelado, DateTime.Today.AddDays(-1));
            // Same proposal type, but with a product of type 6, so only the queries without a
            // product-type filter return it.
            int lOutroTipo = IncluirTabela(NovoCodigo(), lEmprestimo, TipoProposta.CartaoSaqueParcelado);
            foreach (int lId in new[] { lBoa, lInativa, lVencida, lOutroTipo })
                Vincular(lId, lPromotora, lEmpregador);
            // Inactivating one table right after linking it leaves it linked, so only its status
            // can exclude it.
            new BoTabFin().AlterarStatusTabelaFinanciamento(lInativa, TipoSituacao.Inativo, "x", DateTime.Now, "", "", 0);
            // The promoter goes to these queries as a string while the employer stays an int.
            string lProm = lPromotora.ToString();
            int lTipo = (int)TipoProposta.CartaoSaqueParcelado;

            TabsFin lPorTipo = new BoTabFin().ConsultarTabelasFinanciamento(lTipo, lProm, lEmpregador);
            TabsFin lConsignado = new BoTabFin().ConsultarTabelasFinanciamentoConsignado(lProm, lEmpregador, lTipo, (int)TipoProduto.CartaoConsignado);
            TabsFin lPrazo = new BoTabFin().ConsultarTabelasFinanciamento(lProm, lEmpregador, lTipo, (int)TipoProduto.CartaoConsignado, 18);

            // The query by proposal type returns lBoa and lOutroTipo, leaving out the inactive and
            // the expired tables; both sides are sorted because the result order is not part of
            // the check.
            Assert.Equal(new[] { lBoa, lOutroTipo }.OrderBy(i => i).ToArray(), lPorTipo.Select(t => t.IDTabela).OrderBy(i => i).ToArray());
            // Filtering by product type CartaoConsignado also drops lOutroTipo, whose product has
            // type 6.
            Assert.Equal(new[] { lBoa }, lConsignado.Select(t => t.IDTabela).ToArray());
            // Term 18 falls inside the 13-24 band, so lBoa comes back with only that band at 3.0
            // and its one product.
            TabFin lComPrazo = lPrazo.Single();
            Assert.Equal(lBoa, lComPrazo.IDTabela);
            Assert.Equal(3.0, lComPrazo.TaxasPrazos.Single().Taxa);
            Assert.Equal(13, lComPrazo.TaxasPrazos.Single().PrazoINI);
            Assert.Equal(lCartao, lComPrazo.Produtos.Single().CodigoProduto);
            // Term 25 is beyond both bands (the last ends at 24), so no table qualifies.
            Assert.Empty(new BoTabFin().ConsultarTabelasFinanciamento(lProm, lEmpregador, lTipo, (int)TipoProduto.CartaoConsignado, 25));
            // No table was linked with AutomaticoCC, so this lookup is empty.
            Assert.Empty(new BoTabFin().ConsultarTabelasFinanciamento((int)TipoProposta.AutomaticoCC, lProm, lEmpregador));
        }

        #endregion

        #region => Sincronização e CSV

        [Fact]
        public void Sincronizar_GravaAsLinhasPorPrazoDoLegado()
        {
            int lPromotora = IncluirPromotora();
            int lEmpregador = IncluirEmpregador();
            int lProduto = IncluirProduto(1);
            string lCodigo = NovoCodigo();
            int lId = IncluirTabela(lCodigo, lProduto, TipoProposta.CartaoSaqueParcelado);
            Vincular(lId, lPromotora, lEmpregador);

            // Synchronization expands the two bands into one legacy row per term; the rows are
            // recorded under the user name passed here.
            new BoTabFin().SincronizarTabelaFinanciamento(lId, "sinc");

            TabelasFinanciamento lLinhas = new BoTabelaFinanciamento().ConsultarTabelasFinanciamento((int)TipoProposta.CartaoSaqueParcelado, lPromotora.ToString(), lEmpregador);
            // Bands 1-12 and 13-24 give exactly terms 1 through 24.
            Assert.Equal(Enumerable.Range(1, 24).ToArray(), lLinhas.Select(l => l.Prazo).ToArray());
            // Index 11 is term 12, the last term of the 2.5% band; index 12 is term 13, the first
            // at 3.0%.
            TabelaFinanciamento l12 = lLinhas[11];
            Assert.Equal(lCodigo, l12.CodigoTabela);
            Assert.Equal(2.5, l12.Taxa);
            // Expected coefficient is i / (1 - (1 + i)^-n) rounded to 8 places, with i = 0.025 and
            // n = 12: 1.025^-12 is about 0.74356, so 0.025 / 0.25644 is about 0.09749.
            Assert.Equal(Math.Round(0.025 / (1 - Math.Pow(1.025, -12)), 8), l12.Coeficiente);
            Assert.Equal(3.0, lLinhas[12].Taxa);
            Assert.Equal(lProduto, l12.CodigoProduto);
            Assert.Equal(TipoFormalizacao.Digital, l12.TipoFormalizacao);
            Assert.Equal("sinc", l12.UsuarioCadastro);
            // Legacy rows keep the promoter code as a string.
            Assert.Equal(lPromotora.ToString(), l12.CodigoPromotora);
        }

        [Fact]
        public void GetDataSetToCSV_TrazAsTabelasQueOLoginVe()
        {
            int lPromotora = IncluirPromotora();
            int lProduto = IncluirProduto(1);
            string lMinha = NovoCodigo();
            string lOutra = NovoCodigo();
            Vincular(IncluirTabela(lMinha, lProduto, TipoProposta.CartaoSaqueParcelado), lPromotora, 0);
            IncluirTabela(lOutra, lProduto, TipoProposta.CartaoSaqueParcelado);
            // Creates a login tied to the promoter through column USCODPROM; the CSV export
            // returns only tables linked to that promoter.
            string lLogin = CriarUsuario("USCODPROM", lPromotora);

            DataSet lDs = new BoTabFin().GetDataSetToCSV(lLogin);

            // DataTable.Select filters the first table by its Codigo column; lMinha must appear
            // exactly once.
            DataRow lLinha = lDs.Tables[0].Select("Codigo = '" + lMinha + "'").Single();
            Assert.Equal("TABELA " + lMinha, Convert.ToString(lLinha["Nome"]));
            // lOutra has no promoter link, so the login does not see it.
            Assert.Empty(lDs.Tables[0].Select("Codigo = '" + lOutra + "'"));
        }

        #endregion

        #region => Linhas por prazo (legado)

        [Fact]
        public void Legado_ConsultaListaLinhasPorIDEDescricao()
        {
            Chave lChave = NovaChave();
            string lCodigo = NovoCodigo();
            // Legacy rows are inserted one per term under the same key (type, promoter, employer)
            // and table code.
            IncluirLinha(lChave, lCodigo, 12, 1.9);
            IncluirLinha(lChave, lCodigo, 24, 2.1);
            // A TABFIN table is saved on the same product only so the legacy description lookup at
            // the end has something to read.
            int lTabFin = IncluirTabela(NovoCodigo(), lChave.Produto, TipoProposta.CartaoSaqueParcelado);
            BoTabelaFinanciamento lBo = new BoTabelaFinanciamento();

            // The list form returns one entry per table code, while the plain query returns one
            // entry per term.
            TabelasFinanciamento lLista = lBo.ConsultarListaTabelasFinanciamento(lChave.Tipo, lChave.Promotora, lChave.Empregador);
            TabelasFinanciamento lLinhas = lBo.ConsultarTabelasFinanciamento(lChave.Tipo, lChave.Promotora, lChave.Empregador);
            // Index 1 is the term-24 row, so its rate is 2.1.
            TabelaFinanciamento lPorId = lBo.ConsultarTabelaFinanciamento(lLinhas[1].ID);

            Assert.Equal("LINHAS " + lCodigo, lLista.Single().NomeTabela);
            Assert.Equal(lCodigo, lLista.Single().CodigoTabela);
            Assert.Equal(new[] { 12, 24 }, lLinhas.Select(l => l.Prazo).ToArray());
            Assert.Equal(2.1, lPorId.Taxa);
            // The coefficient is stored as given by Linha (0.0567), not recomputed as
            // synchronization does.
            Assert.Equal(0.0567, lPorId.Coeficiente);
            Assert.Equal(lChave.Promotora, lPorId.CodigoPromotora);
            Assert.Equal(lChave.Empregador, lPorId.CodigoEmpregador);
            Assert.Equal(TipoProposta.CartaoSaqueParcelado, lPorId.TipoProposta);
            Assert.Equal(35.0, lPorId.ValorTC);
            Assert.Equal(4.5, lPorId.ValorDespesa);
            Assert.Equal(30, lPorId.Carencia);
            Assert.Equal(1.25, lPorId.PorcentagemComissao);
            Assert.True(lPorId.IntegracaoOnline);
            Assert.True(lPorId.Ativo);
            Assert.Equal(TipoFormalizacao.Fisica, lPorId.TipoFormalizacao);
            Assert.Equal("leg", lPorId.UsuarioCadastro);
            // The legacy business object's description lookup reads the name from TABFIN by table
            // ID.
            Assert.Equal("TABELA " + CodigoDe(lTabFin), lBo.ConsultarDescricaoTabela(lTabFin));
        }

        [Fact]
        public void Legado_TaxasEPrazosParaASimulacao()
        {
            Chave lChave = NovaChave();
            string lCodigo = NovoCodigo();
            string lOutro = NovoCodigo();
            IncluirLinha(lChave, lCodigo, 12, 1.9);
            IncluirLinha(lChave, lCodigo, 24, 2.1);
            // A second table code with only a term-24 row at 1.8, so term 24 exists in two tables.
            IncluirLinha(lChave, lOutro, 24, 1.8);
            BoTabelaFinanciamento lBo = new BoTabelaFinanciamento();
            int lTipoProduto = (int)TipoProduto.CartaoConsignado;

            TabelasFinanciamento lDoPrazo = lBo.ConsultarTabelasFinanciamento(lChave.Promotora, lChave.Empregador, lChave.Tipo, lTipoProduto, 24);
            TabelasFinanciamento lPrazos = lBo.ConsultarPrazoTabelasConsignado(lChave.Promotora, lChave.Empregador, lChave.Tipo);
            // This overload limits the terms to table lCodigo, leaving out lOutro's row.
            TabelasFinanciamento lDaTabela = lBo.ConsultarPrazoTabelasConsignado(lChave.Promotora, lChave.Empregador, lCodigo, lChave.Tipo, lTipoProduto);
            TabelasFinanciamento lConsignado = lBo.ConsultarTabelasFinanciamentoConsignado(lChave.Promotora, lChave.Empregador, lChave.Tipo, lTipoProduto);

            // For term 24 both tables match, and the expected order puts lOutro's 1.8 ahead of
            // lCodigo's 2.1.
            Assert.Equal(new[] { lOutro, lCodigo }, lDoPrazo.Select(l => l.CodigoTabela).ToArray());
            Assert.Equal(new[] { 1.8, 2.1 }, lDoPrazo.Select(l => l.Taxa).ToArray());
            // Term 24 appears in two rows but is listed once, giving 12 and 24.
            Assert.Equal(new[] { 12, 24 }, lPrazos.Select(l => l.Prazo).ToArray());
            Assert.Equal(new[] { 12, 24 }, lDaTabela.Select(l => l.Prazo).ToArray());
            Assert.Equal(new[] { 1.9, 2.1 }, lDaTabela.Select(l => l.Taxa).ToArray());
            Assert.True(lDaTabela.All(l => l.ID > 0));
            // All three rows match the key and the CartaoConsignado product type.
            Assert.Equal(3, lConsignado.Count);
            // The product created by NovaChave is CartaoConsignado, so asking for
            // EmprestimoConsignado returns nothing.
            Assert.Empty(lBo.ConsultarTabelasFinanciamentoConsignado(lChave.Promotora, lChave.Empregador, lChave.Tipo, (int)TipoProduto.EmprestimoConsignado));
        }

        [Fact]
        public void Legado_IncluirListaAlterarEExcluir()
        {
            Chave lChave = NovaChave();
            string lCodigo = NovoCodigo();
            IncluirLinha(lChave, lCodigo, 6, 1.5);
            BoTabelaFinanciamento lBo = new BoTabelaFinanciamento();

            // The list insert replaces what the key already had: the term-6 row from just above is
            // gone when the rows are read back.
            lBo.IncluirListaTabelaFinanciamento(lChave.Tipo, lChave.Promotora, lChave.Empregador, "lista", new TabelasFinanciamento
            {
                Linha(lChave, lCodigo, 12, 1.9), Linha(lChave, lCodigo, 24, 2.1), Linha(lChave, lCodigo, 36, 2.3)
            });
            TabelasFinanciamento lLinhas = lBo.ConsultarTabelasFinanciamento(lChave.Tipo, lChave.Promotora, lChave.Empregador);
            Assert.Equal(new[] { 12, 24, 36 }, lLinhas.Select(l => l.Prazo).ToArray());

            TabelaFinanciamento lNova = Linha(lChave, lCodigo, 18, 1.7);
            lNova.IntegracaoOnline = false;
            // The change is made by row ID; IntegracaoOnline is turned off to show that every
            // field is overwritten, not only term and rate.
            lBo.AlterarTabelaFinanciamento(lLinhas[0].ID, "alt", lNova);
            TabelaFinanciamento lAlterada = lBo.ConsultarTabelaFinanciamento(lLinhas[0].ID);
            Assert.Equal(18, lAlterada.Prazo);
            Assert.Equal(1.7, lAlterada.Taxa);
            Assert.False(lAlterada.IntegracaoOnline);
            Assert.Equal("alt", lAlterada.UsuarioAlteracao);
            // Changing a row sets the change user but keeps the user that created it.
            Assert.Equal("lista", lAlterada.UsuarioCadastro);

            // lLinhas[1] is the term-24 row, so after deleting it the terms left are 18 (the
            // changed row) and 36.
            lBo.ExcluirTabelaFinanciamentoPorID(lLinhas[1].ID, "exc");
            Assert.Equal(new[] { 18, 36 }, lBo.ConsultarTabelasFinanciamento(lChave.Tipo, lChave.Promotora, lChave.Empregador).Select(l => l.Prazo).ToArray());

            // Deleting by key removes every remaining row for that type, promoter and employer.
            lBo.ExcluirTabelaFinanciamento(lChave.Tipo, lChave.Promotora, lChave.Empregador, "exc");
            Assert.Empty(lBo.ConsultarTabelasFinanciamento(lChave.Tipo, lChave.Promotora, lChave.Empregador));
        }

        #endregion

        #region => Regras

        /// <summary>
        /// Each lookup has its own empty result: null, empty string, null for the paged list (not
        /// an empty list), an empty promoter list, and a legacy row object with ID 0.
        /// </summary>
        [Fact]
        public void Consultas_SemTabelaDevolvemNuloVazioOuObjetoVazio()
        {
            Assert.Null(new BoTabFin().ConsultarTabelaFinanciamento_ID(-1));
            Assert.Null(new BoTabFin().ConsultarTabelaFinanciamento_Codigo("NADA" + Unico()));
            Assert.Equal(String.Empty, new BoTabFin().ConsultarDescricaoTabela(-1));
            Assert.Null(new BoTabFin().ConsultarTabFin_ListaPaginada("NADA" + Unico(), "", 0, 0, TipoSituacao.Todos, TipoProposta.NaoDefinido, 0, 10, "", ""));
            Assert.Empty(new BoTabFin().ConsultarTabelaFinanciamentoPromotoras("T", -1));
            Assert.Equal(0, new BoTabelaFinanciamento().ConsultarTabelaFinanciamento(-1).ID);
        }

        [Fact]
        public void IncluirTabela_ComFalhaNaListaDesfazTudo()
        {
            string lCodigo = NovoCodigo();

            // A null product list makes the insert fail with exactly System.Exception
            // (Assert.Throws does not accept subclasses).
            Exception lErro = Assert.Throws<Exception>(() => new BoTabFin().IncluirTabelaFinanciamento(0, lCodigo, "FALHA", DateTime.Today, DateTime.Today.AddYears(1),
                "", "", new List<TabFinTaxas> { new TabFinTaxas { PrazoINI = 1, PrazoFIM = 12, Taxa = 2 } }, null, "x"));

            Assert.StartsWith("Erro na inclusão da Tabela de Financiamento", lErro.Message);
            // No header row with this code remains, so the failure rolls back the header and the
            // bands already given.
            Assert.Equal(0L, Convert.ToInt64(fBanco.ConsultarValor("SELECT COUNT(*) FROM TABFIN WHERE TFCODTAB = @c", "@c", lCodigo)));
        }

        [Fact]
        public void TabelaSemFilhos_VoltaComListasNulas()
        {
            string lCodigo = NovoCodigo();
            // Empty band and product lists are accepted and save the header alone.
            new BoTabFin().IncluirTabelaFinanciamento(0, lCodigo, "VAZIA", DateTime.Today, DateTime.Today.AddYears(1), "", "",
                new List<TabFinTaxas>(), new List<TabFinProduto>(), "x");
            int lId = Convert.ToInt32(fBanco.ConsultarValor("SELECT TFIDTAB FROM TABFIN WHERE TFCODTAB = @c", "@c", lCodigo));

            TabFin lTabela = new BoTabFin().ConsultarTabelaFinanciamento_ID(lId);

            Assert.Equal("VAZIA", lTabela.NomeTabela);
            // Child collections with no rows come back null, not empty.
            Assert.Null(lTabela.TaxasPrazos);
            Assert.Null(lTabela.Produtos);
            Assert.Null(lTabela.Promotoras);
            Assert.Null(lTabela.Empregadores);
        }

        #endregion

        #region => Apoio

        /// <summary>
        /// Key shared by the legacy rows of one test; Promotora is a string because the legacy
        /// methods take the promoter code as text.
        /// </summary>
        private class Chave
        {
            public int Tipo;
            public string Promotora;
            public int Empregador;
            public int Produto;
        }

        /// <summary>
        /// "TF" plus Unico() gives a table code unique to each test.
        /// </summary>
        private static string NovoCodigo()
        {
            return "TF" + Unico();
        }

        /// <summary>
        /// Reads the table code straight from TABFIN by ID.
        /// </summary>
        private string CodigoDe(int pIdTabela)
        {
            return Convert.ToString(fBanco.ConsultarValor("SELECT TFCODTAB FROM TABFIN WHERE TFIDTAB = @t", "@t", pIdTabela));
        }

        /// <summary>
        /// Each promoter gets a new matrix of its own through CadastroHierarquia, which needs the
        /// fixture, so this helper is not static.
        /// </summary>
        private int IncluirPromotora(string pNome = null)
        {
            return CadastroHierarquia.IncluirPromotora(CadastroHierarquia.IncluirMatriz(fBanco), pNome ?? "PROMOTORA " + Unico(),
                CadastroHierarquia.Digitos(14), "Campinas", "");
        }

        private static int IncluirEmpregador(string pNome = null)
        {
            return BancoFixture.IncluirEmpregador(pNome ?? "EMPREGADOR " + Unico());
        }

        private static int IncluirProduto(int pTipoProduto, string pNome = null)
        {
            // The callback sets the product type: 1 is used for card products, while 6 is the
            // other type used in the tests.
            return BancoFixture.IncluirProduto(pNome ?? "PRODUTO " + Unico(), p => p.TipoProduto = (TipoProduto)pTipoProduto);
        }

        /// <summary>
        /// Tabela pelo BoTabFin, vigente de ontem a um ano (ou a pFim), com as faixas 1-12 a 2,5% e 13-24 a
        /// 3% e o produto no tipo de proposta dado; devolve o ID.
        /// </summary>
        private int IncluirTabela(string pCodigo, int pProduto, TipoProposta pTipoProposta, DateTime? pFim = null)
        {
            // Bands are given in descending order on purpose; the reads in the tests expect them
            // sorted by initial term.
            List<TabFinTaxas> lTaxas = new List<TabFinTaxas>
            {
                new TabFinTaxas { PrazoINI = 13, PrazoFIM = 24, Taxa = 3.0, PorcentagemComissao = 1.5, TaxaCessao = 1.1, TaxaCessao2 = 1.2 },
                new TabFinTaxas { PrazoINI = 1, PrazoFIM = 12, Taxa = 2.5, PorcentagemComissao = 1.0 }
            };
            List<TabFinProduto> lProdutos = new List<TabFinProduto>
            {
                new TabFinProduto { TipoProposta = pTipoProposta, CodigoProduto = pProduto, TipoFormalizacao = TipoFormalizacao.Digital,
                                    PorcentagemMinimaValorLiberado = 10, ValorMinimoLiberado = 250, QuantidadeParcelasPagas = 2, PagamentoBoleto = "Promotora" }
            };
            // Validity starts yesterday and ends one year ahead unless pFim is given; the name is
            // "TABELA " plus the code, which several tests check.
            new BoTabFin().IncluirTabelaFinanciamento(0, pCodigo, "TABELA " + pCodigo, DateTime.Today.AddDays(-1), pFim ?? DateTime.Today.AddYears(1),
                "obs", "CES1", lTaxas, lProdutos, "incl");
            // The ID is read back by code; MAX picks the newest row if the same code was saved
            // more than once.
            return Convert.ToInt32(fBanco.ConsultarValor("SELECT MAX(TFIDTAB) FROM TABFIN WHERE TFCODTAB = @c", "@c", pCodigo));
        }

        /// <summary>
        /// A value of 0 skips that link; each call replaces the table's list with a single item,
        /// using an empty IP and user 0.
        /// </summary>
        private static void Vincular(int pIdTabela, int pPromotora, int pEmpregador)
        {
            if (pPromotora > 0)
                new BoTabFin().AtualizarListaPromotoras(pIdTabela, new List<TabFinPromotoras> { new TabFinPromotoras { CodigoPromotora = pPromotora } }, "", 0);
            if (pEmpregador > 0)
                new BoTabFin().AtualizarListaEmpregadores(pIdTabela, new List<TabFinEmpregadores> { new TabFinEmpregadores { CodigoEmpregador = pEmpregador } }, "", 0);
        }

        /// <summary>
        /// Promotora, empregador e produto (cartão consignado) novos, no tipo Saque Parcelado.
        /// </summary>
        private Chave NovaChave()
        {
            // The employer and product helpers are static, but the promoter helper needs fBanco,
            // so this method is an instance method.
            return new Chave
            {
                Tipo = (int)TipoProposta.CartaoSaqueParcelado,
                Promotora = IncluirPromotora().ToString(),
                Empregador = IncluirEmpregador(),
                Produto = IncluirProduto(1)
            };
        }

        /// <summary>
        /// Every field except term and rate is fixed, including the coefficient 0.0567, so the
        /// legacy read checks can compare with constants.
        /// </summary>
        private static TabelaFinanciamento Linha(Chave pChave, string pCodigo, int pPrazo, double pTaxa)
        {
            return new TabelaFinanciamento
            {
                CodigoProduto = pChave.Produto, CodigoTabela = pCodigo, NomeTabela = "LINHAS " + pCodigo, Prazo = pPrazo,
                Coeficiente = 0.0567, Taxa = pTaxa, ValorTC = 35, ValorDespesa = 4.5, Carencia = 30, PorcentagemComissao = 1.25,
                IntegracaoOnline = true, TipoFormalizacao = TipoFormalizacao.Fisica
            };
        }

        private void IncluirLinha(Chave pChave, string pCodigo, int pPrazo, double pTaxa)
        {
            // Rows inserted here are recorded with user "leg", which the ID lookup test expects as
            // UsuarioCadastro.
            new BoTabelaFinanciamento().IncluirTabelaFinanciamento(pChave.Tipo, pChave.Promotora, pChave.Empregador, "leg", Linha(pChave, pCodigo, pPrazo, pTaxa));
        }

        #endregion
    }
#pragma warning restore CS0618
}
