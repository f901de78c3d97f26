/*
 * Exercises BoGerente and BoGerenteComercial against the test database that BancoFixture prepares,
 * with each test first building its own matriz, promotora, gerentes and users through
 * CadastroHierarquia. Each test then reads the data back through the same business object and
 * compares codes, upper-cased names, pagination and CSV rows. Both classes belong to the
 * BancoFixture collection, so they share one database and run one at a time. Because records from
 * other tests stay in that database, the tests use unique names or filter by the codes they
 * created.
 */
using System;
using System.Data;
using System.Linq;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.Tests.Infra;
using Xunit;
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// BoGerente: cadastro, alteração, situação, consultas, grade paginada e CSV.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class GerenteTests
    {
        /// <summary>
        /// The one database that xUnit shares across the collection; its helpers take it to create
        /// matrizes and users.
        /// </summary>
        private readonly BancoFixture fBanco;

        /// <summary>
        /// xUnit passes the collection fixture in, so the database is already loaded before any
        /// test body runs.
        /// </summary>
        public GerenteTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        /// <summary>
        /// Creates a promotora under pMatriz with a unique name and 14 random digits, so the tests
        /// can add several without clashing.
        /// </summary>
        private int NovaPromotora(int pMatriz)
        {
            return CadastroHierarquia.IncluirPromotora(pMatriz, CadastroHierarquia.Unico("prom ger "), CadastroHierarquia.Digitos(14), "x", "");
        }

        #region Jobs

        [Fact]
        public void IncluirGerente_GravaOsDadosELeDeVoltaPeloCodigo()
        {
            // The chain matriz, then promotora, gives the gerente a parent that exists in this
            // run.
            int lProm = NovaPromotora(CadastroHierarquia.IncluirMatriz(fBanco));
            string lCPF = CadastroHierarquia.Digitos(11);

            // Only the name, CPF and city are passed here; the certification, address, phone,
            // e-mail and user asserted below come from what CadastroHierarquia.IncluirGerente
            // writes.
            int lCodigo = CadastroHierarquia.IncluirGerente(lProm, "gerente novo", lCPF, "campinas");
            Gerente lGer = new BoGerente().ConsultarGerente_Codigo(lCodigo);

            Assert.True(lCodigo > 0);
            // Gerente.Codigo is text padded to six digits, so code 42 is expected back as
            // "000042"; the promotora code follows the same rule.
            Assert.Equal(lCodigo.ToString().PadLeft(6, '0'), lGer.Codigo);
            Assert.Equal(lProm.ToString().PadLeft(6, '0'), lGer.PromotoraGerente.Codigo);
            // The name is stored upper-cased ("gerente novo" becomes "GERENTE NOVO"), while the
            // e-mail below keeps its case.
            Assert.Equal("GERENTE NOVO", lGer.NomeGerente);
            Assert.Equal(lCPF, lGer.CPF);
            Assert.Equal("CERT1", lGer.NumeroCertificacao);
            Assert.Equal("RUA A", lGer.EnderecoComercial.Logradouro);
            Assert.Equal("APTO 2", lGer.EnderecoComercial.Complemento);
            Assert.Equal("CAMPINAS", lGer.EnderecoComercial.Cidade);
            Assert.Equal("SP", lGer.EnderecoComercial.UF);
            Assert.Equal("33334444", lGer.TelefoneComercial.NumeroTelefone);
            Assert.Equal("g@ger.com", lGer.Email);
            Assert.True(lGer.Ativo);
            Assert.Equal("cadastro", lGer.DadosCadastro.UsuarioInclusao);
        }

        [Fact]
        public void AlterarGerente_RegravaOsCamposMenosOCPF()
        {
            int lMatriz = CadastroHierarquia.IncluirMatriz(fBanco);
            int lProm = NovaPromotora(lMatriz);
            int lOutraProm = NovaPromotora(lMatriz);
            string lCPF = CadastroHierarquia.Digitos(11);
            // Two promotoras under one matriz, so the change can move the gerente from one to the
            // other.
            int lCodigo = CadastroHierarquia.IncluirGerente(lProm, "antes", lCPF, "santos");

            // AlterarGerente takes no CPF argument; the asserts check that the CPF, and the user
            // that did the insert, survive while the alteration user is recorded.
            new BoGerente().AlterarGerente(lCodigo.ToString(), lOutraProm.ToString(), "depois", true, "CERT2", "20000000",
                "rua b", "20", "casa", "copacabana", "rio de janeiro", "RJ", "21", "22223333", "21", "988887777",
                "novo@ger.com", "alteracao");
            Gerente lGer = new BoGerente().ConsultarGerente_Codigo(lCodigo);

            Assert.Equal(lOutraProm.ToString().PadLeft(6, '0'), lGer.PromotoraGerente.Codigo);
            Assert.Equal("DEPOIS", lGer.NomeGerente);
            Assert.Equal(lCPF, lGer.CPF);
            Assert.Equal("CERT2", lGer.NumeroCertificacao);
            Assert.Equal("RIO DE JANEIRO", lGer.EnderecoComercial.Cidade);
            Assert.Equal("CASA", lGer.EnderecoComercial.Complemento);
            Assert.Equal("988887777", lGer.TelefoneCelular.NumeroTelefone);
            Assert.Equal("novo@ger.com", lGer.Email);
            Assert.Equal("cadastro", lGer.DadosCadastro.UsuarioInclusao);
            Assert.Equal("alteracao", lGer.DadosCadastro.UsuarioAlteracao);
        }

        [Fact]
        public void AlterarStatus_InativaEReativaOGerente()
        {
            int lCodigo = CadastroHierarquia.IncluirGerente(NovaPromotora(CadastroHierarquia.IncluirMatriz(fBanco)), "status", CadastroHierarquia.Digitos(11), "x");
            BoGerente lBo = new BoGerente();

            lBo.AlterarStatus(lCodigo, TipoSituacao.Inativo);
            // Reads Ativo between the two status changes, because the final assert only sees the
            // state after reactivation.
            bool lAtivoDepoisDeInativar = lBo.ConsultarGerente_Codigo(lCodigo).Ativo;
            lBo.AlterarStatus(lCodigo, TipoSituacao.Ativo);

            Assert.False(lAtivoDepoisDeInativar);
            Assert.True(lBo.ConsultarGerente_Codigo(lCodigo).Ativo);
        }

        [Fact]
        public void ConsultasPorChave_DescricaoCPFEUsuario()
        {
            int lMatriz = CadastroHierarquia.IncluirMatriz(fBanco);
            int lProm = NovaPromotora(lMatriz);
            string lCPF = CadastroHierarquia.Digitos(11);
            // Both gerentes share one CPF on purpose, so the CPF lookup must return more than one
            // record.
            int lGer1 = CadastroHierarquia.IncluirGerente(lProm, "chave um", lCPF, "x");
            int lGer2 = CadastroHierarquia.IncluirGerente(lProm, "chave dois", lCPF, "x");
            string lLogin = CadastroHierarquia.IncluirUsuario(fBanco, lMatriz, null, null);
            BoGerente lBo = new BoGerente();

            Assert.Equal("CHAVE UM", lBo.ConsultarDescricaoGerente(lGer1));
            // The CPF lookup is expected in the order the gerentes were created, gerente one
            // before gerente two.
            Assert.Equal(new[] { lGer1, lGer2 }, lBo.ConsultarGerente_CPF(lCPF).Select(g => Convert.ToInt32(g.Codigo)));
            // The user lookup is expected in name order, so "CHAVE DOIS" comes before "CHAVE UM"
            // even though it was created second.
            Assert.Equal(new[] { "CHAVE DOIS", "CHAVE UM" },
                         lBo.ConsultarGerente_Usuario(lProm, lLogin, TipoSituacao.Ativo).Select(g => g.NomeGerente));
        }

        [Fact]
        public void GradePaginada_DevolveAsPaginasEOTotal()
        {
            int lMatriz = CadastroHierarquia.IncluirMatriz(fBanco);
            int lProm = NovaPromotora(lMatriz);
            // A user with no hierarchy limits, so the grid is narrowed only by the matriz and
            // promotora arguments.
            string lLogin = CadastroHierarquia.IncluirUsuario(fBanco, null, null, null);
            // Inserted out of order (c, a, b) so the pages show that the grid sorts by name and
            // not by insertion.
            foreach (string lNome in new[] { "pag c", "pag a", "pag b" })
                CadastroHierarquia.IncluirGerente(lProm, lNome, CadastroHierarquia.Digitos(11), "sorocaba");
            BoGerente lBo = new BoGerente();

            // The last two arguments are start and page size: start 0 size 2 gives A and B, start
            // 2 size 2 gives only C; "T" takes every situation.
            Gerentes lPagina1 = lBo.ConsultarGerente_ListaPaginada(lLogin, 0, "", "", lMatriz, lProm, "T", 0, 2);
            Gerentes lPagina2 = lBo.ConsultarGerente_ListaPaginada(lLogin, 0, "", "", lMatriz, lProm, "T", 2, 2);
            // The count ignores paging and takes the same filters, so it returns 3 for all three
            // gerentes.
            int lTotal = lBo.ConsultarGerente_QtdListaPaginada(lLogin, 0, "", "", lMatriz, lProm, "T");

            Assert.Equal(new[] { "PAG A", "PAG B" }, lPagina1.Select(g => g.NomeGerente));
            Assert.Equal(new[] { "PAG C" }, lPagina2.Select(g => g.NomeGerente));
            Assert.Equal(3, lTotal);
        }

        [Fact]
        public void GetDataSetToCSV_DevolveOsGerentesDoUsuarioComAPromotora()
        {
            int lMatriz = CadastroHierarquia.IncluirMatriz(fBanco);
            int lProm = NovaPromotora(lMatriz);
            string lNomeProm = new BoPromotora().ConsultarDescricaoPromotora(lProm);
            int lGer1 = CadastroHierarquia.IncluirGerente(lProm, "csv um", CadastroHierarquia.Digitos(11), "x");
            int lGer2 = CadastroHierarquia.IncluirGerente(lProm, "csv dois", CadastroHierarquia.Digitos(11), "x");
            // The user is limited to this promotora, so the CSV should hold exactly these two
            // gerentes.
            string lLogin = CadastroHierarquia.IncluirUsuario(fBanco, null, lProm, null);

            DataTable lTabela = new BoGerente().GetDataSetToCSV(lLogin).Tables[0];

            // Rows come in name order, so gerente two ("CSV DOIS") precedes gerente one.
            Assert.Equal(new[] { lGer2, lGer1 }, lTabela.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["CODIGO"])));
            Assert.Equal(new[] { "CSV DOIS", "CSV UM" }, lTabela.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["NOME"])));
            // The PROMOTORA column carries the promotora's description, the same text BoPromotora
            // returns.
            Assert.All(lTabela.Rows.Cast<DataRow>(), r => Assert.Equal(lNomeProm, Convert.ToString(r["PROMOTORA"])));
        }

        #endregion

        #region Regras

        [Fact]
        public void ConsultasSemResultado_DevolvemNuloOuVazio()
        {
            // A code near the top of the int range that the test never creates.
            int lInexistente = int.MaxValue - 7;
            BoGerente lBo = new BoGerente();

            Assert.Null(lBo.ConsultarGerente_Codigo(lInexistente));
            // Appending a digit gives a 12-digit CPF, which cannot equal any 11-digit CPF that was
            // written.
            Assert.Null(lBo.ConsultarGerente_CPF(CadastroHierarquia.Digitos(11) + "9"));
            // The paginated grid returns null, not an empty list, when nothing matches.
            Assert.Null(lBo.ConsultarGerente_ListaPaginada(CadastroHierarquia.IncluirUsuario(fBanco, null, null, null), lInexistente, "", "", 0, 0, "T", 0, 10));
            // The description lookup returns an empty string rather than null for a missing
            // gerente.
            Assert.Equal(String.Empty, lBo.ConsultarDescricaoGerente(lInexistente));
        }

        [Fact]
        public void FiltroDeSituacao_SeparaAtivosDeInativos()
        {
            int lMatriz = CadastroHierarquia.IncluirMatriz(fBanco);
            int lProm = NovaPromotora(lMatriz);
            CadastroHierarquia.IncluirGerente(lProm, "sit ativo", CadastroHierarquia.Digitos(11), "jundiai");
            int lInativo = CadastroHierarquia.IncluirGerente(lProm, "sit inativo", CadastroHierarquia.Digitos(11), "itu");
            // One gerente is made inactive so the situation filters have something to separate.
            new BoGerente().AlterarStatus(lInativo, TipoSituacao.Inativo);
            string lLogin = CadastroHierarquia.IncluirUsuario(fBanco, null, null, null);
            BoGerente lBo = new BoGerente();

            Assert.Equal(new[] { "SIT ATIVO" }, lBo.ConsultarGerente_Usuario(lProm, lLogin, TipoSituacao.Ativo).Select(g => g.NomeGerente));
            Assert.Equal(2, lBo.ConsultarGerente_Usuario(lProm, lLogin, TipoSituacao.Todos).Count);
            // In the paginated grid the text filter "N" picks only inactive gerentes; matriz 0
            // leaves that filter open.
            Assert.Equal(new[] { "SIT INATIVO" }, lBo.ConsultarGerente_ListaPaginada(lLogin, 0, "", "", 0, lProm, "N", 0, 10).Select(g => g.NomeGerente));
        }

        #endregion
    }

    /// <summary>
    /// BoGerenteComercial: cadastro, alteração, consulta, grade paginada e CSV.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class GerenteComercialTests
    {
        /// <summary>
        /// The same shared database fixture; gerentes comerciais have no parent, so only the login
        /// helpers use it.
        /// </summary>
        private readonly BancoFixture fBanco;

        public GerenteComercialTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        #region Jobs

        [Fact]
        public void IncluirGerenteComercial_GravaEConsultaPeloCodigo()
        {
            string lNome = CadastroHierarquia.Unico("Comercial ");
            string lCPF = CadastroHierarquia.Digitos(11);

            // Created directly through BoGerenteComercial, with no matriz or promotora.
            int lCodigo = new BoGerenteComercial().IncluirGerenteComercial(lNome, lCPF);
            GerenteComercial lGer = new BoGerenteComercial().ConsultarGerenteComercial(lCodigo);

            Assert.True(lCodigo > 0);
            // Unlike Gerente, the code comes back as an int, and the name is kept exactly as given
            // rather than upper-cased.
            Assert.Equal(lCodigo, lGer.CodigoGerenteComercial);
            Assert.Equal(lNome, lGer.NomeGerenteComercial);
            Assert.Equal(lCPF, lGer.CPFGerenteComercial);
        }

        [Fact]
        public void AlterarGerenteComercial_RegravaNomeECPF()
        {
            BoGerenteComercial lBo = new BoGerenteComercial();
            int lCodigo = lBo.IncluirGerenteComercial(CadastroHierarquia.Unico("Antes "), CadastroHierarquia.Digitos(11));
            string lNome = CadastroHierarquia.Unico("Depois ");
            string lCPF = CadastroHierarquia.Digitos(11);

            // Both name and CPF can be changed here, whereas BoGerente keeps the CPF.
            lBo.AlterarGerenteComercial(lCodigo, lNome, lCPF);
            GerenteComercial lGer = lBo.ConsultarGerenteComercial(lCodigo);

            Assert.Equal(lNome, lGer.NomeGerenteComercial);
            Assert.Equal(lCPF, lGer.CPFGerenteComercial);
        }

        [Fact]
        public void GradePaginada_DevolveAsPaginasEOTotal()
        {
            string lLogin = CadastroHierarquia.IncluirUsuario(fBanco, null, null, null);
            BoGerenteComercial lBo = new BoGerenteComercial();
            // The table holds gerentes comerciais from other tests, so the count before insertion
            // is the baseline for the +3 check.
            int lAntes = lBo.GerenteComercial_QtdListaPaginada(lLogin);
            string lPrefixo = CadastroHierarquia.Unico("Pag ");
            int[] lCodigos = new[] { "c", "a", "b" }.Select(s => lBo.IncluirGerenteComercial(lPrefixo + s, CadastroHierarquia.Digitos(11))).ToArray();

            int lTotal = lBo.GerenteComercial_QtdListaPaginada(lLogin);
            // Start 0 with the full total as page size returns every row, which then serves as the
            // reference ordering.
            GerentesComerciais lTodos = lBo.GerenteComercial_ListaPaginada(lLogin, 0, lTotal);
            GerentesComerciais lPagina = lBo.GerenteComercial_ListaPaginada(lLogin, 1, 2);

            Assert.Equal(lAntes + 3, lTotal);
            Assert.Equal(lTotal, lTodos.Count);
            // Filtering by the unique prefix isolates this test's rows, which must come out in
            // name order a, b, c despite insertion order c, a, b.
            Assert.Equal(new[] { lPrefixo + "a", lPrefixo + "b", lPrefixo + "c" },
                         lTodos.Where(g => g.NomeGerenteComercial.StartsWith(lPrefixo)).Select(g => g.NomeGerenteComercial));
            // Start 1 size 2 must match the second and third rows of the full list, so the start
            // argument is a row offset.
            Assert.Equal(lTodos.Skip(1).Take(2).Select(g => g.CodigoGerenteComercial), lPagina.Select(g => g.CodigoGerenteComercial));
        }

        [Fact]
        public void GetDataSetToCSV_DevolveOsGerentesComerciais()
        {
            string lLogin = CadastroHierarquia.IncluirUsuario(fBanco, null, null, null);
            BoGerenteComercial lBo = new BoGerenteComercial();
            string lCPF1 = CadastroHierarquia.Digitos(11);
            string lCPF2 = CadastroHierarquia.Digitos(11);
            int lCod1 = lBo.IncluirGerenteComercial(CadastroHierarquia.Unico("Csv "), lCPF1);
            int lCod2 = lBo.IncluirGerenteComercial(CadastroHierarquia.Unico("Csv "), lCPF2);

            // Only the two created codes are kept and sorted by code, since the CSV also holds
            // rows from other tests.
            DataRow[] lLinhas = lBo.GetDataSetToCSV(lLogin).Tables[0].Rows.Cast<DataRow>()
                                   .Where(r => Convert.ToInt32(r["CODIGO"]) == lCod1 || Convert.ToInt32(r["CODIGO"]) == lCod2)
                                   .OrderBy(r => Convert.ToInt32(r["CODIGO"])).ToArray();

            Assert.Equal(new[] { lCPF1, lCPF2 }, lLinhas.Select(r => Convert.ToString(r["CPF"])));
        }

        #endregion

        #region Regras

        [Fact]
        public void SemResultado_ConsultaNulaELoginDesconhecidoSemLinhas()
        {
            BoGerenteComercial lBo = new BoGerenteComercial();
            // At least one gerente comercial exists, so the empty results below come from the
            // login and not from an empty table.
            lBo.IncluirGerenteComercial(CadastroHierarquia.Unico("Existe "), CadastroHierarquia.Digitos(11));
            string lDesconhecido = CadastroHierarquia.Unico("ninguem");

            Assert.Null(lBo.ConsultarGerenteComercial(int.MaxValue - 7));
            // An unknown login yields an empty collection here, not null as BoGerente's grid
            // returns, and a count of zero.
            Assert.Empty(lBo.GerenteComercial_ListaPaginada(lDesconhecido, 0, 10));
            Assert.Equal(0, lBo.GerenteComercial_QtdListaPaginada(lDesconhecido));
        }

        #endregion
    }
}
