/*
 * Runs BoProposta's formalization and document calls against the shared test database. Each test
 * builds a fresh proposal with PropostaTeste.Criar, writes through BoProposta setters, then reads
 * the values back through BoProposta queries. Where no query returns a column, the test reads it
 * with raw SQL through the fixture. Unique suffixes from PropostaTeste.NovoNumero give each test
 * its own keys and agreement codes, so one test's rows do not show up in another's results,
 * whatever the running order.
 */
using System;
using System.Linq;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.Tests.Infra;
using Xunit;
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// Propostas (BoProposta): formalização e assinatura da CCB, documentos de
    /// formalização e documentos enviados (procedimentos de db/65_proposta_operacoes.sql). Cada teste cria
    /// a sua proposta (PropostaTeste, em PropostaOperacoesTests.cs).
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class PropostaFormalizacaoTests
    {
        /// <summary>
        /// xUnit injects this shared database fixture into every test of the BancoFixture.COLECAO
        /// collection; it supplies the raw SQL helpers used for the table checks.
        /// </summary>
        private readonly BancoFixture fBanco;

        public PropostaFormalizacaoTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        #region => Jobs

        [Fact]
        public void Formalizacao_TipoIdsEUrlsGravadosVoltamNaProposta()
        {
            // Each test gets its own proposal, so the updates below touch no other test's row.
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoDeCredito);
            string lKapMug = "KM-" + PropostaTeste.NovoNumero();
            BoProposta lBo = new BoProposta();

            // Only the first two setters take a user code, 21 and then 22. The URL and id setters
            // take none, so the PRUSUALT check expects 22, the last user passed.
            lBo.AtualizarPropostaTipoFormalizacao(lProp.Numero, TipoFormalizacao.Digital, 21);
            lBo.AtualizarPropostaKapMug(lProp.Numero, lKapMug, 22);
            lBo.AtualizarPropostaURLFormalizacao(lProp.Numero, "https://assina.exemplo/f/" + lKapMug);
            lBo.AtualizarPropostaURLCCBAssinada(lProp.Numero, "https://docs.exemplo/ccb-assinada.pdf");
            lBo.AtualizarPropostaURLCCBNaoAssinada(lProp.Numero, "https://docs.exemplo/ccb.pdf");
            lBo.AtualizarPropostaIDCCB(lProp.Numero, "CCB-99");
            // 9876543210123 is beyond the int range, so this id travels as a long and is read back
            // with Convert.ToInt64.
            lBo.AtualizarPropostaIDCerq(lProp.Numero, 9876543210123L);

            Proposta lProposta = lBo.ConsultarProposta(lProp.Numero);
            // The key stored by AtualizarPropostaKapMug comes back as IDFormalizacao. The lookup
            // by that same key, further down, finds the proposal again.
            Assert.Equal(lKapMug, lProposta.IDFormalizacao);
            Assert.Equal("https://assina.exemplo/f/" + lKapMug, lProposta.URLFormalizacao);
            Assert.Equal("https://docs.exemplo/ccb-assinada.pdf", lProposta.UrlCCBAssinada);
            Assert.Equal("https://docs.exemplo/ccb.pdf", lProposta.UrlCCBNaoAssinada);
            Assert.Equal("CCB-99", lProposta.IDCCB);
            Assert.Equal(lProp.Numero, lBo.ConsultarPropostaKapMug(lKapMug).NumeroProposta);
            // These three columns are checked straight in the PROPOSTA row;
            // TipoFormalizacao.Digital is expected there as "D".
            var lLinha = fBanco.Consultar("SELECT PRTPFORMALIZ, PRIDCERQ, PRUSUALT FROM PROPOSTA WHERE PRNRPROP = @p", "@p", lProp.Numero).Rows[0];
            Assert.Equal("D", lLinha["PRTPFORMALIZ"]);
            Assert.Equal(9876543210123L, Convert.ToInt64(lLinha["PRIDCERQ"]));
            Assert.Equal(22, Convert.ToInt32(lLinha["PRUSUALT"]));
        }

        [Fact]
        public void DocumentosFormalizacao_GravarConsultarReceberPelaChaveEReceberTodos()
        {
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoDeCredito);
            string lChave1 = "DK1-" + PropostaTeste.NovoNumero();
            string lChave2 = "DK2-" + PropostaTeste.NovoNumero();
            BoProposta lBo = new BoProposta();

            // Two documents are stored under distinct keys; the query below expects them back in
            // this insertion order, both with Recebido false.
            lBo.GravaDocumentosFormalizacao(lProp.Numero, lChave1, "ccb.pdf");
            lBo.GravaDocumentosFormalizacao(lProp.Numero, lChave2, "termo.pdf");

            PropostaFormalizacao lGravados = lBo.ConsultarDocumentosFormalizacao(lProp.Numero);
            Assert.Equal(lProp.Numero, lGravados.NumeroProposta);
            Assert.Equal(new[] { lChave1, lChave2 }, lGravados.AllKeys().ToArray());
            Assert.Equal(new[] { "ccb.pdf", "termo.pdf" }, lGravados.DocumentosFormalizacao.Select(d => d.Nome).ToArray());
            Assert.All(lGravados.DocumentosFormalizacao, d => Assert.False(d.Recebido));
            // The test passes no date, so DataCadastro is set when the row is written. It is
            // compared with the local clock within five minutes, and Duration() makes the gap
            // absolute, so a database clock slightly ahead still passes.
            Assert.True((DateTime.Now - lGravados.DocumentosFormalizacao[0].DataCadastro.Value).Duration() < TimeSpan.FromMinutes(5));

            // A plataforma avisa o documento 1 pela chave: volta com a proposta e marcado recebido.
            PropostaFormalizacao lPelaChave = lBo.ConsultarPropostaDocumentos(lChave1);
            Assert.Equal(lProp.Numero, lPelaChave.NumeroProposta);
            DocumentoFormalizacao lDoc1 = Assert.Single(lPelaChave.DocumentosFormalizacao);
            Assert.Equal("ccb.pdf", lDoc1.Nome);
            Assert.True(lDoc1.Recebido);
            // Reading again by proposal shows that the lookup by key saved its flag: only the
            // first document, in order, is now received.
            Assert.Equal(new[] { true, false }, lBo.ConsultarDocumentosFormalizacao(lProp.Numero).DocumentosFormalizacao.Select(d => d.Recebido).ToArray());

            // Marks every formalization document of the proposal as received, including the one
            // already flagged.
            lBo.AtualizarRecebidosDocumentosFormalizacao(lProp.Numero);

            Assert.All(lBo.ConsultarDocumentosFormalizacao(lProp.Numero).DocumentosFormalizacao, d => Assert.True(d.Recebido));
        }

        [Fact]
        public void Documentos_IncluirListarPorTipoEExcluir()
        {
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoDeCredito);
            BoProposta lBo = new BoProposta();
            // The consignment operation number is set before the documents. Each listed document
            // is expected to carry it, along with the contract number and employer name from
            // PropostaTeste.Criar.
            lBo.AtualizarPropostaOperacaoConsignada(lProp.Numero, "OC-1");

            // The user code goes in as the number 41 and comes back as the string "41" in
            // DadosCadastro.UsuarioInclusao.
            lBo.IncluirDocumento(lProp.Numero, "rg_frente.png", TipoDocumento.RG, "png", 2048, 41);
            lBo.IncluirDocumento(lProp.Numero, "selfie.jpg", TipoDocumento.Selfie, "jpg", 4096, 42);
            // The extension here is upper case "PDF", while the others are lower case; the file is
            // still expected among the RG results below.
            lBo.IncluirDocumento(lProp.Numero, "rg_verso.pdf", TipoDocumento.RG, "PDF", 1024, 41);

            PropostaDocumentos lTodos = lBo.ConsultarDocumentosProposta(lProp.Numero);
            // Listing without a type returns all three files in insertion order.
            Assert.Equal(new[] { "rg_frente.png", "selfie.jpg", "rg_verso.pdf" }, lTodos.Select(d => d.NomeArquivo).ToArray());
            PropostaDocumento lRg = lTodos[0];
            Assert.Equal(lProp.Numero, lRg.NumeroProposta);
            Assert.Equal(TipoDocumento.RG, lRg.TipoDocumento);
            Assert.Equal(TipoExtensaoArquivo.PNG, lRg.ExtensaoArquivo);
            Assert.Equal(2048, lRg.Tamanho);
            Assert.Equal("OC-1", lRg.NumeroOperacaoConsignada);
            Assert.Equal(lProp.NumeroContrato, lRg.NumeroOperacao);
            Assert.Equal(lProp.NomeEmpregador, lRg.NomeEmpregador);
            Assert.Equal("41", lRg.DadosCadastro.UsuarioInclusao);
            Assert.Equal(TipoDocumento.Selfie, lTodos[1].TipoDocumento);
            Assert.Equal(TipoExtensaoArquivo.JPG, lTodos[1].ExtensaoArquivo);

            // Filtering by type keeps the insertion order among the matches.
            PropostaDocumentos lSoRg = lBo.ConsultarDocumentosProposta(lProp.Numero, TipoDocumento.RG);
            Assert.Equal(new[] { "rg_frente.png", "rg_verso.pdf" }, lSoRg.Select(d => d.NomeArquivo).ToArray());

            // Deletion goes by the file id read back from the listing, not by proposal and name;
            // 43 is the user code passed.
            lBo.ExcluirDocumento(lRg.IDArquivo, 43);

            // Only the deleted file disappears; the other RG file stays, in its place in the
            // order.
            Assert.Equal(new[] { "selfie.jpg", "rg_verso.pdf" }, lBo.ConsultarDocumentosProposta(lProp.Numero).Select(d => d.NomeArquivo).ToArray());
            Assert.Equal("rg_verso.pdf", Assert.Single(lBo.ConsultarDocumentosProposta(lProp.Numero, TipoDocumento.RG)).NomeArquivo);
        }

        [Fact]
        public void Documentos_ConsultaPorParametrosFiltraDataDeIntegracaoSituacaoConvenioETipos()
        {
            // The agreement code is unique per call, so the parameter query only sees these two
            // proposals' documents.
            string lConvenio = "CV" + PropostaTeste.NovoNumero();
            PropostaTeste lIntegrada = PropostaTeste.Criar(fBanco, TipoProposta.CartaoDeCredito);
            PropostaTeste lNaoIntegrada = PropostaTeste.Criar(fBanco, TipoProposta.CartaoDeCredito);
            // As etapas têm a data de hoje: a integrada não aparece na consulta de outro dia.
            DateTime lDia = DateTime.Today;
            foreach (PropostaTeste lProp in new[] { lIntegrada, lNaoIntegrada })
                new BoProposta().AtualizarPropostaCodigoConvenioEmpr(lProp.Numero, lConvenio);
            PropostaApoio lApoio = new PropostaApoio(fBanco);
            lApoio.Etapa(lIntegrada.Numero, TipoSituacaoProposta.Integrado);
            lApoio.Etapa(lNaoIntegrada.Numero, TipoSituacaoProposta.Andamento);
            BoProposta lBo = new BoProposta();
            foreach (PropostaTeste lProp in new[] { lIntegrada, lNaoIntegrada })
            {
                lBo.IncluirDocumento(lProp.Numero, "rg" + lProp.Numero + ".pdf", TipoDocumento.RG, "pdf", 10, 1);
                lBo.IncluirDocumento(lProp.Numero, "ccb" + lProp.Numero + ".pdf", TipoDocumento.CCB_Negociavel, "pdf", 10, 1);
                lBo.IncluirDocumento(lProp.Numero, "selfie" + lProp.Numero + ".jpg", TipoDocumento.Selfie, "jpg", 10, 1);
            }

            // The date carries 9 o'clock yet still matches today's stages, so the filter is
            // expected to compare by day. With "INT" and the type list "1,15", only the integrated
            // proposal's RG and CCB files come back, and its selfie does not.
            PropostaDocumentos lDocs = lBo.ConsultarDocumentosPropostas(lDia.AddHours(9), "INT", lConvenio, "1,15");

            Assert.Equal(new[] { "rg" + lIntegrada.Numero + ".pdf", "ccb" + lIntegrada.Numero + ".pdf" }, lDocs.Select(d => d.NomeArquivo).ToArray());
            Assert.All(lDocs, d => Assert.Equal(lIntegrada.NumeroContrato, d.NumeroOperacao));
            // Empty situation and type filters still give three of the six files, so the proposal
            // left in Andamento is expected to drop out through the date filter alone.
            Assert.Equal(3, lBo.ConsultarDocumentosPropostas(lDia, "", lConvenio, "").Count);
            // A day after the stages, nothing matches.
            Assert.Empty(lBo.ConsultarDocumentosPropostas(lDia.AddDays(1), "", lConvenio, ""));
            // A situation code that neither proposal has gives an empty result.
            Assert.Empty(lBo.ConsultarDocumentosPropostas(lDia, "CAN", lConvenio, ""));
        }

        #endregion

        #region => Regras

        [Fact]
        public void DocumentosFormalizacao_PropostaSemDocumentosEChaveDesconhecidaDevolvemNulo()
        {
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoDeCredito);
            BoProposta lBo = new BoProposta();

            // With no formalization documents the query returns null, and so does an unknown key,
            // while the uploaded documents list comes back empty rather than null; callers must
            // check each result in its own way.
            Assert.Null(lBo.ConsultarDocumentosFormalizacao(lProp.Numero));
            Assert.Null(lBo.ConsultarPropostaDocumentos("DK-INEXISTENTE-" + PropostaTeste.NovoNumero()));
            Assert.Empty(lBo.ConsultarDocumentosProposta(lProp.Numero));
        }

        #endregion
    }
}
