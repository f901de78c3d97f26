/*
 * Runs BoProduto and BoFatorPrice against the shared database. Products are created through
 * IncluirProduto, optionally adjusted by a delegate such as Completar, then read back through the
 * detailed, proposal, list, paged and CSV queries. Some tests also build esteiras, promotoras and
 * financing tables through BoEsteira and BoTabFin, so that the product types of a promotora depend
 * on which tables are active and in force. Price factors are stored and looked up by table, base
 * date, term and rate. Their table IDs come from a static counter.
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
    /// Produtos (BoProduto) e fator Price (BoFatorPrice) de ponta a ponta: procedimentos de
    /// db/40_produto.sql no MariaDB. Cada teste grava os seus produtos (nomes únicos), esteiras,
    /// promotoras, tabelas e propostas.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class ProdutoTests
    {
        private readonly BancoFixture fBanco;
        /// <summary>
        /// Static, so it is shared by every instance. Interlocked.Increment gives each call its own
        /// value, making the price table IDs 900001, 900002 and so on distinct within one run.
        /// </summary>
        private static int fContador;

        public ProdutoTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        #region => Consultas de produto

        [Fact]
        public void ObterListaEDescricao_TrazemCodigoENomeDosProdutos()
        {
            string lNome = "LISTA " + Unico();
            int lA = IncluirProduto(lNome + " A");
            int lB = IncluirProduto(lNome + " B");

            Produtos lLista = new BoProduto().ObterListaProdutos();

            // Filtering by the two codes separates these products from those of other tests, and
            // they come back in inclusion order.
            Assert.Equal(new[] { lNome + " A", lNome + " B" },
                lLista.Where(p => p.CodigoProduto == lA || p.CodigoProduto == lB).Select(p => p.NomeProduto).ToArray());
            Assert.Equal(lNome + " B", new BoProduto().ConsultarDescricaoProduto(lB));
        }

        [Fact]
        public void ConsultarProduto_TrazOProdutoComEsteiraCartaoEFaixasDeIdade()
        {
            string lNomeEsteira = "ESTEIRA " + Unico();
            int lEsteira = IncluirEsteira(lNomeEsteira);
            string lNome = "Cartao " + Unico();
            // Completar fills the remaining fields, then the new esteira is set on top.
            int lCodigo = IncluirProduto(lNome, p => { Completar(p); p.CodigoEsteira = lEsteira; });

            Produto lProduto = new BoProduto().ConsultarProduto(lCodigo);

            Assert.Equal(lCodigo, lProduto.CodigoProduto);
            // The stored name is upper-cased.
            Assert.Equal(lNome.ToUpperInvariant(), lProduto.NomeProduto);
            Assert.Equal(TipoProduto.CartaoConsignado, lProduto.TipoProduto);
            Assert.Equal("EXT1", lProduto.IDExterno);
            Assert.Equal(21, lProduto.IdadeMinima);
            Assert.Equal(80, lProduto.IdadeMaxima);
            Assert.Equal(150.5, lProduto.ValorMinimoOperacao);
            Assert.Equal(lEsteira, lProduto.CodigoEsteira);
            Assert.Equal(lNomeEsteira, lProduto.NomeEsteira);
            Assert.Equal(TipoQuantidadeDeOperacoes.CPF_Matricula, lProduto.TipoDeQuantidadeDeOperacoes);
            Assert.Equal(3, lProduto.QuantidadeDeContratos);
            Assert.Equal(TipoCalculoSimulacao.BPO, lProduto.TipoCalculoSimulacao);
            Assert.Equal(TipoIOC.Decreto2219, lProduto.TipoIOC);
            Assert.True(lProduto.FinanciaIOC);
            Assert.Equal("CC", lProduto.PrefixoOperacao);
            Assert.True(lProduto.CalcularDVOperacao);
            Assert.Equal(TipoCalculoSaque.ValorRMC, lProduto.TipoCalculoSaque);
            Assert.Equal(TipoValidacaoIdade.DataVencimento, lProduto.TipoValidacaoIdade);
            Assert.Equal("18:30", lProduto.HorarioCorte);
            Assert.Equal(TipoValor.Percentual, lProduto.TipoValorTC);
            Assert.Equal(2.5, lProduto.ValorTC);
            Assert.Equal(TipoValor.Fixo, lProduto.TipoValorSeguro);
            Assert.Equal(12, lProduto.QuantidadeParcelasSeguro);
            Assert.Equal(15.0, lProduto.ProdutoSeguro.ValorSeguro);
            Assert.Equal("C", lProduto.ProdutoSeguro.Abatimento);
            Assert.Equal("A", lProduto.ProdutoSeguro.Recorrencia);
            Assert.True(lProduto.ProdutoSeguro.PermiteIsentarSeguro);
            Assert.Equal(TipoCalculoConvenio.Split, lProduto.TipoCalculoConvenio);
            Assert.Equal("CONV9", lProduto.CodigoConvenio);
            Assert.Equal(7, lProduto.CodigoModalidadeSeguro);
            Assert.Equal(8, lProduto.CodigoModalidadeSegPrestamista);

            Assert.Equal(lCodigo, lProduto.CartaoConsignado.CodigoProduto);
            Assert.Equal(30.0, lProduto.CartaoConsignado.PorcentagemCompras);
            Assert.Equal(70.0, lProduto.CartaoConsignado.PorcentagemSaqueComplementar);
            Assert.Equal(50.0, lProduto.CartaoConsignado.PorcentagemSaqueRotativo);
            Assert.Equal(100.0, lProduto.CartaoConsignado.ValorMinimoSaqueComplementar);
            Assert.Equal(9000.0, lProduto.CartaoConsignado.ValorMaximoSaqueComplementar);
            Assert.Equal(10.0, lProduto.CartaoConsignado.ValorMinimoSaqueRotativo);
            Assert.Equal(900.0, lProduto.CartaoConsignado.ValorMaximoSaqueRotativo);

            // Completar reversed the card age bands before the insert, yet they come back as 60
            // then 81, so the read orders them by maximum age.
            Assert.Equal(new[] { 60, 81 }, lProduto.LimitesIdadeCartao.Select(f => f.IdadeMaxima).ToArray());
            Assert.Equal(new[] { 20.0, 10.0 }, lProduto.LimitesIdadeCartao.Select(f => f.FatorRMC).ToArray());
            Assert.Equal(2000.0, lProduto.LimitesIdadeCartao[1].ValorMaximoOperacao);
            Assert.Equal(new[] { 50, 70 }, lProduto.LimitesIdadeSaque.Select(f => f.IdadeMaxima).ToArray());
            Assert.Equal(8000.0, lProduto.LimitesIdadeSaque[1].ValorMaximoOperacao);
            Assert.Equal(lCodigo, lProduto.LimitesIdadeSaque[0].CodigoProduto);
        }

        [Fact]
        public void ConsultarProdutoProposta_TrazOProdutoDaPropostaSemCartao()
        {
            string lNome = "PROPOSTA " + Unico();
            int lCodigo = IncluirProduto(lNome);
            PropostaApoio lApoio = new PropostaApoio(fBanco);
            int lProposta = lApoio.Registrar(new PropostaApoio.Origem { TabFin = lApoio.CriarTabela(lCodigo) }, 0);

            Produto lProduto = new BoProduto().ConsultarProdutoProposta(lProposta);

            Assert.Equal(lCodigo, lProduto.CodigoProduto);
            Assert.Equal(lNome, lProduto.NomeProduto);
            Assert.Equal(TipoProduto.CartaoConsignado, lProduto.TipoProduto);
            Assert.Equal(18, lProduto.IdadeMinima);
            // The proposal query leaves the card data and the age bands null, where
            // ConsultarProduto returns empty lists when there are none.
            Assert.Null(lProduto.CartaoConsignado);
            Assert.Null(lProduto.LimitesIdadeCartao);
        }

        #endregion

        #region => Tipos de produto da promotora

        [Fact]
        public void ConsultarTipoProdutoPromotora_TrazOsTiposDasTabelasVigentesDaPromotora()
        {
            int lPromotora = IncluirPromotora();
            int lCartao = IncluirProduto("TIPO C " + Unico());
            int lEmprestimo = IncluirProduto("TIPO E " + Unico(), p => p.TipoProduto = TipoProduto.EmprestimoConsignado);
            int lBeneficio = IncluirProduto("TIPO B " + Unico(), p => p.TipoProduto = TipoProduto.CartaoBeneficio);
            int lMeltatec = IncluirProduto("TIPO M " + Unico(), p => p.TipoProduto = TipoProduto.Meltatec);
            // Only the active table in force today counts: the inactive table hides the benefit
            // product and the expired one hides Meltatec.
            VincularTabela(lPromotora, "S", DateTime.Today.AddDays(-5), DateTime.Today.AddDays(5), lCartao, lEmprestimo);
            VincularTabela(lPromotora, "N", DateTime.Today.AddDays(-5), DateTime.Today.AddDays(5), lBeneficio);
            VincularTabela(lPromotora, "S", DateTime.Today.AddDays(-30), DateTime.Today.AddDays(-1), lMeltatec);

            List<int> lTipos = new BoProduto().ConsultarTipoProdutoPromotora(lPromotora);

            // The result holds type numbers, which are compared with the enum values cast to int.
            Assert.Equal(new[] { (int)TipoProduto.CartaoConsignado, (int)TipoProduto.EmprestimoConsignado }, lTipos.ToArray());
        }

        #endregion

        #region => Inclusão e alteração

        [Fact]
        public void AlterarProduto_GravaOsNovosDadosOCartaoEAsNovasFaixas()
        {
            int lCodigo = IncluirProduto("ANTIGO " + Unico(), Completar);
            Produto lProduto = new BoProduto().ConsultarProduto(lCodigo);
            string lNome = "Novo " + Unico();
            lProduto.NomeProduto = lNome;
            lProduto.TipoProduto = TipoProduto.CartaoBeneficio;
            lProduto.IdadeMaxima = 75;
            lProduto.HorarioCorte = "16:00";
            lProduto.FinanciaIOC = false;
            lProduto.TipoValidacaoIdade = TipoValidacaoIdade.DataBase;
            lProduto.ProdutoSeguro.Abatimento = "S";
            lProduto.ProdutoSeguro.PermiteIsentarSeguro = false;
            lProduto.CodigoModalidadeSeguro = 70;
            lProduto.CodigoModalidadeSegPrestamista = 80;
            lProduto.TipoCalculoConvenio = TipoCalculoConvenio.Agio;
            lProduto.CartaoConsignado.PorcentagemCompras = 40;
            lProduto.CartaoConsignado.ValorMaximoSaqueRotativo = 1200;
            lProduto.LimitesIdadeCartao = new List<ProdutoIdade> { new ProdutoIdade { IdadeMaxima = 65, FatorRMC = 15, ValorMaximoOperacao = 3000 } };
            lProduto.LimitesIdadeSaque = new List<ProdutoIdade> { new ProdutoIdade { IdadeMaxima = 55, ValorMaximoOperacao = 1000 } };

            // The second argument is the user making the change, checked in PRCODUSERALT below.
            new BoProduto().AlterarProduto(lProduto, 42);

            Produto lLido = new BoProduto().ConsultarProduto(lCodigo);
            Assert.Equal(lNome.ToUpperInvariant(), lLido.NomeProduto);
            Assert.Equal(TipoProduto.CartaoBeneficio, lLido.TipoProduto);
            Assert.Equal(75, lLido.IdadeMaxima);
            Assert.Equal("16:00", lLido.HorarioCorte);
            Assert.False(lLido.FinanciaIOC);
            Assert.Equal(TipoValidacaoIdade.DataBase, lLido.TipoValidacaoIdade);
            Assert.Equal("S", lLido.ProdutoSeguro.Abatimento);
            Assert.False(lLido.ProdutoSeguro.PermiteIsentarSeguro);
            Assert.Equal(70, lLido.CodigoModalidadeSeguro);
            Assert.Equal(80, lLido.CodigoModalidadeSegPrestamista);
            Assert.Equal(TipoCalculoConvenio.Agio, lLido.TipoCalculoConvenio);
            Assert.Equal(40.0, lLido.CartaoConsignado.PorcentagemCompras);
            Assert.Equal(1200.0, lLido.CartaoConsignado.ValorMaximoSaqueRotativo);
            // A card field left untouched keeps the value it was inserted with, 70.
            Assert.Equal(70.0, lLido.CartaoConsignado.PorcentagemSaqueComplementar);
            // The new bands replace the old ones, so each list has one entry.
            Assert.Equal(new[] { 65 }, lLido.LimitesIdadeCartao.Select(f => f.IdadeMaxima).ToArray());
            Assert.Equal(15.0, lLido.LimitesIdadeCartao[0].FatorRMC);
            Assert.Equal(new[] { 55 }, lLido.LimitesIdadeSaque.Select(f => f.IdadeMaxima).ToArray());
            Assert.Equal(42, Convert.ToInt32(fBanco.ConsultarValor("SELECT PRCODUSERALT FROM PRODUTO WHERE PRCODPROD = @c", "@c", lCodigo)));
        }

        #endregion

        #region => Lista paginada e CSV

        [Fact]
        public void ListaPaginada_TrazAPaginaPedidaEAQuantidadeDoFiltro()
        {
            string lParte = "PAG" + Unico();
            int lA = IncluirProduto("A " + lParte);
            int lB = IncluirProduto("B " + lParte);
            int lC = IncluirProduto("C " + lParte);

            // Code, type and esteira set to 0 apply no filter, and the last two numbers act as
            // offset and size: 0,2 gives A and B, and 2,2 gives C.
            Produtos lPagina1 = new BoProduto().ConsultarProduto_ListaPaginada(0, lParte, 0, 0, 0, 2);
            Produtos lPagina2 = new BoProduto().ConsultarProduto_ListaPaginada(0, lParte, 0, 0, 2, 2);

            Assert.Equal(new[] { lA, lB }, lPagina1.Select(p => p.CodigoProduto).ToArray());
            Assert.Equal(new[] { lC }, lPagina2.Select(p => p.CodigoProduto).ToArray());
            Assert.Equal("C " + lParte, lPagina2[0].NomeProduto);
            Assert.Equal(3, new BoProduto().ConsultarProduto_QtdListaPaginada(0, lParte, 0, 0));
        }

        [Fact]
        public void GetDataSetToCSV_TrazOsProdutosParaUmLoginConhecido()
        {
            // A user created with no hierarchy links still gets the product rows.
            string lLogin = CadastroHierarquia.IncluirUsuario(fBanco, null, null, null);
            string lNome = "CSV " + Unico();
            int lCodigo = IncluirProduto(lNome);

            DataSet lDs = new BoProduto().GetDataSetToCSV(lLogin);

            // DataTable.Select with a filter expression picks the row of this product, and Single
            // fails if the row is absent or repeated.
            DataRow lLinha = lDs.Tables[0].Select("Codigo = " + lCodigo).Single();
            Assert.Equal(lNome, Convert.ToString(lLinha["Nome"]));
            Assert.Equal(18, Convert.ToInt32(lLinha["IdadeMinima"]));
        }

        #endregion

        #region => Fator Price

        [Fact]
        public void FatorPrice_GuardaEConsultaOFatorDaTabelaDataPrazoETaxa()
        {
            // Each test takes its own table ID from the shared counter.
            int lTabela = 900000 + Interlocked.Increment(ref fContador);
            DateTime lData = new DateTime(2024, 3, 15);

            new BoFatorPrice().IncluirFatorPrice(lTabela, lData, 24, 1.85, 0.052178);
            // The lookup date carries a time of 10:00 and still finds the factor stored at
            // midnight, so only the date part is compared.
            FatorPrice lFator = new BoFatorPrice().ConsultarFatorPrice(lTabela, lData.AddHours(10), 24, 1.85);

            Assert.Equal(lTabela, lFator.IDTabela);
            Assert.Equal(lData, lFator.DataBase);
            Assert.Equal(24, lFator.Prazo);
            Assert.Equal(1.85, lFator.Taxa);
            Assert.Equal(0.052178, lFator.Fator);
        }

        #endregion

        #region => Regras

        [Fact]
        public void Consultas_SemProdutoDevolvemNuloOuVazio()
        {
            // A promotora with no tables, for which the type query returns null and not an empty
            // list.
            int lSemTabela = IncluirPromotora();

            Assert.Null(new BoProduto().ConsultarProduto(-1));
            Assert.Null(new BoProduto().ConsultarProdutoProposta(-1));
            Assert.Equal(String.Empty, new BoProduto().ConsultarDescricaoProduto(-1));
            Assert.Null(new BoProduto().ConsultarTipoProdutoPromotora(lSemTabela));
            Assert.Null(new BoProduto().ConsultarProduto_ListaPaginada(0, "NADA" + Unico(), 0, 0, 0, 10));
            Assert.Null(new BoFatorPrice().ConsultarFatorPrice(-1, DateTime.Today, 12, 2.0));
        }

        [Fact]
        public void ProdutoSemCartaoEFaixas_VoltaComListasVaziasEAlterarSemFaixasLimpaMasMantemOCartao()
        {
            // The product is inserted with a null card, null bands and null insurance codes.
            int lSemCartao = IncluirProduto("SEM CARTAO " + Unico(), p =>
            {
                p.CartaoConsignado = null;
                p.LimitesIdadeCartao = null;
                p.LimitesIdadeSaque = null;
                p.ProdutoSeguro.Abatimento = null;
                p.ProdutoSeguro.Recorrencia = null;
            });
            Produto lSem = new BoProduto().ConsultarProduto(lSemCartao);
            Assert.Null(lSem.CartaoConsignado);
            Assert.Empty(lSem.LimitesIdadeCartao);
            Assert.Empty(lSem.LimitesIdadeSaque);
            // The null insurance codes were stored as S and M.
            Assert.Equal("S", lSem.ProdutoSeguro.Abatimento);
            Assert.Equal("M", lSem.ProdutoSeguro.Recorrencia);

            int lCodigo = IncluirProduto("FAIXAS " + Unico());
            Produto lProduto = new BoProduto().ConsultarProduto(lCodigo);
            // Null card and null card bands, but an empty list for the withdrawal bands.
            lProduto.CartaoConsignado = null;
            lProduto.LimitesIdadeCartao = null;
            lProduto.LimitesIdadeSaque = new List<ProdutoIdade>();
            new BoProduto().AlterarProduto(lProduto, 1);

            Produto lLido = new BoProduto().ConsultarProduto(lCodigo);
            Assert.Empty(lLido.LimitesIdadeCartao);
            Assert.Empty(lLido.LimitesIdadeSaque);
            // The card keeps its old percentage, 30, so a null card leaves the stored card in
            // place, while both band lists end up empty.
            Assert.Equal(30.0, lLido.CartaoConsignado.PorcentagemCompras);
        }

        [Fact]
        public void ListaPaginada_FiltraPorCodigoTipoEEsteira()
        {
            string lParte = "FILTRO" + Unico();
            int lEsteira = IncluirEsteira();
            int lCartao = IncluirProduto("A " + lParte, p => p.CodigoEsteira = lEsteira);
            int lEmprestimo = IncluirProduto("B " + lParte, p => p.TipoProduto = TipoProduto.EmprestimoConsignado);

            // The type filter takes the enum number and keeps only the loan product, and the
            // esteira filter below keeps only the card product.
            Assert.Equal(new[] { lEmprestimo }, new BoProduto().ConsultarProduto_ListaPaginada(0, lParte, (int)TipoProduto.EmprestimoConsignado, 0, 0, 10)
                .Select(p => p.CodigoProduto).ToArray());
            Assert.Equal(new[] { lCartao }, new BoProduto().ConsultarProduto_ListaPaginada(0, lParte, 0, lEsteira, 0, 10)
                .Select(p => p.CodigoProduto).ToArray());
            // With a code and an empty name, the count finds that single product.
            Assert.Equal(1, new BoProduto().ConsultarProduto_QtdListaPaginada(lCartao, String.Empty, 0, 0));
        }

        [Fact]
        public void FatorPrice_OutroPrazoNaoAchaEIncluirDeNovoTrocaOFator()
        {
            int lTabela = 900000 + Interlocked.Increment(ref fContador);
            DateTime lData = new DateTime(2024, 5, 2);
            // First factor for this table, date, term 12 and rate 2.0.
            new BoFatorPrice().IncluirFatorPrice(lTabela, lData, 12, 2.0, 0.094560);

            // The same key again, with a different factor.
            new BoFatorPrice().IncluirFatorPrice(lTabela, lData, 12, 2.0, 0.094559);

            // The lookup returns the second value.
            Assert.Equal(0.094559, new BoFatorPrice().ConsultarFatorPrice(lTabela, lData, 12, 2.0).Fator);
            // A different term, or the next day, finds nothing.
            Assert.Null(new BoFatorPrice().ConsultarFatorPrice(lTabela, lData, 18, 2.0));
            Assert.Null(new BoFatorPrice().ConsultarFatorPrice(lTabela, lData.AddDays(1), 12, 2.0));
        }

        #endregion

        #region => Apoio

        private int IncluirEsteira(string pNome = null)
        {
            // A unique name is generated when none is given.
            return new BoEsteira().IncluirEsteira(new Esteira { NomeEsteira = pNome ?? "ESTEIRA " + Unico() });
        }

        private int IncluirPromotora()
        {
            // A promotora under a new matriz, with a random 14-digit document.
            return CadastroHierarquia.IncluirPromotora(CadastroHierarquia.IncluirMatriz(fBanco), "PROMOTORA " + Unico(), CadastroHierarquia.Digitos(14), "Campinas", "");
        }

        /// <summary>
        /// Tabela (BoTabFin) ligada à promotora, na situação e vigência dadas, com os produtos dados.
        /// </summary>
        private void VincularTabela(int pPromotora, string pSituacao, DateTime pInicio, DateTime pFim, params int[] pProdutos)
        {
            // The unique code is used to read the table ID back right after the insert.
            string lCodigo = "TP" + Unico();
            BoTabFin lBo = new BoTabFin();
            // Every product is attached under the CartaoSaqueParcelado proposal type.
            lBo.IncluirTabelaFinanciamento(0, lCodigo, lCodigo, pInicio, pFim, "", "", new List<TabFinTaxas>(),
                pProdutos.Select(p => new TabFinProduto { TipoProposta = TipoProposta.CartaoSaqueParcelado, CodigoProduto = p }).ToList(), "teste");
            int lTabela = Convert.ToInt32(fBanco.ConsultarValor("SELECT TFIDTAB FROM TABFIN WHERE TFCODTAB = @c", "@c", lCodigo));
            lBo.AtualizarListaPromotoras(lTabela, new List<TabFinPromotoras> { new TabFinPromotoras { CodigoPromotora = pPromotora } }, "", 0);
            // Only "N" makes the table inactive, and any other value leaves it as it was included.
            if (pSituacao == "N")
                lBo.AlterarStatusTabelaFinanciamento(lTabela, TipoSituacao.Inativo, "teste", DateTime.Now, "", "", 0);
        }

        /// <summary>
        /// Os dados que a leitura do produto confere, além do cartão e das faixas de
        /// BancoFixture.IncluirProduto; as faixas do cartão vão fora de ordem.
        /// </summary>
        private static void Completar(Produto pProduto)
        {
            pProduto.IDExterno = "EXT1";
            pProduto.IdadeMinima = 21;
            pProduto.ValorMinimoOperacao = 150.5;
            pProduto.TipoDeQuantidadeDeOperacoes = TipoQuantidadeDeOperacoes.CPF_Matricula;
            pProduto.QuantidadeDeContratos = 3;
            pProduto.TipoCalculoSimulacao = TipoCalculoSimulacao.BPO;
            pProduto.TipoIOC = TipoIOC.Decreto2219;
            pProduto.FinanciaIOC = true;
            pProduto.PrefixoOperacao = "CC";
            pProduto.CalcularDVOperacao = true;
            pProduto.TipoValidacaoIdade = TipoValidacaoIdade.DataVencimento;
            pProduto.HorarioCorte = "18:30";
            pProduto.TipoValorTC = TipoValor.Percentual;
            pProduto.ValorTC = 2.5;
            pProduto.QuantidadeParcelasSeguro = 12;
            pProduto.TipoCalculoConvenio = TipoCalculoConvenio.Split;
            pProduto.CodigoConvenio = "CONV9";
            pProduto.CodigoModalidadeSeguro = 7;
            pProduto.CodigoModalidadeSegPrestamista = 8;
            // Reverses the card bands in place, so they are stored out of order and the ordering
            // applied by the read can be seen.
            pProduto.LimitesIdadeCartao.Reverse();
            pProduto.ProdutoSeguro.Recorrencia = "A";
            pProduto.ProdutoSeguro.PermiteIsentarSeguro = true;
        }

        #endregion
    }
}
