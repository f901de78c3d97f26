using System;
using System.Collections.Generic;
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
    /// Sindicatos (BoSindicato), gestora de margem (BoGestoraMargem), margem importada
    /// (BoMargemConsig) e consultas de benefício do INSS (BoBeneficioINSS) de ponta a ponta:
    /// procedimentos de db/30_empregador.sql no MariaDB. Cada teste usa CNPJs, CPFs e nomes únicos.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class SindicatoMargemTests
    {
        private readonly BancoFixture fBanco;

        public SindicatoMargemTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        #region => Jobs: sindicatos

        [Fact]
        public void IncluirEAlterarSindicato_GravamOsDadosEmMaiusculasEOsEmails()
        {
            // A random 14-digit CNPJ keeps this syndicate apart from rows that other tests leave
            // in the shared database.
            string lCnpj = NovoNumero(14);
            BoSindicato lBo = new BoSindicato();

            // The blank " " e-mail is passed on purpose, and the read-back below shows that it is
            // dropped.
            int lCodigo = lBo.IncluirSindicato("Sindicato dos Servidores", lCnpj, "01001000", "Rua Um", "10", "sala 1", "Centro",
                "São Paulo", "SP", "11", "33334444", "11", "999998888", new List<string> { "a@x.com", " ", "b@y.com" }, "incl");

            Sindicato lSind = lBo.ConsultarSindicato_Codigo(lCodigo);
            Assert.Equal(Cod(lCodigo), lSind.Codigo);
            Assert.Equal("SINDICATO DOS SERVIDORES", lSind.NomeSindicato);
            Assert.Equal(lCnpj, lSind.CNPJ);
            Assert.Equal("RUA UM", lSind.EnderecoComercial.Logradouro);
            Assert.Equal("SALA 1", lSind.EnderecoComercial.Complemento);
            Assert.Equal("SÃO PAULO", lSind.EnderecoComercial.Cidade);
            Assert.Equal("SP", lSind.EnderecoComercial.UF);
            Assert.Equal("33334444", lSind.TelefoneComercial.NumeroTelefone);
            Assert.Equal("999998888", lSind.TelefoneCelular.NumeroTelefone);
            // Text fields come back upper-cased, but e-mails keep their case. Blank entries are
            // dropped, and the list read back ends with one empty string.
            Assert.Equal(new[] { "a@x.com", "b@y.com", "" }, lSind.Email.ToArray());
            Assert.True(lSind.Ativo);
            Assert.Equal("incl", lSind.DadosCadastro.UsuarioInclusao);

            // Alteration takes the code as the zero-padded string from Cod, although inclusion
            // returned an int. The CNPJ is not among the arguments, so it must stay as it was
            // included.
            lBo.AlterarSindicato(Cod(lCodigo), "Sindicato Novo", "20000000", "Av. Dois", "200", "", "Bairro", "Rio", "RJ",
                "21", "22223333", "21", "988887777", new List<string> { "c@z.com" }, "alt");

            lSind = lBo.ConsultarSindicato_Codigo(lCodigo);
            Assert.Equal("SINDICATO NOVO", lSind.NomeSindicato);
            Assert.Equal(lCnpj, lSind.CNPJ);
            Assert.Equal("AV. DOIS", lSind.EnderecoComercial.Logradouro);
            Assert.Equal("RIO", lSind.EnderecoComercial.Cidade);
            Assert.Equal("RJ", lSind.EnderecoComercial.UF);
            Assert.Equal("21", lSind.TelefoneComercial.DDD);
            // A trailing empty string again follows the single e-mail given.
            Assert.Equal(new[] { "c@z.com", "" }, lSind.Email.ToArray());
            Assert.Equal("alt", lSind.DadosCadastro.UsuarioAlteracao);
            // Alteration sets only the altering user and keeps the including user.
            Assert.Equal("incl", lSind.DadosCadastro.UsuarioInclusao);
        }

        [Fact]
        public void ConsultarSindicato_CnpjPaginaQuantidadeESituacao_TrazemOsSindicatos()
        {
            string lCnpj = NovoNumero(14);
            string lPrefixo = "Pag " + Unico();
            // C is included before A, and both share one CNPJ. B gets its own CNPJ, so the CNPJ
            // query must return only C and A.
            int lC = IncluirSindicato(lPrefixo + " C", lCnpj);
            int lA = IncluirSindicato(lPrefixo + " A", lCnpj);
            int lB = IncluirSindicato(lPrefixo + " B", NovoNumero(14));
            new BoSindicato().AlterarStatus(lB, TipoSituacao.Inativo);
            // This user has no promotora or hierarchy link. The scoping test below shows that such
            // a login sees every syndicate.
            string lLivre = CadastroHierarquia.IncluirUsuario(fBanco, null, null, null);
            BoSindicato lBo = new BoSindicato();

            // The CNPJ query returns C before A, which is the order of inclusion, not of name.
            Assert.Equal(new[] { Cod(lC), Cod(lA) }, lBo.ConsultarSindicato_CNPJ(lCnpj).Select(s => s.Codigo).ToArray());
            // The list is ordered by name, and the third argument is a row offset, not a page
            // number. Offset 0 with size 2 gives A and B, and offset 2 gives C. Inactive B is
            // still listed.
            Assert.Equal(new[] { Cod(lA), Cod(lB) }, lBo.ConsultarSindicato_ListaPaginada(lLivre, lPrefixo, 0, 2).Select(s => s.Codigo).ToArray());
            Assert.Equal(new[] { Cod(lC) }, lBo.ConsultarSindicato_ListaPaginada(lLivre, lPrefixo, 2, 2).Select(s => s.Codigo).ToArray());
            Assert.Equal(3, lBo.ConsultarSindicato_QtdListaPaginada(lLivre, lPrefixo));
            // The situation lists cover the whole table, so only membership can be checked, not
            // exact contents.
            string[] lAtivos = lBo.ConsultarListaSindicatos(TipoSituacao.Ativo).Select(s => s.Codigo).ToArray();
            string[] lInativos = lBo.ConsultarListaSindicatos(TipoSituacao.Inativo).Select(s => s.Codigo).ToArray();
            Assert.Contains(Cod(lA), lAtivos);
            Assert.Contains(Cod(lC), lAtivos);
            Assert.DoesNotContain(Cod(lB), lAtivos);
            Assert.Contains(Cod(lB), lInativos);
            Assert.DoesNotContain(Cod(lA), lInativos);
        }

        [Fact]
        public void AlterarStatusSindicato_DesativaEReativa()
        {
            int lCodigo = IncluirSindicato("Status " + Unico(), NovoNumero(14));

            new BoSindicato().AlterarStatus(lCodigo, TipoSituacao.Inativo);
            Assert.False(new BoSindicato().ConsultarSindicato_Codigo(lCodigo).Ativo);

            new BoSindicato().AlterarStatus(lCodigo, TipoSituacao.Ativo);
            Assert.True(new BoSindicato().ConsultarSindicato_Codigo(lCodigo).Ativo);
        }

        #endregion

        #region => Jobs: margens e benefícios

        [Fact]
        public void GestoraMargem_RegistraOPedidoEDepoisValorEStatusDoWebhook()
        {
            string lCpf = NovoNumero(11);
            BoGestoraMargem lBo = new BoGestoraMargem();
            // Two seconds of slack on each side absorb clock difference between the test host and
            // the database, and any truncation of the stored time.
            DateTime lAntes = DateTime.Now.AddSeconds(-2);

            int lId = lBo.IncluirGestoraMargem("oper", "10.0.0.9", lCpf, "M123", ProcessadoraMargem.ZetraSoft, TipoServicoGestora.RESERVA_MARGEM,
                0, "RMC", 31, 41, 0, true, "P");
            Assert.True(lId > 0);
            // The webhook query finds nothing while the request still has status "P". The request
            // appears only after the status change below.
            Assert.Empty(lBo.ConsultaGestoraMargemWebhook(lCpf, "M123"));

            // 350.75 is exactly representable as a float, so the comparison with a double below is
            // exact.
            lBo.AlterarValorMargemStatus(lId, 350.75f, "C");

            GestoraMargem lMargem = Assert.Single(lBo.ConsultaGestoraMargemWebhook(lCpf, "M123"));
            Assert.Equal(lId, lMargem.Id);
            Assert.Equal(350.75, lMargem.Margem);
            // Status "C" reads back as Concluido.
            Assert.Equal(TipoStatusMargem.Concluido, lMargem.StatusMargem);
            Assert.Equal("oper", lMargem.LoginUsuario);
            Assert.Equal("10.0.0.9", lMargem.IP);
            Assert.Equal(lCpf, lMargem.CPF);
            Assert.Equal("M123", lMargem.ServMatri);
            Assert.Equal(ProcessadoraMargem.ZetraSoft, lMargem.Gestora);
            Assert.Equal(TipoServicoGestora.RESERVA_MARGEM, lMargem.TipoServico);
            Assert.Equal("RMC", lMargem.TipoMargem);
            Assert.Equal(31, lMargem.CodigoPromotora);
            Assert.Equal(41, lMargem.CodEmpr);
            Assert.True(lMargem.StatusRequest);
            Assert.InRange(lMargem.DataConsulta, lAntes, DateTime.Now.AddSeconds(2));
        }

        [Fact]
        public void ConsultaGestoraMargem_TrazOPedidoMaisRecenteDoCpfEMatricula()
        {
            string lCpf = NovoNumero(11);
            BoGestoraMargem lBo = new BoGestoraMargem();
            lBo.IncluirGestoraMargem("a", "ip", lCpf, "M1", ProcessadoraMargem.NeoConsig, TipoServicoGestora.CONSULTA_MARGEM, 100, "RMC", 1, 7, 0, true, "C");
            // This keeps the two inclusions at least a second apart, so "most recent" cannot tie
            // on a timestamp stored at whole seconds.
            Thread.Sleep(1100);
            int lRecente = lBo.IncluirGestoraMargem("b", "ip", lCpf, "M1", ProcessadoraMargem.NeoConsig, TipoServicoGestora.CONSULTA_MARGEM, 200, "RMC", 1, 7, 404, false, "E");

            // Both requests match every filter, yet only the newer one is returned.
            List<GestoraMargem> lAchadas = lBo.ConsultaGestoraMargem(lCpf, "M1", ProcessadoraMargem.NeoConsig, TipoServicoGestora.CONSULTA_MARGEM, 7, "RMC");

            GestoraMargem lMargem = Assert.Single(lAchadas);
            Assert.Equal(lRecente, lMargem.Id);
            Assert.Equal(200, lMargem.Margem);
            Assert.Equal(404, lMargem.CodigoRetornoAPI);
            Assert.False(lMargem.StatusRequest);
            // Status "E" reads back as Erro.
            Assert.Equal(TipoStatusMargem.Erro, lMargem.StatusMargem);
            Assert.Equal(ProcessadoraMargem.NeoConsig, lMargem.Gestora);
        }

        [Fact]
        public void ConsultarMargem_TrazAMargemImportadaDoLayoutECpf()
        {
            string lCpf = NovoNumero(11);
            // The same layout and CPF appear under two matrículas. The expected result is 0001,
            // which is inserted second, so the chosen row is not simply the first one inserted.
            // The GOVMA row exercises the layout filter.
            InserirMargem("GOVGO", "0002", lCpf, 150.5);
            InserirMargem("GOVGO", "0001", lCpf, 320.25);
            InserirMargem("GOVMA", "0001", lCpf, 999);

            MargemConsig lMargem = new BoMargemConsig().ConsultarMargem("GOVGO", lCpf);

            Assert.Equal("GOVGO", lMargem.Layout);
            Assert.Equal("0001", lMargem.Matricula);
            Assert.Equal(lCpf, lMargem.CPF);
            Assert.Equal("Cliente 0001", lMargem.NomeCliente);
            Assert.Equal(new DateTime(1970, 3, 4), lMargem.DataNascimento);
            Assert.Equal(320.25, lMargem.MargemRCC);
        }

        [Fact]
        public void BeneficioINSS_GuardaAConsultaEDevolveAMaisRecente()
        {
            string lCpf = NovoNumero(11);
            BoBeneficioINSS lBo = new BoBeneficioINSS();
            DateTime lAntes = DateTime.Now.AddSeconds(-2);

            lBo.IncluirConsultaBeneficioINSS("u1", lCpf, "{\"beneficio\":\"1\"}");
            // Same one-second gap as above, so the second consultation is strictly newer.
            Thread.Sleep(1100);
            lBo.IncluirConsultaBeneficioINSS("u2", lCpf, "{\"beneficio\":\"2\"}");

            BeneficioINSS lBeneficio = lBo.ConsultarBeneficioINSS(lCpf);
            Assert.True(lBeneficio.ID > 0);
            Assert.Equal("u2", lBeneficio.Login);
            Assert.Equal(lCpf, lBeneficio.CPF);
            Assert.Equal("{\"beneficio\":\"2\"}", lBeneficio.JSON);
            Assert.InRange(lBeneficio.DataConsulta, lAntes, DateTime.Now.AddSeconds(2));
        }

        #endregion

        #region => Regras

        [Fact]
        public void ConsultasSemCorrespondencia_DevolvemNuloOuVazio()
        {
            string lCpf = NovoNumero(11);
            BoGestoraMargem lGestora = new BoGestoraMargem();
            lGestora.IncluirGestoraMargem("a", "ip", lCpf, "M1", ProcessadoraMargem.ZetraSoft, TipoServicoGestora.CONSULTA_MARGEM, 10, "RMC", 1, 7, 0, true, "C");
            InserirMargem("GOVGO", "0001", lCpf, 10);

            // Single-object lookups and the syndicate lists return null, not an empty list, when
            // nothing matches.
            Assert.Null(new BoSindicato().ConsultarSindicato_Codigo(-1));
            Assert.Null(new BoSindicato().ConsultarSindicato_CNPJ(NovoNumero(14)));
            Assert.Null(new BoSindicato().ConsultarSindicato_ListaPaginada(CadastroHierarquia.IncluirUsuario(fBanco, null, null, null), "nada" + Unico(), 0, 10));
            // This CPF has margin only under GOVGO.
            Assert.Null(new BoMargemConsig().ConsultarMargem("GOVMA", lCpf));
            Assert.Null(new BoBeneficioINSS().ConsultarBeneficioINSS(NovoNumero(11)));
            // Another processor, employer or margin type does not match the recorded request.
            Assert.Empty(lGestora.ConsultaGestoraMargem(lCpf, "M1", ProcessadoraMargem.ConsigFacil, TipoServicoGestora.CONSULTA_MARGEM, 7, "RMC"));
            // Only the employer code differs from the recorded request.
            Assert.Empty(lGestora.ConsultaGestoraMargem(lCpf, "M1", ProcessadoraMargem.ZetraSoft, TipoServicoGestora.CONSULTA_MARGEM, 8, "RMC"));
            // Only the matrícula differs.
            Assert.Empty(lGestora.ConsultaGestoraMargem(lCpf, "M2", ProcessadoraMargem.ZetraSoft, TipoServicoGestora.CONSULTA_MARGEM, 7, "RMC"));
            // This is the control case. With every field matching, the request is found, so each
            // empty result above comes from the one field that was changed.
            Assert.Single(lGestora.ConsultaGestoraMargem(lCpf, "M1", ProcessadoraMargem.ZetraSoft, TipoServicoGestora.CONSULTA_MARGEM, 7, "RMC"));
        }

        [Fact]
        public void ConsultarSindicato_ListaPaginada_MostraSoOsSindicatosDosEmpregadoresDoLogin()
        {
            string lPrefixo = "Esc " + Unico();
            // Only "Visto" gets linked, through the employer, to the promotora of the login
            // created below. "Oculto" has no link.
            int lVisto = IncluirSindicato(lPrefixo + " Visto", NovoNumero(14));
            IncluirSindicato(lPrefixo + " Oculto", NovoNumero(14));
            int lPromotora = CadastroHierarquia.IncluirPromotora(CadastroHierarquia.IncluirMatriz(fBanco), "Promotora " + Unico(),
                CadastroHierarquia.Digitos(14), "x", "");
            int lEmpregador = IncluirEmpregador("Empregador " + Unico());
            new BoEmpregador().IncluirPromotoraEmpregador(lPromotora, lEmpregador, false, false);
            new BoEmpregador().AtualizarListaEmpregadorSindicato(TipoConsultaEmpregador.Empregador, lEmpregador,
                new EmpregadorSindicatos { new EmpregadorSindicato { CodigoEmpregador = lEmpregador, CodigoSindicato = lVisto } });
            // The login's USCODPROM points at the promotora, which limits the paginated list to
            // syndicates of employers that promotora serves.
            string lLogin = CriarUsuario("USCODPROM", lPromotora);

            Assert.Equal(new[] { Cod(lVisto) }, new BoSindicato().ConsultarSindicato_ListaPaginada(lLogin, lPrefixo, 0, 10).Select(s => s.Codigo).ToArray());
            Assert.Equal(1, new BoSindicato().ConsultarSindicato_QtdListaPaginada(lLogin, lPrefixo));
            // A login with no promotora counts both syndicates under the prefix.
            Assert.Equal(2, new BoSindicato().ConsultarSindicato_QtdListaPaginada(CadastroHierarquia.IncluirUsuario(fBanco, null, null, null), lPrefixo));
        }

        #endregion

        #region => Apoio

        private static string NovoNumero(int pTamanho)
        {
            // Two GUIDs give 32 bytes, and each byte is mapped to one decimal digit. A pTamanho
            // above 32 makes Substring throw. Uniqueness comes from randomness and is not
            // guaranteed.
            return String.Concat(Guid.NewGuid().ToByteArray().Concat(Guid.NewGuid().ToByteArray()).Select(b => (char)('0' + b % 10))).Substring(0, pTamanho);
        }

        private static string Cod(int pCodigo)
        {
            // Syndicate codes are compared as six-digit strings, so 42 becomes "000042".
            return pCodigo.ToString("000000");
        }

        private void InserirMargem(string pLayout, string pMatricula, string pCpf, double pMargem)
        {
            // The name and birth date are fixed for each matrícula, and the ConsultarMargem test
            // asserts on both.
            fBanco.Executar("INSERT INTO MARGEM_CONSIG (MCLAYOUT, MCMATRICULA, MCCPF, MCNOMECLI, MCDTNASC, MCMARGEMRCC) VALUES (@l, @m, @c, @n, @d, @v)",
                "@l", pLayout, "@m", pMatricula, "@c", pCpf, "@n", "Cliente " + pMatricula, "@d", new DateTime(1970, 3, 4), "@v", pMargem);
        }

        #endregion
    }
}
