/*
 * Integration tests that drive BoPromotora against the database shared through BancoFixture, then
 * check the results through the Bo's own queries or direct SQL. CadastroHierarquia builds the rows
 * each test needs. Matrices and users go in as raw INSERTs through the fixture, and promotoras and
 * gerentes go in through BoPromotora and BoGerente. Names, logins and digit strings are generated
 * to be unique, so tests sharing the database do not see each other's rows. Each test creates its
 * own matrix, CNPJ or user and limits its assertions to those, rather than assuming any table is
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.Tests.Infra;
using TELVOVIO.Modulos.BLL;
using TELVOVIO.Modulos.DML;
using Xunit;
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// Linhas de apoio dos testes de promotoras e gerentes: valores únicos, matriz e usuário
    /// (de outras áreas, por INSERT) e promotora/gerente pelos Bo.
    /// </summary>
    internal static class CadastroHierarquia
    {

        /// <summary>
        /// Texto único (prefixo + número), para nomes, logins e códigos externos.
        /// </summary>
        public static string Unico(string pPrefixo)
        {
            // The uniqueness comes entirely from BancoFixture.Unico; the prefix only makes the
            // value readable and lets it pass as a name, login or external code.
            return pPrefixo + BancoFixture.Unico();
        }

        /// <summary>
        /// Número único de pTamanho dígitos (CNPJ, CPF).
        /// </summary>
        public static string Digitos(int pTamanho)
        {
            // Reads the first 8 bytes of a new Guid as an unsigned 64-bit number, takes it modulo
            // 10^pTamanho and left-pads with zeros. For the sizes used here (11 and 14) the result
            // always has exactly pTamanho digits. For example, a remainder of 4 with pTamanho 11
            // gives "00000000004".
            ulong lValor = BitConverter.ToUInt64(Guid.NewGuid().ToByteArray(), 0);
            return (lValor % (ulong)Math.Pow(10, pTamanho)).ToString().PadLeft(pTamanho, '0');
        }

        /// <summary>
        /// Returns the value Inserir yields, which the tests use as the MACODMAT key (see the
        /// MATRIZ lookup in the CSV test).
        /// </summary>
        public static int IncluirMatriz(BancoFixture pBanco)
        {
            return pBanco.Inserir("INSERT INTO MATRIZ (MANOMEMAT, MACNPJ) VALUES (@n, @c)", "@n", Unico("MATRIZ "), "@c", Digitos(14));
        }

        /// <summary>
        /// Usuário com o escopo dado (null = sem restrição naquele nível); devolve o login.
        /// </summary>
        public static string IncluirUsuario(BancoFixture pBanco, int? pCodMatriz, int? pCodPromotora, int? pCodGerente)
        {
            string lLogin = Unico("u");
            // The generated login fills both USLOGIN and USNOMEUSU. Null scope arguments are bound
            // as they are, and the paging and situation tests rely on an all-null user seeing
            // promotoras of any matrix.
            pBanco.Executar("INSERT INTO USUARIO (USLOGIN, USNOMEUSU, USCODMAT, USCODPROM, USCODGER) VALUES (@l, @l, @m, @p, @g)",
                            "@l", lLogin, "@m", pCodMatriz, "@p", pCodPromotora, "@g", pCodGerente);
            return lLogin;
        }

        public static int IncluirPromotora(int pCodMatriz, string pNome, string pCNPJ, string pCidade, string pCodigoBanco)
        {
            // Every call sends the same fixed payload.
            // IncluirPromotora_GravaOsDadosELeDeVoltaPeloCodigo pins down how these positional
            // literals read back: 3 as DiasDUT, 1500.5 as ValorMeta, 1 as a current account,
            // "56789" as the account number. The e-mail list deliberately holds a blank entry
            // between two addresses.
            return new BoPromotora().IncluirPromotora(pCodMatriz.ToString(), pNome, pCNPJ, "fantasia " + pNome, "01310100",
                "av paulista", "1000", "sala 1", "bela vista", pCidade, "SP", "11", "33334444", "11", "999998888",
                new List<string> { "a@prom.com", " ", "b@prom.com" }, true, false, true, false, 3, 1500.5, pCodigoBanco,
                "cadastro", "Fulano", 1, "341", "1234", "56789", "0", "Conta Prom", "11222333000144");
        }

        public static int IncluirGerente(int pCodPromotora, string pNome, string pCPF, string pCidade)
        {
            // The returned gerente code is what ConsultasPorChave uses as OPCODGER, so an operator
            // and a loja can be hung under a promotora.
            return new BoGerente().IncluirGerente(pCodPromotora.ToString(), pNome, pCPF, true, "CERT1", "01310100",
                "rua a", "10", "apto 2", "centro", pCidade, "SP", "11", "33334444", "11", "999998888",
                "g@ger.com", "cadastro");
        }
    }

    /// <summary>
    /// BoPromotora: cadastro, alteração, situação, consultas, grade paginada, CSV, lista CMSS e
    /// troca das tabelas de financiamento.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class PromotoraTests
    {
        /// <summary>
        /// Supplied per test class by the xUnit collection. The database persists across tests, so
        /// every query in this class is narrowed by a freshly created key.
        /// </summary>
        private readonly BancoFixture fBanco;

        public PromotoraTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        #region Jobs

        [Fact]
        public void IncluirPromotora_GravaOsDadosELeDeVoltaPeloCodigo()
        {
            int lMatriz = CadastroHierarquia.IncluirMatriz(fBanco);
            string lCNPJ = CadastroHierarquia.Digitos(14);

            // The name and city go in lower case; the assertions below expect them back in upper
            // case.
            int lCodigo = CadastroHierarquia.IncluirPromotora(lMatriz, "promotora nova", lCNPJ, "campinas", "BX1");
            Promotora lProm = new BoPromotora().ConsultarPromotora_Codigo(lCodigo);

            Assert.True(lCodigo > 0);
            // Codes come back as six-character zero-padded strings, for example code 42 reads back
            // as "000042", both for the promotora and its matrix.
            Assert.Equal(lCodigo.ToString().PadLeft(6, '0'), lProm.Codigo);
            Assert.Equal(lMatriz.ToString().PadLeft(6, '0'), lProm.MatrizPromotora.Codigo);
            Assert.Equal("PROMOTORA NOVA", lProm.NomePromotora);
            Assert.Equal("FANTASIA PROMOTORA NOVA", lProm.NomeFantasia);
            Assert.Equal(lCNPJ, lProm.CNPJ);
            Assert.Equal("CAMPINAS", lProm.EnderecoComercial.Cidade);
            Assert.Equal("AV PAULISTA", lProm.EnderecoComercial.Logradouro);
            Assert.Equal("999998888", lProm.TelefoneCelular.NumeroTelefone);
            // The blank " " entry is dropped and the read-back list ends with an empty entry, so
            // it does not simply echo the input.
            Assert.Equal(new List<string> { "a@prom.com", "b@prom.com", "" }, lProm.Email);
            Assert.True(lProm.Ativo);
            Assert.True(lProm.AcessoSomenteConsultas);
            Assert.False(lProm.PossuiConsultaInadimplencia);
            Assert.True(lProm.ControlaB1B2B3);
            Assert.False(lProm.ControlaDUT);
            Assert.Equal(3, lProm.DiasDUT);
            Assert.Equal(1500.5, lProm.ValorMeta);
            Assert.Equal("BX1", lProm.CodigoBanco);
            Assert.Equal("cadastro", lProm.DadosCadastro.UsuarioInclusao);
            Assert.Equal("Fulano", lProm.GerenteResponsavel);
            Assert.Equal(TELVOVIO.Modulos.DML.TipoContaBancaria.ContaCorrente, lProm.Conta.TipoConta);
            Assert.Equal("56789", lProm.Conta.ContaCorrente);
            Assert.Equal("Conta Prom", lProm.Conta.NomeConta);
            Assert.Equal("11222333000144", lProm.Conta.CNPJConta);
        }

        [Fact]
        public void AlterarPromotora_RegravaOsCampos()
        {
            int lMatriz = CadastroHierarquia.IncluirMatriz(fBanco);
            int lOutraMatriz = CadastroHierarquia.IncluirMatriz(fBanco);
            int lCodigo = CadastroHierarquia.IncluirPromotora(lMatriz, "antes", CadastroHierarquia.Digitos(14), "santos", "BX2");
            string lNovoCNPJ = CadastroHierarquia.Digitos(14);

            // Moves the promotora to a second matrix and swaps every field, including an empty
            // address complement and account type 2.
            new BoPromotora().AlterarPromotora(lCodigo.ToString(), lOutraMatriz.ToString(), "depois", lNovoCNPJ, "nova fantasia",
                "20000000", "rua nova", "5", "", "copacabana", "rio de janeiro", "RJ", "21", "22223333", "21", "988887777",
                new List<string> { "x@novo.com" }, false, true, false, true, 7, 99.25, "BX9", "alteracao", "Beltrano",
                2, "001", "4321", "98765", "1", "Conta Nova", "99888777000166");
            Promotora lProm = new BoPromotora().ConsultarPromotora_Codigo(lCodigo);

            Assert.Equal(lOutraMatriz.ToString().PadLeft(6, '0'), lProm.MatrizPromotora.Codigo);
            Assert.Equal("DEPOIS", lProm.NomePromotora);
            Assert.Equal("NOVA FANTASIA", lProm.NomeFantasia);
            Assert.Equal(lNovoCNPJ, lProm.CNPJ);
            Assert.Equal("RIO DE JANEIRO", lProm.EnderecoComercial.Cidade);
            Assert.Equal("RJ", lProm.EnderecoComercial.UF);
            // As on inclusion, the single address sent comes back followed by an empty entry.
            Assert.Equal(new List<string> { "x@novo.com", "" }, lProm.Email);
            Assert.False(lProm.AcessoSomenteConsultas);
            Assert.True(lProm.PossuiConsultaInadimplencia);
            Assert.False(lProm.ControlaB1B2B3);
            Assert.True(lProm.ControlaDUT);
            Assert.Equal(7, lProm.DiasDUT);
            Assert.Equal(99.25, lProm.ValorMeta);
            Assert.Equal("BX9", lProm.CodigoBanco);
            Assert.Equal("Beltrano", lProm.GerenteResponsavel);
            // Alteration keeps the inclusion user and records the altering user separately.
            Assert.Equal("cadastro", lProm.DadosCadastro.UsuarioInclusao);
            Assert.Equal("alteracao", lProm.DadosCadastro.UsuarioAlteracao);
            // Account type 2 maps to ContaPoupanca, just as 1 mapped to ContaCorrente on
            // inclusion.
            Assert.Equal(TELVOVIO.Modulos.DML.TipoContaBancaria.ContaPoupanca, lProm.Conta.TipoConta);
            Assert.Equal("001", lProm.Conta.Banco);
            Assert.Equal("Conta Nova", lProm.Conta.NomeConta);
        }

        [Fact]
        public void AlterarStatus_InativaEReativaAPromotora()
        {
            int lCodigo = CadastroHierarquia.IncluirPromotora(CadastroHierarquia.IncluirMatriz(fBanco), "status", CadastroHierarquia.Digitos(14), "x", "");
            BoPromotora lBo = new BoPromotora();

            lBo.AlterarStatus(lCodigo, TipoSituacao.Inativo);
            // Captured before reactivating, since the promotora is switched back on right after.
            bool lAtivoDepoisDeInativar = lBo.ConsultarPromotora_Codigo(lCodigo).Ativo;
            lBo.AlterarStatus(lCodigo, TipoSituacao.Ativo);

            Assert.False(lAtivoDepoisDeInativar);
            Assert.True(lBo.ConsultarPromotora_Codigo(lCodigo).Ativo);
            // Checks the stored column directly, so the active flag is verified as "S" in
            // PROMOTORA and not only through the Bo's mapping.
            Assert.Equal("S", Convert.ToString(fBanco.ConsultarValor("SELECT PRATIVO FROM PROMOTORA WHERE PRCODPROM = @c", "@c", lCodigo)));
        }

        [Fact]
        public void ConsultasPorChave_CodigoExternoDescricaoCNPJUsuarioELoja()
        {
            int lMatriz = CadastroHierarquia.IncluirMatriz(fBanco);
            string lCNPJ = CadastroHierarquia.Digitos(14);
            string lCodExt = CadastroHierarquia.Unico("E");
            // Both promotoras share one CNPJ, so the CNPJ query must return two rows, expected in
            // creation order.
            int lProm1 = CadastroHierarquia.IncluirPromotora(lMatriz, "chave um", lCNPJ, "x", lCodExt);
            int lProm2 = CadastroHierarquia.IncluirPromotora(lMatriz, "chave dois", lCNPJ, "x", "");
            string lLogin = CadastroHierarquia.IncluirUsuario(fBanco, lMatriz, null, null);
            // Chains gerente, operator and loja under lProm2 so that ConsultarPromotora_Loja must
            // resolve the loja back up to that promotora.
            int lGerente = CadastroHierarquia.IncluirGerente(lProm2, "gerente da loja", CadastroHierarquia.Digitos(11), "x");
            int lOperador = fBanco.Inserir("INSERT INTO OPERADOR (OPCODGER, OPNOMEOPE) VALUES (@g, 'OPERADOR')", "@g", lGerente);
            int lLoja = BancoFixture.IncluirLoja(lOperador, "LOJA", CadastroHierarquia.Digitos(14), "x");
            BoPromotora lBo = new BoPromotora();

            Assert.Equal("CHAVE UM", lBo.ConsultarPromotora_CodExt(lCodExt).NomePromotora);
            Assert.Equal("CHAVE DOIS", lBo.ConsultarDescricaoPromotora(lProm2));
            Assert.Equal(new[] { lProm1, lProm2 }, lBo.ConsultarPromotora_CNPJ(lCNPJ).Select(p => Convert.ToInt32(p.Codigo)));
            // A user scoped only to the matrix sees both promotoras, expected in name order (DOIS
            // before UM).
            Assert.Equal(new[] { "CHAVE DOIS", "CHAVE UM" },
                         lBo.ConsultarPromotora_Usuario(lMatriz, lLogin, TipoSituacao.Ativo).Select(p => p.NomePromotora));
            Assert.Equal(lProm2, Convert.ToInt32(lBo.ConsultarPromotora_Loja(lLoja).Codigo));
        }

        [Fact]
        public void GradePaginada_DevolveAsPaginasEOTotal()
        {
            int lMatriz = CadastroHierarquia.IncluirMatriz(fBanco);
            string lLogin = CadastroHierarquia.IncluirUsuario(fBanco, null, null, null);
            // Inserted out of alphabetical order so the page assertions prove the grid sorts by
            // name.
            foreach (string lNome in new[] { "pag c", "pag a", "pag b" })
                CadastroHierarquia.IncluirPromotora(lMatriz, lNome, CadastroHierarquia.Digitos(14), "sorocaba", "");
            BoPromotora lBo = new BoPromotora();

            // The ninth argument is a row offset, not a page number. With three rows and size 2,
            // offset 0 yields A and B, and offset 2 yields only C.
            Promotoras lPagina1 = lBo.ConsultarPromotora_ListaPaginada(lLogin, 0, "", "", lMatriz.ToString(), "", "", "T", 0, 2);
            Promotoras lPagina2 = lBo.ConsultarPromotora_ListaPaginada(lLogin, 0, "", "", lMatriz.ToString(), "", "", "T", 2, 2);
            // Takes the same filters without offset or size and counts every matching row, here 3.
            int lTotal = lBo.ConsultarPromotora_QtdListaPaginada(lLogin, 0, "", "", lMatriz.ToString(), "", "", "T");

            Assert.Equal(new[] { "PAG A", "PAG B" }, lPagina1.Select(p => p.NomePromotora));
            Assert.Equal(new[] { "PAG C" }, lPagina2.Select(p => p.NomePromotora));
            Assert.Equal(3, lTotal);
        }

        [Fact]
        public void GetDataSetToCSV_DevolveAsPromotorasDoUsuarioComAMatriz()
        {
            int lMatriz = CadastroHierarquia.IncluirMatriz(fBanco);
            string lNomeMatriz = Convert.ToString(fBanco.ConsultarValor("SELECT MANOMEMAT FROM MATRIZ WHERE MACODMAT = @m", "@m", lMatriz));
            int lProm1 = CadastroHierarquia.IncluirPromotora(lMatriz, "csv um", CadastroHierarquia.Digitos(14), "x", "");
            int lProm2 = CadastroHierarquia.IncluirPromotora(lMatriz, "csv dois", CadastroHierarquia.Digitos(14), "x", "");
            string lLogin = CadastroHierarquia.IncluirUsuario(fBanco, lMatriz, null, null);

            // The expected row order (lProm2 then lProm1) matches both name order and reverse
            // creation order. MATRIZ carries the matrix name, not its code.
            DataTable lTabela = new BoPromotora().GetDataSetToCSV(lLogin).Tables[0];

            Assert.Equal(new[] { lProm2, lProm1 }, lTabela.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["CODIGO"])));
            Assert.Equal(new[] { "CSV DOIS", "CSV UM" }, lTabela.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["NOME"])));
            Assert.All(lTabela.Rows.Cast<DataRow>(), r => Assert.Equal(lNomeMatriz, Convert.ToString(r["MATRIZ"])));
        }

        [Fact]
        public void ConsultarListaPromotoras_ListaAsAtivasParaOCMSS()
        {
            int lMatriz = CadastroHierarquia.IncluirMatriz(fBanco);
            // ConsultarListaPromotoras is not scoped to a matrix, so the shared CNPJ is what
            // isolates this test's rows from everything else in the database.
            string lCNPJ = CadastroHierarquia.Digitos(14);
            int lAtiva1 = CadastroHierarquia.IncluirPromotora(lMatriz, "cmss um", lCNPJ, "x", "");
            int lAtiva2 = CadastroHierarquia.IncluirPromotora(lMatriz, "cmss dois", lCNPJ, "x", "");
            int lInativa = CadastroHierarquia.IncluirPromotora(lMatriz, "cmss tres", lCNPJ, "x", "");
            new BoPromotora().AlterarStatus(lInativa, TipoSituacao.Inativo);
            // Called through the IBoCmssPromotora interface; the inactivated promotora must be
            // absent from the result.
            IBoCmssPromotora lBo = new BoPromotora();

            List<CmssPromotora> lMinhas = lBo.ConsultarListaPromotoras().Where(p => p.CNPJ == lCNPJ).ToList();

            Assert.Equal(new[] { lAtiva2, lAtiva1 }, lMinhas.Select(p => p.CodigoPromotora));
            Assert.Equal(new[] { "CMSS DOIS", "CMSS UM" }, lMinhas.Select(p => p.NomePromotora));
        }

        [Fact]
        public void AtualizarListaFinanciamentos_TrocaAsTabelasEGravaOExtrato()
        {
            int lCodigo = CadastroHierarquia.IncluirPromotora(CadastroHierarquia.IncluirMatriz(fBanco), "tabelas", CadastroHierarquia.Digitos(14), "x", "");
            int lAntiga = IncluirTabFin();
            int lMantida = IncluirTabFin();
            int lNova = IncluirTabFin();
            // A random user id so the EXTRATO_TRANSACAO query below finds only the rows written by
            // these two calls.
            int lUsuario = Math.Abs(Guid.NewGuid().GetHashCode());
            BoPromotora lBo = new BoPromotora();
            // The first call links antiga and mantida, and the second replaces that set with
            // mantida and nova, each call from a different IP.
            lBo.AtualizarListaFinanciamentos(lCodigo, new List<TabFinPromotoras> { new TabFinPromotoras { IDTabela = lAntiga }, new TabFinPromotoras { IDTabela = lMantida } }, "10.0.0.1", lUsuario);

            lBo.AtualizarListaFinanciamentos(lCodigo, new List<TabFinPromotoras> { new TabFinPromotoras { IDTabela = lMantida }, new TabFinPromotoras { IDTabela = lNova } }, "10.0.0.2", lUsuario);

            Assert.Equal(new[] { lMantida, lNova }, TabelasDaPromotora(lCodigo));
            DataTable lExtratos = fBanco.Consultar("SELECT ETCODEXT, ETIP, ETTPPROD, ETROTINA FROM EXTRATO_TRANSACAO WHERE ETCODUSU = @u ORDER BY ETCODEXT", "@u", lUsuario);
            // One extract row per call. Ordered by ETCODEXT, the second row belongs to the second
            // call and carries its IP, product and routine.
            Assert.Equal(2, lExtratos.Rows.Count);
            Assert.Equal("10.0.0.2", Convert.ToString(lExtratos.Rows[1]["ETIP"]));
            Assert.Equal((int)TELVOVIO.BPOAcesso.DML.TiposAcesso.TipoProduto.CARTAOCONSIGNADO, Convert.ToInt32(lExtratos.Rows[1]["ETTPPROD"]));
            Assert.Equal((int)TELVOVIO.BPOAcesso.DML.TiposAcesso.RotinaTransacao.CADASTRO, Convert.ToInt32(lExtratos.Rows[1]["ETROTINA"]));
            // The second call archived both previously linked tables, mantida included even though
            // it was linked again. The first call had nothing to archive.
            DataTable lExcluidas = fBanco.Consultar("SELECT TPXIDTAB, TPXCODEXT FROM TABFIN_PROMOTORA_EXCLUIDA WHERE TPXCODPROM = @p ORDER BY TPXIDTAB", "@p", lCodigo);
            Assert.Equal(new[] { lAntiga, lMantida }, lExcluidas.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["TPXIDTAB"])));
            // Every archived row points to the extract code of the call that replaced it.
            Assert.All(lExcluidas.Rows.Cast<DataRow>(), r => Assert.Equal(Convert.ToInt32(lExtratos.Rows[1]["ETCODEXT"]), Convert.ToInt32(r["TPXCODEXT"])));
        }

        #endregion

        #region Regras

        [Fact]
        public void ConsultasSemResultado_DevolvemNuloOuOCodigo()
        {
            // A code no test row is expected to reach; it is also used as a loja and matrix id.
            int lInexistente = int.MaxValue - 7;
            BoPromotora lBo = new BoPromotora();

            Assert.Null(lBo.ConsultarPromotora_Codigo(lInexistente));
            Assert.Null(lBo.ConsultarPromotora_CodExt(CadastroHierarquia.Unico("NADA")));
            // Fifteen digits, so it cannot equal any 14-digit CNPJ these tests create.
            Assert.Null(lBo.ConsultarPromotora_CNPJ(CadastroHierarquia.Digitos(14) + "9"));
            Assert.Null(lBo.ConsultarPromotora_Loja(lInexistente));
            Assert.Null(lBo.ConsultarPromotora_Usuario(lInexistente, CadastroHierarquia.Unico("ninguem"), TipoSituacao.Todos));
            Assert.Null(lBo.ConsultarPromotora_ListaPaginada(CadastroHierarquia.IncluirUsuario(fBanco, null, null, null), lInexistente, "", "", "", "", "", "T", 0, 10));
            // Unlike the other queries, an unknown code yields the code itself as text rather than
            // null.
            Assert.Equal(lInexistente.ToString(), lBo.ConsultarDescricaoPromotora(lInexistente));
        }

        [Fact]
        public void FiltroDeSituacao_SeparaAtivasDeInativas()
        {
            int lMatriz = CadastroHierarquia.IncluirMatriz(fBanco);
            CadastroHierarquia.IncluirPromotora(lMatriz, "sit ativa", CadastroHierarquia.Digitos(14), "x", "");
            int lInativa = CadastroHierarquia.IncluirPromotora(lMatriz, "sit inativa", CadastroHierarquia.Digitos(14), "x", "");
            new BoPromotora().AlterarStatus(lInativa, TipoSituacao.Inativo);
            string lLogin = CadastroHierarquia.IncluirUsuario(fBanco, null, null, null);
            BoPromotora lBo = new BoPromotora();

            Assert.Equal(new[] { "SIT ATIVA" }, lBo.ConsultarPromotora_Usuario(lMatriz, lLogin, TipoSituacao.Ativo).Select(p => p.NomePromotora));
            Assert.Equal(2, lBo.ConsultarPromotora_Usuario(lMatriz, lLogin, TipoSituacao.Todos).Count);
            // The grid filter "N" selects only inactive promotoras and "S" only active ones, as
            // the count of 1 below shows.
            Assert.Equal(new[] { "SIT INATIVA" }, lBo.ConsultarPromotora_ListaPaginada(lLogin, 0, "", "", lMatriz.ToString(), "", "", "N", 0, 10).Select(p => p.NomePromotora));
            Assert.Equal(1, lBo.ConsultarPromotora_QtdListaPaginada(lLogin, 0, "", "", lMatriz.ToString(), "", "", "S"));
        }

        [Fact]
        public void AtualizarListaFinanciamentos_ComErroDesfazAExclusao()
        {
            int lCodigo = CadastroHierarquia.IncluirPromotora(CadastroHierarquia.IncluirMatriz(fBanco), "rollback", CadastroHierarquia.Digitos(14), "x", "");
            int lTabela = IncluirTabFin();
            BoPromotora lBo = new BoPromotora();
            // Links one table first so there is something that the failing call could remove.
            lBo.AtualizarListaFinanciamentos(lCodigo, new List<TabFinPromotoras> { new TabFinPromotoras { IDTabela = lTabela } }, "10.0.0.3", 1);

            // A null list makes the call throw. The Bo reports the failure as a plain Exception
            // whose message starts with the prefix asserted below.
            Exception lErro = Assert.Throws<Exception>(() => lBo.AtualizarListaFinanciamentos(lCodigo, null, "10.0.0.3", 1));

            Assert.StartsWith("Erro na atualização das Promotoras: ", lErro.Message);
            // The link from the first call must survive the failed call.
            Assert.Equal(new[] { lTabela }, TabelasDaPromotora(lCodigo));
        }

        #endregion

        #region Apoio

        /// <summary>
        /// Creates a table through BoTabFin, using the unique value as both code and description,
        /// valid from today for one year, with no taxas or produtos. It then finds the table's id
        /// by TFCODTAB.
        /// </summary>
        private int IncluirTabFin()
        {
            string lCodigo = CadastroHierarquia.Unico("T");
            new BoTabFin().IncluirTabelaFinanciamento(0, lCodigo, lCodigo, DateTime.Today, DateTime.Today.AddYears(1), "", "",
                new List<TabFinTaxas>(), new List<TabFinProduto>(), "teste");
            return Convert.ToInt32(fBanco.ConsultarValor("SELECT TFIDTAB FROM TABFIN WHERE TFCODTAB = @c", "@c", lCodigo));
        }

        private int[] TabelasDaPromotora(int pCodigo)
        {
            // Ordered by TPRIDTAB so the result can be compared with ids listed in creation order,
            // as AtualizarListaFinanciamentos_TrocaAsTabelasEGravaOExtrato does.
            return fBanco.Consultar("SELECT TPRIDTAB FROM TABFIN_PROMOTORA WHERE TPRCODPROM = @p ORDER BY TPRIDTAB", "@p", pCodigo)
                         .Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["TPRIDTAB"])).ToArray();
        }

        #endregion
    }
}
