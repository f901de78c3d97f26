/*
 * Runs the store operations of BoLoja end to end against the MariaDB test database. Each test
 * builds its own chain of matriz, promotora, gerente and operador, so its stores and logins do not
 * mix with rows from other tests. Stores are created through BoLoja.IncluirLoja or the shared
 * IncluirLoja helper, then read back through the queries under test. Where the business layer does
 * not expose a column, the test reads it with raw SQL through fBanco. Codes go in as integers and
 * come back as six-digit strings, which is why Cod pads them before comparing. The list tests also
 * check the order of the rows they get back.
 */
using System;
using System.Data;
using System.Linq;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.Tests.Infra;
using Xunit;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using static TELVOVIO.BPOCartao.Tests.Infra.BancoFixture;
using TipoPessoa = TELVOVIO.BPOPadrao.DML.Tipos.TipoPessoa;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// Lojas (BoLoja) de ponta a ponta: procedimentos de db/10_loja.sql no MariaDB.
    /// Cada teste cria a sua hierarquia (matriz, promotora, gerente, operador), as suas lojas e
    /// os seus usuários, com nomes e CNPJs únicos.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class LojaTests
    {
        /// <summary>
        /// Collection fixture that xUnit passes to the constructor, used for raw inserts and for
        /// reading columns directly.
        /// </summary>
        private readonly BancoFixture fBanco;

        public LojaTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        #region => Jobs

        [Fact]
        public void IncluirLoja_DevolveCodigoEALojaVoltaComNomeEmMaiusculas()
        {
            Hierarquia lHier = CriarHierarquia();
            string lCnpj = NovoCnpj();

            // The operator code goes in as a six-digit string and the text fields go in mixed
            // case. The asserts below show that name, street, complement, city and beneficiary
            // come back upper-cased. Phone, account and the user field ("incl") keep their case.
            int lCodigo = new BoLoja().IncluirLoja(lHier.Operador.ToString("000000"), "Loja Centro", TipoPessoa.Juridica,
                lCnpj, "ME", "Regular", "obs", "01001000", "Rua Direita", "10", "sala 2", "Sé", "São Paulo", "SP",
                "11", "33334444", "11", "999998888", "loja@exemplo.com", "Beneficiário Um", "12345678000199",
                "001", "1234", "5", "98765", "4", true, false, "incl");

            // A positive code is the key of the new store, and the rest of the test reads the
            // store back by that key.
            Assert.True(lCodigo > 0);
            Loja lLoja = new BoLoja().ConsultarLoja_Codigo(lCodigo);
            Assert.Equal(lCodigo.ToString("000000"), lLoja.Codigo);
            Assert.Equal("LOJA CENTRO", lLoja.NomeLoja);
            // The operator comes back joined, and its name includes the unique suffix that
            // CriarOperador added.
            Assert.Equal(lHier.Operador.ToString("000000"), lLoja.OperadorLoja.Codigo);
            Assert.Equal(lHier.NomeOperador, lLoja.OperadorLoja.NomeOperador);
            Assert.Equal(TipoPessoa.Juridica, lLoja.TipoPessoa);
            Assert.Equal(lCnpj, lLoja.CNPJ);
            Assert.Equal("RUA DIREITA", lLoja.EnderecoComercial.Logradouro);
            Assert.Equal("SALA 2", lLoja.EnderecoComercial.Complemento);
            Assert.Equal("SÃO PAULO", lLoja.EnderecoComercial.Cidade);
            Assert.Equal("999998888", lLoja.TelefoneCelular.NumeroTelefone);
            Assert.Equal("BENEFICIÁRIO UM", lLoja.NomeBeneficiario);
            Assert.Equal("98765", lLoja.NumeroConta);
            // The two flags passed as true and false are returned unchanged, and a new store reads
            // as active.
            Assert.True(lLoja.LojaBalcao);
            Assert.False(lLoja.BloqueiaNaoPerturbe);
            Assert.True(lLoja.Ativo);
            Assert.Equal("incl", lLoja.DadosCadastro.UsuarioInclusao);
        }

        [Fact]
        public void AlterarLoja_GravaOsNovosDadosMasNaoOTipoNemOCnpj()
        {
            Hierarquia lHier = CriarHierarquia();
            Hierarquia lOutra = CriarHierarquia();
            string lCnpj = NovoCnpj();
            // Shared helper that takes the operator code, the store name, the CNPJ and the city.
            int lCodigo = IncluirLoja(lHier.Operador, "Antiga", lCnpj, "Santos");

            // AlterarLoja takes no person type or CNPJ, so the last two asserts check that the
            // values written at inclusion are kept. The operator moves to a second hierarchy, and
            // the trailing true, 7, false, true come back as score access, plan code, counter
            // store and do-not-disturb block.
            new BoLoja().AlterarLoja(lCodigo.ToString("000000"), lOutra.Operador.ToString("000000"), "Nova", "EPP", "Ativa",
                "nova obs", "11010000", "Av. Ana", "200", "", "Gonzaga", "Santos", "SP", "13", "32323232", "13",
                "988887777", "nova@exemplo.com", "Outro", "98765432000111", "237", "4321", "0", "11111", "2",
                true, 7, false, true, "alt");

            Loja lLoja = new BoLoja().ConsultarLoja_Codigo(lCodigo);
            Assert.Equal("NOVA", lLoja.NomeLoja);
            Assert.Equal(lOutra.Operador.ToString("000000"), lLoja.OperadorLoja.Codigo);
            Assert.Equal("AV. ANA", lLoja.EnderecoComercial.Logradouro);
            Assert.Equal("237", lLoja.NumeroBanco);
            Assert.True(lLoja.PossuiAcessoScore);
            Assert.Equal(7, lLoja.CodigoPlano);
            Assert.False(lLoja.LojaBalcao);
            Assert.True(lLoja.BloqueiaNaoPerturbe);
            Assert.Equal("alt", lLoja.DadosCadastro.UsuarioAlteracao);
            Assert.Equal(TipoPessoa.Juridica, lLoja.TipoPessoa);
            Assert.Equal(lCnpj, lLoja.CNPJ);
        }

        [Fact]
        public void AlterarStatus_MudaASituacaoDaLoja()
        {
            int lCodigo = IncluirLoja(CriarHierarquia().Operador, "Status", NovoCnpj(), "Campinas");

            // Inativo is first checked in the raw LOATIVO column, where it is stored as "N", and
            // then through the mapped Ativo flag.
            new BoLoja().AlterarStatus(lCodigo, TipoSituacao.Inativo);

            Assert.Equal("N", Convert.ToString(fBanco.ConsultarValor("SELECT LOATIVO FROM LOJA WHERE LOCODLOJA = @c", "@c", lCodigo)));
            Assert.False(new BoLoja().ConsultarLoja_Codigo(lCodigo).Ativo);
        }

        [Fact]
        public void ConsultarDescricaoECnpj_AchamALojaPeloNomeEPeloCnpj()
        {
            Hierarquia lHier = CriarHierarquia();
            string lCnpj = NovoCnpj();
            // Two stores share one CNPJ, so ConsultarLoja_CNPJ has to return both, lMatriz before
            // lFilial as the assert expects.
            int lMatriz = IncluirLoja(lHier.Operador, "Filial Um", lCnpj, "Recife");
            int lFilial = IncluirLoja(lHier.Operador, "Filial Dois", lCnpj, "Olinda");

            Assert.Equal("FILIAL UM", new BoLoja().ConsultarDescricaoLoja(lMatriz));
            Lojas lLojas = new BoLoja().ConsultarLoja_CNPJ(lCnpj);
            Assert.Equal(new[] { Cod(lMatriz), Cod(lFilial) }, lLojas.Select(l => l.Codigo).ToArray());
            // Each entry in the CNPJ result carries its own address, here the city of the second
            // store.
            Assert.Equal("OLINDA", lLojas[1].EnderecoComercial.Cidade);
        }

        [Fact]
        public void ConsultarLoja_Usuario_TrazAsLojasQueOLoginVeNaSituacaoPedida()
        {
            Hierarquia lHier = CriarHierarquia();
            int lAtiva = IncluirLoja(lHier.Operador, "U Ativa", NovoCnpj(), "Natal");
            int lInativa = IncluirLoja(lHier.Operador, "U Inativa", NovoCnpj(), "Natal");
            new BoLoja().AlterarStatus(lInativa, TipoSituacao.Inativo);
            IncluirLoja(CriarHierarquia().Operador, "U De Fora", NovoCnpj(), "Natal");
            // The login is tied to the promotora through the USCODPROM column. It must see both
            // stores of this operator but not the store of the other hierarchy.
            string lLogin = CriarUsuario("USCODPROM", lHier.Promotora);

            Lojas lTodas = new BoLoja().ConsultarLoja_Usuario(0, lLogin, TipoSituacao.Todos);
            Lojas lAtivas = new BoLoja().ConsultarLoja_Usuario(lHier.Operador, lLogin, TipoSituacao.Ativo);

            Assert.Equal(new[] { Cod(lAtiva), Cod(lInativa) }, lTodas.Select(l => l.Codigo).ToArray());
            Assert.Equal(new[] { Cod(lAtiva) }, lAtivas.Select(l => l.Codigo).ToArray());
        }

        [Fact]
        public void ConsultarLojaProdutos_Operador_TrazAsLojasDoOperadorQueOLoginVe()
        {
            Hierarquia lHier = CriarHierarquia();
            int lLoja1 = IncluirLoja(lHier.Operador, "O Um", NovoCnpj(), "Belém");
            int lLoja2 = IncluirLoja(lHier.Operador, "O Dois", NovoCnpj(), "Belém");
            // A login at gerente level is enough to see the stores of this operator.
            string lLogin = CriarUsuario("USCODGER", lHier.Gerente);

            Lojas lLojas = new BoLoja().ConsultarLojaProdutos_Operador(lHier.Operador, lLogin);

            // The expected order is lLoja2 then lLoja1, which follows the names (O DOIS before O
            // UM) and not the order of inclusion.
            Assert.Equal(new[] { Cod(lLoja2), Cod(lLoja1) }, lLojas.Select(l => l.Codigo).ToArray());
            Assert.Equal(lHier.NomeOperador, lLojas[0].OperadorLoja.NomeOperador);
        }

        [Fact]
        public void ConsultarLojaProdutos_Usuario_TrazAsLojasAtivasDaPromotoraQueOLoginVe()
        {
            Hierarquia lHier = CriarHierarquia();
            int lAtiva = IncluirLoja(lHier.Operador, "P Ativa", NovoCnpj(), "Vitória");
            int lInativa = IncluirLoja(lHier.Operador, "P Inativa", NovoCnpj(), "Vitória");
            new BoLoja().AlterarStatus(lInativa, TipoSituacao.Inativo);
            // The login is at operator level, the query is filtered by promotora, and the inactive
            // store is dropped.
            string lLogin = CriarUsuario("USCODOPE", lHier.Operador);

            Lojas lLojas = new BoLoja().ConsultarLojaProdutos_Usuario(lLogin, lHier.Promotora);

            Assert.Equal(new[] { Cod(lAtiva) }, lLojas.Select(l => l.Codigo).ToArray());
        }

        [Fact]
        public void ConsultarLojasPromotora_TrazAsLojasDosOperadoresDaPromotora()
        {
            Hierarquia lHier = CriarHierarquia();
            // A second operator under the same gerente, so the promotora covers the stores of two
            // operators.
            int lOutroOperador = CriarOperador(lHier.Gerente, "Segundo");
            int lLoja1 = IncluirLoja(lHier.Operador, "Pr A", NovoCnpj(), "Maceió");
            int lLoja2 = IncluirLoja(lOutroOperador, "Pr B", NovoCnpj(), "Maceió");
            IncluirLoja(CriarHierarquia().Operador, "Pr De Fora", NovoCnpj(), "Maceió");

            Lojas lLojas = new BoLoja().ConsultarLojasPromotora(lHier.Promotora);

            // The store created under the unrelated hierarchy is left out.
            Assert.Equal(new[] { Cod(lLoja1), Cod(lLoja2) }, lLojas.Select(l => l.Codigo).ToArray());
        }

        [Fact]
        public void ListaPaginada_DevolvePaginasETotalDoMesmoFiltro()
        {
            Hierarquia lHier = CriarHierarquia();
            int lA = IncluirLoja(lHier.Operador, "Grade A", NovoCnpj(), "Curitiba");
            int lB = IncluirLoja(lHier.Operador, "Grade B", NovoCnpj(), "Curitiba");
            int lC = IncluirLoja(lHier.Operador, "Grade C", NovoCnpj(), "Curitiba");
            IncluirLoja(lHier.Operador, "Grade D", NovoCnpj(), "Londrina");
            // Matriz-level login, with the promotora filter passed as a six-digit string.
            string lLogin = CriarUsuario("USCODMAT", lHier.Matriz);
            string lPromotora = lHier.Promotora.ToString("000000");
            BoLoja lBo = new BoLoja();

            // The filters are lowercase while the names are stored uppercase, so the match ignores
            // case, and Grade D is dropped by its city. The next-to-last argument behaves as a row
            // offset with a page size of 2: 0 gives A and B, and 2 gives C.
            Lojas lPagina1 = lBo.ConsultarLoja_ListaPaginada(lLogin, 0, "", "grade", "curitiba", "", lPromotora, "", "", "T", 0, 2);
            Lojas lPagina2 = lBo.ConsultarLoja_ListaPaginada(lLogin, 0, "", "grade", "curitiba", "", lPromotora, "", "", "T", 2, 2);
            // The count uses the same filters without paging and must equal the three rows spread
            // over both pages.
            int lTotal = lBo.ConsultarLoja_QtdListaPaginada(lLogin, 0, "", "grade", "curitiba", "", lPromotora, "", "", "T");

            Assert.Equal(new[] { Cod(lA), Cod(lB) }, lPagina1.Select(l => l.Codigo).ToArray());
            Assert.Equal(new[] { Cod(lC) }, lPagina2.Select(l => l.Codigo).ToArray());
            Assert.Equal(3, lTotal);
        }

        [Fact]
        public void GetDataSetToCSV_ExportaAsLojasQueOLoginVe()
        {
            Hierarquia lHier = CriarHierarquia();
            int lLoja1 = IncluirLoja(lHier.Operador, "Csv Um", NovoCnpj(), "Manaus");
            int lLoja2 = IncluirLoja(lHier.Operador, "Csv Dois", NovoCnpj(), "Manaus");
            string lLogin = CriarUsuario("USCODOPE", lHier.Operador);

            DataSet lDs = new BoLoja().GetDataSetToCSV(lLogin);

            DataTable lTabela = lDs.Tables[0];
            // In the export, Codigo is read back as a number, so rows are compared with the raw
            // ints. The order again follows the name, CSV DOIS before CSV UM.
            Assert.Equal(new[] { lLoja2, lLoja1 }, lTabela.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Codigo"])).ToArray());
            Assert.Equal("CSV DOIS", Convert.ToString(lTabela.Rows[0]["Nome"]));
            Assert.Equal(lHier.NomeOperador, Convert.ToString(lTabela.Rows[0]["Operador"]));
        }

        #endregion

        #region => Regras

        [Fact]
        public void Consultas_QueNaoAchamNada_DevolvemNulo()
        {
            Hierarquia lHier = CriarHierarquia();
            IncluirLoja(lHier.Operador, "Escondida", NovoCnpj(), "Palmas");
            // This login belongs to an operator of another hierarchy, so none of the stores of
            // this test is visible to it.
            string lLoginDeOutraLoja = CriarUsuario("USCODOPE", CriarHierarquia().Operador);
            BoLoja lBo = new BoLoja();

            // Lookups that find nothing return null, except the description, which returns an
            // empty string, and the count, which returns 0.
            Assert.Null(lBo.ConsultarLoja_Codigo(int.MaxValue));
            Assert.Equal("", lBo.ConsultarDescricaoLoja(int.MaxValue));
            Assert.Null(lBo.ConsultarLoja_CNPJ(NovoCnpj()));
            Assert.Null(lBo.ConsultarLoja_Usuario(lHier.Operador, lLoginDeOutraLoja, TipoSituacao.Todos));
            Assert.Null(lBo.ConsultarLoja_ListaPaginada(lLoginDeOutraLoja, 0, "", "", "", "", "", "", "", "T", 0, 10));
            Assert.Equal(0, lBo.ConsultarLoja_QtdListaPaginada(lLoginDeOutraLoja, 0, "", "", "", "", "", "", "", "T"));
        }

        [Fact]
        public void IncluirLoja_ErroDoBancoVoltaComAMensagemDaInclusao()
        {
            // UF com três letras não cabe na coluna (CHAR(2)).
            Exception lErro = Assert.Throws<Exception>(() => new BoLoja().IncluirLoja("000001", "Erro", TipoPessoa.Juridica,
                NovoCnpj(), "", "", "", "", "", "", "", "", "", "SPX", "", "", "", "", "", "", "", "", "", "", "", "",
                false, false, "incl"));

            // Assert.Throws<Exception> matches System.Exception exactly. The database error must
            // therefore reach the caller as a plain Exception whose message starts with this
            // prefix.
            Assert.StartsWith("Erro na inclusão da Loja. ", lErro.Message);
        }

        #endregion

        #region => Apoio

        /// <summary>
        /// Keys of one newly created chain, plus the stored operator name, which carries a unique
        /// suffix.
        /// </summary>
        private class Hierarquia
        {
            internal int Matriz;
            internal int Promotora;
            internal int Gerente;
            internal int Operador;
            internal string NomeOperador;
        }

        private static string NovoCnpj()
        {
            // Each of the 16 GUID bytes becomes one decimal digit, its value modulo 10 (0xAB = 171
            // gives '1'), and the first 14 digits form the CNPJ.
            return String.Concat(Guid.NewGuid().ToByteArray().Select(b => (char)('0' + b % 10))).Substring(0, 14);
        }

        private static string Cod(int pCodigo)
        {
            // Zero-pads to six digits, so 42 becomes "000042", the form in which Loja.Codigo comes
            // back.
            return pCodigo.ToString("000000");
        }

        private int CriarOperador(int pGerente, string pNome)
        {
            // Inserts the operator with raw SQL under the given gerente and appends a unique
            // suffix to the name. The value that Inserir returns is used as the operator code.
            return fBanco.Inserir("INSERT INTO OPERADOR (OPCODGER, OPNOMEOPE) VALUES (@g, @n)", "@g", pGerente, "@n", pNome + " " + Unico());
        }

        /// <summary>
        /// Matriz, promotora, gerente e operador novos, um abaixo do outro.
        /// </summary>
        private Hierarquia CriarHierarquia()
        {
            Hierarquia lHier = new Hierarquia();
            // Each level needs the key of the one above it, so the order matriz, promotora,
            // gerente, operador cannot change.
            lHier.Matriz = fBanco.Inserir("INSERT INTO MATRIZ (MANOMEMAT) VALUES (@n)", "@n", "Matriz " + Unico());
            lHier.Promotora = CadastroHierarquia.IncluirPromotora(lHier.Matriz, "Promotora " + Unico(), CadastroHierarquia.Digitos(14), "x", "");
            lHier.Gerente = CadastroHierarquia.IncluirGerente(lHier.Promotora, "Gerente " + Unico(), CadastroHierarquia.Digitos(11), "x");
            lHier.Operador = CriarOperador(lHier.Gerente, "Operador");
            // The name is read back because CriarOperador added a suffix that the caller does not
            // know.
            lHier.NomeOperador = Convert.ToString(fBanco.ConsultarValor("SELECT OPNOMEOPE FROM OPERADOR WHERE OPCODOPE = @o", "@o", lHier.Operador));
            return lHier;
        }

        #endregion
    }
}
