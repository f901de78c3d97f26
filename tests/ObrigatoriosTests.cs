/*
 * Runs two business objects end to end on the shared database. BoDocumentosObrigatorios keeps
 * named checklists of document types, each line with a required flag and a pipeline situation.
 * BoCamposObrigatorios keeps configurations that mark catalog fields of the customer form as
 * required and shown. Renames and line replacements leave history rows, linked by the sequence
 * number that AlterarDocumentosObrigatorios returns and AtualizarDocumentosObrigatoriosDetalhes
 * receives. Checklist validation runs on a proposal built by PropostaApoio whose product points at
 * the checklist.
 */
using System;
using System.Linq;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.Tests.Infra;
using Xunit;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using static TELVOVIO.BPOCartao.Tests.Infra.BancoFixture;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// Checklists de documentos obrigatórios (BoDocumentosObrigatorios) e configurações de campos
    /// obrigatórios do cadastro de cliente (BoCamposObrigatorios), de ponta a ponta com os
    /// procedimentos de db/70_esteira.sql. A validação do checklist de uma proposta passa também
    /// pelos procedimentos de produtos e de propostas. Nomes únicos por teste.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class ObrigatoriosTests
    {
        private readonly BancoFixture fBanco;

        public ObrigatoriosTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        #region => Jobs: BoDocumentosObrigatorios

        [Fact]
        public void IncluirEConsultarChecklist_TrazCabecalhoELinhas()
        {
            BoDocumentosObrigatorios lBo = new BoDocumentosObrigatorios();
            string lNome = "Checklist " + Unico();
            // Taken two seconds early so that a server clock slightly behind the test, or a
            // timestamp cut to whole seconds, still passes the >= check.
            DateTime lAntes = DateTime.Now.AddSeconds(-2);

            int lId = lBo.IncluirDocumentosObrigatorios(lNome, 42);
            // Sequence 0 is used for a checklist that has not been renamed, and Detalhes copies
            // the checklist ID into each line.
            lBo.AtualizarDocumentosObrigatoriosDetalhes(Detalhes(lId, Linha(TipoDocumento.RG, true, "AND"), Linha(TipoDocumento.Selfie, false, "APR")), 0);

            DocumentoObrigatorio lDoc = lBo.ConsultarDocumentoObrigatorio(lId);
            Assert.Equal(lId, lDoc.ID);
            Assert.Equal(lNome, lDoc.Nome);
            Assert.Equal(42, lDoc.CodigoUsuarioCadastro);
            Assert.True(lDoc.DataCadastro >= lAntes);
            // The lines come back in the order they were written, each with its type, flag and
            // situation.
            Assert.Equal(new[] { TipoDocumento.RG, TipoDocumento.Selfie }, lDoc.Detalhes.Select(d => d.TipoDocumento));
            Assert.Equal(new[] { true, false }, lDoc.Detalhes.Select(d => d.Obrigatorio));
            Assert.Equal(new[] { "AND", "APR" }, lDoc.Detalhes.Select(d => d.SituacaoEsteira));
            Assert.All(lDoc.Detalhes, d => Assert.Equal(lId, d.ID));
            // ConsultarDocumentoDetalhes reads the same two lines without the header.
            Assert.Equal(2, lBo.ConsultarDocumentoDetalhes(lId).Count);
        }

        [Fact]
        public void ConsultarListaDocumentosObrigatorios_FiltraPeloNome()
        {
            BoDocumentosObrigatorios lBo = new BoDocumentosObrigatorios();
            string lMarca = Unico();
            int lA = lBo.IncluirDocumentosObrigatorios("Lista " + lMarca + " A", 1);
            int lB = lBo.IncluirDocumentosObrigatorios("Lista " + lMarca + " B", 2);
            // A third checklist without the mark shows that the name filter matches part of the
            // name.
            lBo.IncluirDocumentosObrigatorios("Outra " + Unico(), 3);

            DocumentosObrigatorios lLista = lBo.ConsultarListaDocumentosObrigatorios(lMarca);

            Assert.Equal(new[] { lA, lB }, lLista.Select(d => d.ID));
            Assert.Equal(new[] { 1, 2 }, lLista.Select(d => d.CodigoUsuarioCadastro));
            // An empty filter lists every checklist, this one included.
            Assert.Contains(lBo.ConsultarListaDocumentosObrigatorios(""), d => d.ID == lA);
        }

        [Fact]
        public void AlterarDocumentosObrigatorios_RenomeiaEGuardaONomeAntigoNoHistorico()
        {
            BoDocumentosObrigatorios lBo = new BoDocumentosObrigatorios();
            string lNome = "Renomear " + Unico();
            int lId = lBo.IncluirDocumentosObrigatorios(lNome, 1);

            // Each rename returns the next sequence number, starting at 1.
            int lSeq1 = lBo.AlterarDocumentosObrigatorios(lId, lNome + " v2", 77);
            int lSeq2 = lBo.AlterarDocumentosObrigatorios(lId, lNome + " v3", 78);

            Assert.Equal(new[] { 1, 2 }, new[] { lSeq1, lSeq2 });
            Assert.Equal(lNome + " v3", lBo.ConsultarDocumentoObrigatorio(lId).Nome);
            // History row 1 holds the name from before the first rename, and row 2 records 78, the
            // user of the second rename.
            Assert.Equal(lNome, fBanco.ConsultarValor("SELECT DHNOME FROM DOCUMENTOS_OBRIGATORIOS_HIST WHERE DHIDDOCOBRIG = @i AND DHNRSEQ = 1", "@i", lId));
            Assert.Equal(78, Convert.ToInt32(fBanco.ConsultarValor("SELECT DHCODUSUALT FROM DOCUMENTOS_OBRIGATORIOS_HIST WHERE DHIDDOCOBRIG = @i AND DHNRSEQ = 2", "@i", lId)));
        }

        [Fact]
        public void AtualizarDocumentosObrigatoriosDetalhes_TrocaAsLinhasEGuardaAsAntigasNoHistorico()
        {
            BoDocumentosObrigatorios lBo = new BoDocumentosObrigatorios();
            int lId = lBo.IncluirDocumentosObrigatorios("Linhas " + Unico(), 1);
            lBo.AtualizarDocumentosObrigatoriosDetalhes(Detalhes(lId, Linha(TipoDocumento.RG, true, "AND"), Linha(TipoDocumento.CPF, true, "AND")), 0);
            // The sequence of the rename is passed to the line update, so the replaced lines are
            // filed under it in the history.
            int lSeq = lBo.AlterarDocumentosObrigatorios(lId, "Linhas novas", 5);

            lBo.AtualizarDocumentosObrigatoriosDetalhes(Detalhes(lId, Linha(TipoDocumento.CNH, false, "PEN")), lSeq);

            DocumentoDetalhes lAtuais = lBo.ConsultarDocumentoDetalhes(lId);
            Assert.Equal(new[] { TipoDocumento.CNH }, lAtuais.Select(d => d.TipoDocumento));
            Assert.False(lAtuais[0].Obrigatorio);
            Assert.Equal("PEN", lAtuais[0].SituacaoEsteira);
            // The replaced RG and CPF lines sit in the line history under that sequence, in their
            // original line order, while only CNH remains current.
            Assert.Equal(new[] { (int)TipoDocumento.RG, (int)TipoDocumento.CPF },
                fBanco.Consultar("SELECT DXTIPODOC FROM DOCUMENTOS_OBRIGATORIOS_DETALHES_HIST WHERE DXIDDOCOBRIG = @i AND DXNRSEQ = @s ORDER BY DXNRLINHA",
                    "@i", lId, "@s", lSeq).Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt32(r[0])));
        }

        [Fact]
        public void ValidarCheckListDocumentosObrigatorios_ExigeOsDocumentosDaSituacaoAtual()
        {
            BoDocumentosObrigatorios lBo = new BoDocumentosObrigatorios();
            int lId = lBo.IncluirDocumentosObrigatorios("Validar " + Unico(), 1);
            lBo.AtualizarDocumentosObrigatoriosDetalhes(Detalhes(lId,
                Linha(TipoDocumento.RG, true, "AND"),
                Linha(TipoDocumento.Selfie, false, "AND"),
                Linha(TipoDocumento.CPF, true, "APR")), 0);
            // Proposal whose product uses this checklist and whose current step is in situation
            // AND.
            int lProposta = CriarPropostaComProduto(lId, "AND");

            // Falta o RG (obrigatório em Andamento); a selfie não é obrigatória e o CPF é de outra situação.
            Assert.False(lBo.ValidarCheckListDocumentosObrigatorios(lProposta));

            // An RG document on the proposal satisfies RG, the only required line for situation
            // AND.
            new BoProposta().IncluirDocumento(lProposta, "rg.pdf", TipoDocumento.RG, "pdf", 1024, 1);

            Assert.True(lBo.ValidarCheckListDocumentosObrigatorios(lProposta));
        }

        #endregion

        #region => Jobs: BoCamposObrigatorios

        [Fact]
        public void ConsultarListas_CatalogoDeCamposEConfiguracoes()
        {
            BoCamposObrigatorios lBo = new BoCamposObrigatorios();
            // A catalog field with a known description, so that the description can be found among
            // all catalog entries.
            string lCampo = NovoCampo();
            string lMarca = Unico();
            int l1 = lBo.IncluirCamposObrigatorios("Config " + lMarca + " 1", "u1");
            int l2 = lBo.IncluirCamposObrigatorios("Config " + lMarca + " 2", "u2");

            CamposDisponiveis lCatalogo = lBo.ConsultarListaCamposDisponiveis();
            Assert.Equal("Descrição de " + lCampo, lCatalogo.Single(c => c.NomeCampo == lCampo).DescricaoCampo);
            // RG is expected in the catalog without being inserted by this test.
            Assert.Contains(lCatalogo, c => c.NomeCampo == "RG");

            CampoObrigatorio[] lMinhas = lBo.ConsultarListaCamposObrigatorios().Where(c => c.Nome.Contains(lMarca)).ToArray();
            Assert.Equal(new[] { l1, l2 }, lMinhas.Select(c => c.ID));
            // New configurations start at sequence number 1.
            Assert.All(lMinhas, c => Assert.Equal(1, c.NumeroSequencial));
        }

        [Fact]
        public void IncluirCamposObrigatoriosEDetalhes_GravaEConsultaAsMarcasPorCampo()
        {
            BoCamposObrigatorios lBo = new BoCamposObrigatorios();
            string lA = NovoCampo();
            string lB = NovoCampo();
            string lC = NovoCampo();
            string lNome = "Config " + Unico();
            int lId = lBo.IncluirCamposObrigatorios(lNome, "criador");

            // The configuration ID and sequence 1 select the version, and the two flags after each
            // name are required and shown.
            lBo.IncluirCamposObrigatoriosDetalhes(lId, 1, Campos(Campo(lA, true, true), Campo(lB, false, true)));

            CampoObrigatorio lConfig = lBo.ConsultarCampoObrigatorio(lId, 1);
            Assert.Equal(lId, lConfig.ID);
            Assert.Equal(1, lConfig.NumeroSequencial);
            Assert.Equal(lNome, lConfig.Nome);
            Assert.Equal(new[] { true, true }, Marcas(lConfig, lA));
            Assert.Equal(new[] { false, true }, Marcas(lConfig, lB));
            // A catalog field left out of the set still appears in the configuration, with both
            // marks false.
            Assert.Equal(new[] { false, false }, Marcas(lConfig, lC));
            Assert.Equal("Descrição de " + lA, lConfig.CamposDisponiveis.Single(c => c.NomeCampo == lA).DescricaoCampo);

            // Uma nova gravação troca o conjunto inteiro.
            lBo.IncluirCamposObrigatoriosDetalhes(lId, 1, Campos(Campo(lC, true, false)));

            lConfig = lBo.ConsultarCampoObrigatorio(lId, 1);
            // lA is not in the new set, so its marks are back to false.
            Assert.Equal(new[] { false, false }, Marcas(lConfig, lA));
            Assert.Equal(new[] { true, false }, Marcas(lConfig, lC));
        }

        #endregion

        #region => Regras

        [Fact]
        public void Consultas_SemResultadoDevolvemNuloOuListaVazia()
        {
            Assert.Null(new BoDocumentosObrigatorios().ConsultarDocumentoObrigatorio(-1));
            Assert.Null(new BoDocumentosObrigatorios().ConsultarListaDocumentosObrigatorios("nenhum " + Unico()));
            // Unlike the other lookups, the line query returns an empty collection and not null.
            Assert.Empty(new BoDocumentosObrigatorios().ConsultarDocumentoDetalhes(-1));
            Assert.Null(new BoCamposObrigatorios().ConsultarCampoObrigatorio(-1, 1));
        }

        [Fact]
        public void GravacoesDeLinhas_ComFalhaDesfazemTudo()
        {
            BoDocumentosObrigatorios lDocs = new BoDocumentosObrigatorios();
            int lId = lDocs.IncluirDocumentosObrigatorios("Falha " + Unico(), 1);
            lDocs.AtualizarDocumentosObrigatoriosDetalhes(Detalhes(lId, Linha(TipoDocumento.RG, true, "AND")), 0);
            // Situação longa demais para a coluna: a inclusão falha depois da exclusão.
            Exception lErroDocs = Assert.Throws<Exception>(() => lDocs.AtualizarDocumentosObrigatoriosDetalhes(
                Detalhes(lId, Linha(TipoDocumento.CPF, true, "AND"), Linha(TipoDocumento.CNH, true, "SITUACAO-LONGA-DEMAIS")), 0));
            Assert.StartsWith("Erro na atualização de Documentos Obrigatórios Detalhes", lErroDocs.Message);
            // The RG line from before the failed call is still the only one, so the delete and the
            // inserts were undone together.
            Assert.Equal(new[] { TipoDocumento.RG }, lDocs.ConsultarDocumentoDetalhes(lId).Select(d => d.TipoDocumento));

            BoCamposObrigatorios lCampos = new BoCamposObrigatorios();
            string lA = NovoCampo();
            int lConfig = lCampos.IncluirCamposObrigatorios("Falha " + Unico(), "u");
            lCampos.IncluirCamposObrigatoriosDetalhes(lConfig, 1, Campos(Campo(lA, true, true)));
            // O mesmo campo duas vezes: a segunda inclusão falha.
            Exception lErroCampos = Assert.Throws<Exception>(() => lCampos.IncluirCamposObrigatoriosDetalhes(lConfig, 1,
                Campos(Campo(lA, false, false), Campo(lA, false, true))));
            Assert.StartsWith("Erro no cadastro de Campos Obrigatórios", lErroCampos.Message);
            // lA keeps the true, true marks that it had before the failed call.
            Assert.Equal(new[] { true, true }, Marcas(lCampos.ConsultarCampoObrigatorio(lConfig, 1), lA));
        }

        [Fact]
        public void ValidarCheckListDocumentosObrigatorios_ProdutoSemChecklistOuPropostaSemProdutoValem()
        {
            BoDocumentosObrigatorios lBo = new BoDocumentosObrigatorios();

            int lId = lBo.IncluirDocumentosObrigatorios("Sem produto " + Unico(), 1);
            lBo.AtualizarDocumentosObrigatoriosDetalhes(Detalhes(lId, Linha(TipoDocumento.RG, true, "AND")), 0);

            // Checklist 0 gives a product without a checklist, and validation passes.
            Assert.True(lBo.ValidarCheckListDocumentosObrigatorios(CriarPropostaComProduto(0, "AND")));
            // Tipo que a tabela não oferece: a proposta fica sem produto e o checklist dele não conta.
            Assert.True(lBo.ValidarCheckListDocumentosObrigatorios(CriarPropostaComProduto(lId, "AND", TipoProposta.CartaoSaqueRotativo)));
        }

        #endregion

        #region => Apoio

        private static DocumentoDetalhe Linha(TipoDocumento pTipo, bool pObrigatorio, string pSituacao)
        {
            return new DocumentoDetalhe { TipoDocumento = pTipo, Obrigatorio = pObrigatorio, SituacaoEsteira = pSituacao };
        }

        private static DocumentoDetalhes Detalhes(int pId, params DocumentoDetalhe[] pLinhas)
        {
            DocumentoDetalhes lDetalhes = new DocumentoDetalhes();
            foreach (DocumentoDetalhe lLinha in pLinhas)
            {
                // The checklist ID is written into each line passed in, so the caller's objects
                // change in place.
                lLinha.ID = pId;
                lDetalhes.Add(lLinha);
            }
            return lDetalhes;
        }

        private static CampoCadCliente Campo(string pNome, bool pObrigatorio, bool pExibir)
        {
            return new CampoCadCliente { NomeCampo = pNome, Obrigatorio = pObrigatorio, Exibir = pExibir };
        }

        private static CamposDisponiveis Campos(params CampoCadCliente[] pCampos)
        {
            return new CamposDisponiveis(pCampos.ToList());
        }

        private static bool[] Marcas(CampoObrigatorio pConfig, string pCampo)
        {
            // Single throws if the field is missing or listed twice, and the result is the pair
            // {Obrigatorio, Exibir}.
            CampoCadCliente lCampo = pConfig.CamposDisponiveis.Single(c => c.NomeCampo == pCampo);
            return new[] { lCampo.Obrigatorio, lCampo.Exibir };
        }

        /// <summary>
        /// Campo novo no catálogo do cadastro de cliente.
        /// </summary>
        private string NovoCampo()
        {
            string lNome = "CAMPO_" + Unico();
            // The description is derived from the name, and the catalog tests assert exactly this
            // text.
            fBanco.Executar("INSERT INTO CAMPOS_DISPONIVEIS (CSNOMECAMPO, CSDESCCAMPO) VALUES (@n, @d)", "@n", lNome, "@d", "Descrição de " + lNome);
            return lNome;
        }

        /// <summary>
        /// Produto com o checklist pChecklist, oferecido por uma tabela, e uma proposta do tipo
        /// pTipo cadastrada por ela (BoProposta) cujo passo atual tem a situação pSituacao.
        /// </summary>
        private int CriarPropostaComProduto(int pChecklist, string pSituacao, TipoProposta pTipo = TipoProposta.CartaoDeCredito)
        {
            PropostaApoio lApoio = new PropostaApoio(fBanco);
            // The product gets the checklist, a table offers the product, and the proposal is
            // registered from that table with the requested type.
            int lProposta = lApoio.Registrar(new PropostaApoio.Origem { TabFin = lApoio.CriarTabela(lApoio.CriarProduto(0, out _, pChecklist)) }, 0, 0, pTipo);
            // A situation code such as AND is converted to the proposal situation type before the
            // step is set.
            lApoio.Etapa(lProposta, ConverterTipoSituacaoProposta(pSituacao));
            return lProposta;
        }

        #endregion
    }
}
