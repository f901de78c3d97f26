/*
 * Integration tests that drive BoTelreNix against the shared database fixture. Each test seeds its
 * own rows and then reads them back through the business object's query methods: proposals come
 * from PropostaApoio, GED checklist rows from raw SQL, and banks from BoTelreNix.IncluirBanco.
 * Banks get numbers from a static counter and names with a suffix from Unico(). Assertions then
 * narrow to the rows the test created, even when other rows sit in the same tables. The last test
 * pins the convention that lookups finding nothing return null, while the count query returns
 * zero.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.Tests.Infra;
using Xunit;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using static TELVOVIO.BPOCartao.Tests.Infra.BancoFixture;
using TipoConta = TELVOVIO.BPOPadrao.DML.Tipos.TipoConta;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// Banco parceiro (BoTelreNix): vínculo da proposta, checklist do GED e cadastro de bancos,
    /// procedimentos de db/80_logs.sql no MariaDB. Os bancos usam números e nomes únicos.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class TelreNixTests
    {
        private readonly BancoFixture fBanco;
        /// <summary>
        /// Random.Next(800000) yields 0 to 799999, so the counter starts between 100000 and 899999.
        /// The first bank of a run gets that value plus one, which makes clashes with banks left by
        /// earlier runs unlikely.
        /// </summary>
        private static int fProximoBanco = 100000 + new Random().Next(800000);

        public TelreNixTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        #region => Jobs

        [Fact]
        public void PropostaTelreNix_GravaELeOVinculoComOTipoDaProposta()
        {
            int lProposta = CriarProposta(TipoProposta.CartaoMaisSaqueParcelado);
            // The one-second margin on each side absorbs rounding between this clock and the
            // timestamp stored with the link.
            DateTime lAntes = DateTime.Now.AddSeconds(-1);

            new BoTelreNix().IncluirPropostaTelreNix(lProposta, "MAX-77", "CTR-88", "parceiro", TipoSituacaoProposta.Aprovado);

            MaximaProposta lVinculo = new BoTelreNix().ConsultarPropostaTelreNix(lProposta);
            Assert.Equal(lProposta, lVinculo.NumeroProposta);
            Assert.Equal("MAX-77", lVinculo.NumeroPropostaMaxima);
            Assert.Equal("CTR-88", lVinculo.NumeroContratoMaxima);
            Assert.Equal("parceiro", lVinculo.LoginCadastro);
            Assert.Equal(TipoSituacaoProposta.Aprovado, lVinculo.SituacaoProposta);
            Assert.Equal(TipoProposta.CartaoMaisSaqueParcelado, lVinculo.TipoProposta);
            Assert.InRange(lVinculo.DataCadastro, lAntes, DateTime.Now.AddSeconds(1));
        }

        [Fact]
        public void ConsultarCheckListGEDMaxima_TrazOsDocumentosDoTipoDeProposta()
        {
            // For CartaoSaqueRefin, CPF with sequence 2 is inserted before RG with sequence 1. The
            // expected result is the reverse of insertion order, matching ascending
            // SequencialBanco. The CNH row belongs to another proposal type and must not appear.
            InserirGed(TipoProposta.CartaoSaqueRefin, TipoDocumento.CPF, 2);
            InserirGed(TipoProposta.CartaoSaqueRefin, TipoDocumento.RG, 1);
            InserirGed(TipoProposta.CartaoSaqueComplementar, TipoDocumento.CNH, 1);

            MaximaGEDLista lLista = new BoTelreNix().ConsultarCheckListGEDMaxima(TipoProposta.CartaoSaqueRefin);

            Assert.Equal(new[] { TipoDocumento.RG, TipoDocumento.CPF }, lLista.Select(g => g.TipoDocumento).ToArray());
            Assert.Equal(new[] { 1, 2 }, lLista.Select(g => g.SequencialBanco).ToArray());
            Assert.All(lLista, g => Assert.Equal(TipoProposta.CartaoSaqueRefin, g.TipoProposta));
        }

        [Fact]
        public void ConsultarBancos_UmPorNumeroPaginasTotalEAtivos()
        {
            string lNome = "Banco " + Unico();
            int lA = IncluirBanco(lNome + " A", "S");
            int lB = IncluirBanco(lNome + " B", "N");
            int lC = IncluirBanco(lNome + " C", "S");
            BoTelreNix lBo = new BoTelreNix();

            MaximaBanco lUm = lBo.ConsultaDadosBanco(lB);
            // A number of 0 with a name filter matches by name. Offset 0 with page size 2 returns
            // A and B, and offset 2 returns only C. The call with lC and an empty name selects
            // that single bank.
            MaximaBancos lPagina1 = lBo.ConsultarBancos_ListaPaginada(0, lNome, 0, 2);
            MaximaBancos lPagina2 = lBo.ConsultarBancos_ListaPaginada(0, lNome, 2, 2);
            MaximaBancos lPorNumero = lBo.ConsultarBancos_ListaPaginada(lC, "", 0, 10);
            int lTotal = lBo.ConsultarBancos_QtdListaPaginada(0, lNome);
            MaximaBancos lAtivos = lBo.ConsultarBancosAtivos();

            Assert.Equal(lB.ToString(), lUm.NumeroBanco);
            Assert.Equal(lNome + " B", lUm.NomeBanco);
            Assert.Equal("12345678000199", lUm.CNPJ);
            Assert.Equal(TipoConta.ContaCorrente, lUm.TipoConta);
            Assert.Equal("1234", lUm.Agencia);
            Assert.Equal("5", lUm.AgenciaDV);
            Assert.Equal("98765", lUm.Conta);
            Assert.Equal("0", lUm.ContaDV);
            Assert.Equal("013", lUm.CodigoOperacao);
            Assert.True(lUm.BancoDigital);
            Assert.False(lUm.PermiteTransfer);
            Assert.False(lUm.Ativo);
            Assert.Equal(new[] { lA, lB }.Select(n => n.ToString()), lPagina1.Select(b => b.NumeroBanco));
            Assert.Equal(new[] { lC.ToString() }, lPagina2.Select(b => b.NumeroBanco));
            Assert.Equal(new[] { lC.ToString() }, lPorNumero.Select(b => b.NumeroBanco));
            Assert.Equal(3, lTotal);
            // The active list can hold banks from other tests, so the check is only that A and C
            // are included and that B, created with "N", is absent.
            Assert.Subset(lAtivos.Select(b => b.NumeroBanco).ToHashSet(), new[] { lA, lC }.Select(n => n.ToString()).ToHashSet());
            Assert.DoesNotContain(lB.ToString(), lAtivos.Select(b => b.NumeroBanco));
        }

        [Fact]
        public void IncluirEAlterarBanco_GravamTodosOsCampos()
        {
            int lNumero = IncluirBanco("Antes " + Unico(), "S");

            // The last three flags are the opposite of IncluirBanco's digital, no-transfer
            // settings. This makes each flag change visible, while Ativo stays "N".
            new BoTelreNix().AlterarBanco(lNumero, "Depois", "99888777000166", TipoConta.ContaPoupanca, "4321", "0",
                "11111", "2", "001", "N", "S", "N");

            MaximaBanco lBanco = new BoTelreNix().ConsultaDadosBanco(lNumero);
            Assert.Equal("Depois", lBanco.NomeBanco);
            Assert.Equal("99888777000166", lBanco.CNPJ);
            Assert.Equal(TipoConta.ContaPoupanca, lBanco.TipoConta);
            Assert.Equal(new[] { "4321", "0", "11111", "2", "001" },
                new[] { lBanco.Agencia, lBanco.AgenciaDV, lBanco.Conta, lBanco.ContaDV, lBanco.CodigoOperacao });
            Assert.False(lBanco.BancoDigital);
            Assert.True(lBanco.PermiteTransfer);
            Assert.False(lBanco.Ativo);
        }

        [Fact]
        public void GetDataSetToCSV_ExportaOsBancos()
        {
            string lNome = "Csv " + Unico();
            int lA = IncluirBanco(lNome + " A", "S");
            int lB = IncluirBanco(lNome + " B", "N");

            DataTable lTabela = new BoTelreNix().GetDataSetToCSV("login").Tables[0];

            // The export covers every bank, so rows are narrowed by this test's name prefix. The
            // expected A-then-B order follows their ascending numbers, and lMeus[1] is B, inserted
            // inactive with the default account "98765".
            DataRow[] lMeus = lTabela.Rows.Cast<DataRow>().Where(r => Convert.ToString(r["Nome"]).StartsWith(lNome)).ToArray();
            Assert.Equal(new[] { lA, lB }, lMeus.Select(r => Convert.ToInt32(r["Numero"])).ToArray());
            Assert.Equal("N", lMeus[1]["Ativo"]);
            Assert.Equal("98765", lMeus[1]["Conta"]);
        }

        #endregion

        #region => Regras

        [Fact]
        public void Consultas_QueNaoAchamNada_DevolvemNulo()
        {
            BoTelreNix lBo = new BoTelreNix();
            // This proposal is never linked, so its lookup must come back null rather than as an
            // empty object.
            int lSemVinculo = CriarProposta(TipoProposta.CartaoDeCredito);

            Assert.Null(lBo.ConsultarPropostaTelreNix(lSemVinculo));
            Assert.Null(lBo.ConsultarCheckListGEDMaxima(TipoProposta.AutomaticoAC));
            // int.MaxValue lies far above any number the counter hands out, so no bank matches.
            Assert.Null(lBo.ConsultaDadosBanco(int.MaxValue));
            Assert.Null(lBo.ConsultarBancos_ListaPaginada(0, "Nenhum " + Unico(), 0, 10));
            Assert.Equal(0, lBo.ConsultarBancos_QtdListaPaginada(0, "Nenhum " + Unico()));
        }

        #endregion

        #region => Apoio

        private int CriarProposta(TipoProposta pTipo)
        {
            // Only the proposal type varies; the default origin and zero arguments are fixed for
            // every proposal these tests create.
            return new PropostaApoio(fBanco).Registrar(new PropostaApoio.Origem(), 0, 0, pTipo);
        }

        private void InserirGed(TipoProposta pTipo, TipoDocumento pDocumento, int pSequencial)
        {
            // Seeds the checklist table directly, storing the proposal type and document type as
            // their integer enum values.
            fBanco.Executar("INSERT INTO MAXIMA_GED (MGTPPROP, MGTIPODOC, MGSEQBANCO) VALUES (@t, @d, @s)",
                "@t", (int)pTipo, "@d", (int)pDocumento, "@s", pSequencial);
        }

        /// <summary>
        /// Banco novo com número único (crescente), digital e sem transferência.
        /// </summary>
        private static int IncluirBanco(string pNome, string pAtivo)
        {
            // Interlocked.Increment keeps numbers distinct even if tests call this concurrently.
            // The returned number is the key that later lookups and assertions use.
            int lNumero = Interlocked.Increment(ref fProximoBanco);
            new BoTelreNix().IncluirBanco(lNumero, pNome, "12345678000199", TipoConta.ContaCorrente, "1234", "5",
                "98765", "0", "013", "S", "N", pAtivo);
            return lNumero;
        }

        #endregion
    }
}
