/*
 * Checks proposal queries against the database: the paged workflow queue with its count and
 * quick-help search, reads by number and by other keys with their child records, and CPF-based
 * eligibility and risk checks. Each test builds its own origin, users, client and proposals
 * through PropostaApoio. It adds child rows through BoProposta or direct SQL on the shared
 * BancoFixture, then asserts what each query returns, including the order. Fila and FilaQtd pass
 * the same filter set to the queue query and to its count. The rule tests cover login scope and
 * what each query returns when nothing matches: null or an empty collection.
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
using TipoHistoricoLiberacao = TELVOVIO.BPOBack.DML.TiposBack.TipoHistoricoLiberacao;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// Propostas (BoProposta), consultas de db/60_proposta.sql: fila da esteira e ajuda
    /// rápida, leitura por chave com sub-registros, elegibilidade e risco por CPF.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class PropostaConsultaTests
    {
        private readonly BancoFixture fBanco;
        /// <summary>
        /// fBanco runs direct SQL; fApoio wraps the same fixture to create origins, users, clients
        /// and proposals.
        /// </summary>
        private readonly PropostaApoio fApoio;

        public PropostaConsultaTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
            fApoio = new PropostaApoio(pBanco);
        }

        /// <summary>
        /// Queue page for a login, optionally narrowed by promoter and a status code; pStartRow is
        /// the offset and pMaxRows the page size. DateTime.MinValue, zeros, nulls and
        /// TipoProposta.NaoDefinido leave every other filter unused.
        /// </summary>
        private PropostasEsteira Fila(string pLogin, int pCodigoPromotora, string pSituacao, int pStartRow, int pMaxRows)
        {
            return new BoProposta().ConsultarEsteiraCartaoProposta(pLogin, DateTime.MinValue, DateTime.MinValue, 0, TipoProposta.NaoDefinido,
                0, null, null, 0, pCodigoPromotora, 0, 0, 0, null, pSituacao, null, 0, null, DateTime.MinValue, pStartRow, pMaxRows);
        }

        /// <summary>
        /// Uses the same filters as Fila without paging, giving the total that the pages are cut
        /// from.
        /// </summary>
        private int FilaQtd(string pLogin, int pCodigoPromotora, string pSituacao)
        {
            return new BoProposta().ConsultarEsteiraCartaoQtdProposta(pLogin, DateTime.MinValue, DateTime.MinValue, 0, TipoProposta.NaoDefinido,
                0, null, null, 0, pCodigoPromotora, 0, 0, 0, null, pSituacao, null, 0, null, DateTime.MinValue);
        }

        #region => Jobs

        [Fact]
        public void FilaDaEsteira_PaginasTotalEAjudaRapida()
        {
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            // The digitador keys the proposals; the second user, tied to the origin's promoter, is
            // the one who views the queue.
            int lDigitador = fApoio.CriarUsuario(out string lLoginDigitador);
            fApoio.CriarUsuario(out string lLogin, pCodigoPromotora: lOrigem.Promotora);
            string lCpf = fApoio.NovoCpf();
            int lCliente = fApoio.CriarCliente(lCpf, "Fila Cliente", "MF");
            // Three proposals for one client; only P1 is the parceled card-plus-withdrawal type,
            // and the others keep the default type.
            int lP1 = fApoio.Registrar(lOrigem, lCliente, lDigitador, TipoProposta.CartaoMaisSaqueParcelado);
            int lP2 = fApoio.Registrar(lOrigem, lCliente, lDigitador);
            int lP3 = fApoio.Registrar(lOrigem, lCliente, lDigitador);
            // Adds a parcel plan for P1 only, so only P1 shows requested value 700, withdrawal
            // installment 80 and 10 withdrawal months in the queue.
            new BoProposta().IncluirPropostaParcelado(lP1, 700, 7, 707, 10, 80, 800, 0, 690, DateTime.Today, DateTime.Today.AddMonths(9),
                0, 0, 0, 0, 0, 0, 0, 0, lOrigem.TabFin);
            // Blocks P1, which the queue then reports as PropostaBloqueada; P2 is moved to
            // Pendente.
            new BoProposta().IncluirBloqueioProposta(lP1, lCpf, "analista", 1);
            fApoio.Etapa(lP2, TipoSituacaoProposta.Pendente, 2);

            // Offset 0 with size 2 gives P1 and P2, and offset 2 with size 2 gives only P3; the
            // count is 3 regardless of paging.
            PropostasEsteira lPagina1 = Fila(lLogin, lOrigem.Promotora, "", 0, 2);
            PropostasEsteira lPagina2 = Fila(lLogin, lOrigem.Promotora, "", 2, 2);
            Assert.Equal(new[] { lP1, lP2 }, lPagina1.Select(p => p.NumeroProposta).ToArray());
            Assert.Equal(new[] { lP3 }, lPagina2.Select(p => p.NumeroProposta).ToArray());
            Assert.Equal(3, FilaQtd(lLogin, lOrigem.Promotora, ""));

            PropostaEsteira lPrimeira = lPagina1[0];
            Assert.Equal("FILA CLIENTE", lPrimeira.NomeCliente);
            Assert.Equal(lCpf, lPrimeira.CPFCliente);
            Assert.Equal(lCliente, lPrimeira.CodigoCliente);
            Assert.Equal(700, lPrimeira.ValorSolicitadoCliente);
            Assert.Equal(80, lPrimeira.PMTSaque);
            Assert.Equal(10, lPrimeira.PrazoSaque);
            Assert.Equal(12, lPrimeira.Prazo);
            // P1 never changed stage, so it stays in Cadastro, code CAD, in the first workflow
            // phase.
            Assert.Equal(TipoSituacaoProposta.Cadastro, lPrimeira.SituacaoProposta);
            Assert.Equal("CAD", lPrimeira.SituacaoPropostaString);
            Assert.Equal(lLoginDigitador, lPrimeira.LoginUsuario);
            Assert.Equal("Nome " + lLoginDigitador, lPrimeira.NomeUsuarioDigitador);
            Assert.Equal("Cadastro", lPrimeira.DescricaoAtividade);
            Assert.Equal(1, lPrimeira.FaseEsteira);
            Assert.Equal(ProcessoEsteira.BankSoftPropostaCadastro, lPrimeira.ProcessoEsteira);
            Assert.Equal(lOrigem.NomeEmpregador, lPrimeira.NomeEmpregador);
            Assert.Equal(lOrigem.NomePromotora, lPrimeira.NomePromotora);
            Assert.Equal(lOrigem.NomeProduto, lPrimeira.NomeProduto);
            // Display text expected for the parceled card-plus-withdrawal type.
            Assert.Equal("Cartão Sacado", lPrimeira.TipoProposta);
            Assert.True(lPrimeira.PropostaBloqueada);
            Assert.False(lPagina1[1].PropostaBloqueada);
            // P2's stage change shows as Pendente with activity Análise.
            Assert.Equal(TipoSituacaoProposta.Pendente, lPagina1[1].SituacaoProposta);
            Assert.Equal("Análise", lPagina1[1].DescricaoAtividade);

            // Quick help by login, CPF and the name fragment Fila finds all three proposals,
            // ordered by PRNRPROP.
            DataSet lAjuda = new BoProposta().ConsultarAjudaProposta(lLogin, lCpf, "Fila", null, null);
            Assert.Equal(new[] { lP1, lP2, lP3 }, lAjuda.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["PRNRPROP"])).ToArray());
        }

        // Por número, também pela interface, com sub-registros
        [Fact]
        public void ConsultarProposta_CompraDeDividaTrazParceladoTransferenciasESeguro()
        {
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            // Debt-purchase proposal that gets a parcel plan, an insurance product and two
            // transfers.
            int lNumero = fApoio.Registrar(lOrigem, fApoio.CriarCliente(fApoio.NovoCpf(), "Divida", "MD"), 0, TipoProposta.CartaoCompraDeDivida);
            new BoProposta().IncluirPropostaParcelado(lNumero, 500, 5, 505, 6, 90, 540, 0, 495, DateTime.Today, DateTime.Today.AddMonths(5),
                0, 0, 0, 0, 0, 0, 0, 0, lOrigem.TabFin);
            new BoProposta().IncluirPropostaSeguro(lNumero, new ProdutoSeguro { ValorSeguro = 9.5, Recorrencia = "A", Abatimento = "S" });
            // History code in 700000–799999 taken from the clock ticks; for example, ticks ending
            // in 12345 give 712345, so each run inserts a code unlikely to exist yet.
            int lHistorico = 700000 + (int)(DateTime.UtcNow.Ticks % 100000);
            // Type 'B' is what the test expects to read back as TipoHistoricoLiberacao.Boleto.
            fBanco.Executar("INSERT INTO HISTORICO_FINANCEIRO (HFCODHIST, HFDESCRICAO, HFTPHISTLIB) VALUES (@c, 'Boleto quitação', 'B')", "@c", lHistorico);
            InserirTransferencia(lNumero, "BOL1", 300, lHistorico);
            // Code 0 links no history row, so this transfer's description reads back null.
            InserirTransferencia(lNumero, "BOL2", 200, 0);

            // Declared as the interface to check that the read is reachable through it as well.
            IBoProposta lBo = new BoProposta();
            Proposta lProposta = lBo.ConsultarProposta(lNumero);

            Assert.Equal(TipoProposta.CartaoCompraDeDivida, lProposta.TipoProposta);
            Assert.Equal(505, lProposta.PropostaParcelado.ValorFinanciado);
            // Compared to 6 decimal places because ValorSeguro is a double.
            Assert.Equal(9.5, lProposta.ProdutoSeguro.ValorSeguro, 6);
            Assert.Equal("A", lProposta.ProdutoSeguro.Recorrencia);
            Assert.Equal(2, lProposta.DadosTransfer.Count);
            PropostaTransfer lComHistorico = lProposta.DadosTransfer[0];
            // Transfers come back in insertion order, numbered from 1.
            Assert.Equal(1, lComHistorico.NumeroLiberacao);
            Assert.Equal("BOL1", lComHistorico.LinhaDigitavel);
            Assert.Equal(300, lComHistorico.ValorBoleto);
            Assert.Equal(lHistorico, lComHistorico.CodigoHistoricoLiberacao);
            Assert.Equal(TipoHistoricoLiberacao.Boleto, lComHistorico.TipoHistoricoLiberacao);
            Assert.Equal("Boleto quitação", lComHistorico.DescricaoHistoricoLiberacao);
            Assert.Null(lProposta.DadosTransfer[1].DescricaoHistoricoLiberacao);
            // A debt purchase carries no refinancing contracts.
            Assert.Null(lProposta.DadosRefin);
        }

        // Refinanciamento: contratos e as suas parcelas
        [Fact]
        public void ConsultarProposta_RefinTrazContratosComParcelas()
        {
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            string lCpf = fApoio.NovoCpf();
            // Refin proposal with two contracts: C-A with 2 parcels and C-B with 1.
            int lNumero = fApoio.Registrar(lOrigem, fApoio.CriarCliente(lCpf, "Refin", "MR"), 0, TipoProposta.CartaoSaqueRefin);
            InserirRefin(lNumero, lCpf, "C-A", 2);
            InserirRefin(lNumero, lCpf, "C-B", 1);

            Proposta lProposta = new BoProposta().ConsultarProposta(lNumero);

            // No parcel plan or transfers were added, so both stay null.
            Assert.Null(lProposta.PropostaParcelado);
            Assert.Null(lProposta.DadosTransfer);
            Assert.Equal(new[] { "C-A", "C-B" }, lProposta.DadosRefin.Select(r => r.NumeroContrato).ToArray());
            PropostaRefin lA = lProposta.DadosRefin[0];
            Assert.Equal(lCpf, lA.CPF);
            // Saldo and the counts come from InserirRefin's fixed arguments 1234.5, 9, 2 and 7,
            // which read back as 9 open, 2 overdue and 7 to fall due.
            Assert.Equal(1234.5, lA.Saldo);
            Assert.Equal(7, lA.QuantidadeParcAVencer);
            Assert.Equal(2, lA.QuantidadeParcVencidas);
            Assert.Equal(9, lA.QuantidadeParcAbertas);
            Assert.Equal(new[] { 1, 2 }, lA.ParcelasRefin.Select(p => p.NumeroParcela).ToArray());
            // Parcel i falls due on day 10 of month i in 2026, so parcel 2 is due on 2026-02-10.
            Assert.Equal(new DateTime(2026, 2, 10), lA.ParcelasRefin[1].DataDeVencimento);
            Assert.Equal(55.5, lA.ParcelasRefin[1].ValorConfirmado);
            Assert.Single(lProposta.DadosRefin[1].ParcelasRefin);
        }

        // As outras chaves
        [Fact]
        public void ConsultarPorChave_UsuarioKapMugIdExternoContratoCartaoCpfELote()
        {
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            fApoio.CriarUsuario(out string lLogin, pCodigoPromotora: lOrigem.Promotora);
            string lCpf = fApoio.NovoCpf();
            int lCliente = fApoio.CriarCliente(lCpf, "Chaves", "MK");
            string lU = Unico();
            // Lote in 500000–899999 from the clock. A and B share it and the contract number, but
            // only A gets the card, external id and KapMug id.
            int lLote = 500000 + (int)(DateTime.UtcNow.Ticks % 400000);
            int lA = fApoio.Registrar(lOrigem, lCliente, 0, TipoProposta.CartaoMaisSaqueParcelado, pNumeroLote: lLote, pNumeroCartao: "CARD" + lU);
            int lB = fApoio.Registrar(lOrigem, lCliente, 0, pNumeroLote: lLote);
            new BoProposta().IncluirPropostaParcelado(lA, 800, 8, 808, 8, 110, 880, 0, 792, DateTime.Today, DateTime.Today.AddMonths(7),
                0, 0, 0, 0, 0, 0, 0, 0, lOrigem.TabFin);
            new BoProposta().AtualizarPropostaIDExterno(lA, "IDX" + lU);
            new BoProposta().AtualizarPropostaNROper(lA, "CTR" + lU);
            new BoProposta().AtualizarPropostaNROper(lB, "CTR" + lU);
            new BoProposta().AtualizarPropostaKapMug(lA, "KM" + lU, 0);
            BoProposta lBo = new BoProposta();

            // The viewing login belongs to the origin's promoter, so A is visible to it.
            Proposta lUsuario = lBo.ConsultarProposta_Usuario(lA, lLogin);
            Assert.Equal(lA, lUsuario.NumeroProposta);
            Assert.Equal(808, lUsuario.PropostaParcelado.ValorFinanciado);
            Proposta lKapMug = lBo.ConsultarPropostaKapMug("KM" + lU);
            Assert.Equal(lA, lKapMug.NumeroProposta);
            // The KapMug id is read back as IDFormalizacao.
            Assert.Equal("KM" + lU, lKapMug.IDFormalizacao);
            Assert.Equal(8, lKapMug.PropostaParcelado.Prazo);
            Assert.Equal(lA, lBo.ConsultarPropostaIDExterno("IDX" + lU).NumeroProposta);
            // The shared contract number returns both proposals, ascending by number.
            Assert.Equal(new[] { lA, lB }, lBo.ConsultarPropostaContrato("CTR" + lU).Select(p => p.NumeroProposta).ToArray());
            Assert.Equal(lA, lBo.ConsultarPropostaNumeroCartao("CARD" + lU).NumeroProposta);
            Propostas lDoCpf = lBo.ConsultarPropostaCPF(lCpf);
            Assert.Equal(new[] { lA, lB }, lDoCpf.Select(p => p.NumeroProposta).ToArray());
            // The CPF query loads the parcel plan only where one exists, so B's plan is null.
            Assert.NotNull(lDoCpf[0].PropostaParcelado);
            Assert.Null(lDoCpf[1].PropostaParcelado);
            Propostas lDoLote = lBo.ConsultarPropostasNRLote(lLote);
            Assert.Equal(new[] { lA, lB }, lDoLote.Select(p => p.NumeroProposta).ToArray());
            // Every proposal in the lote carries the client's CPF.
            Assert.All(lDoLote, p => Assert.Equal(lCpf, p.CPFCliente));
        }

        // Propostas na esteira por CPF
        [Fact]
        public void ConsultarPropostaEsteira_SoAsNaoLiquidadasComDadosDeRefin()
        {
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            string lCpf = fApoio.NovoCpf();
            int lCliente = fApoio.CriarCliente(lCpf, "Elegivel", "ME1");
            // Three proposals: one open that becomes approved, one external refin with contract
            // R-1, and one liquidated through an OPERACAO row with a liquidation date.
            int lAberta = fApoio.Registrar(lOrigem, lCliente);
            int lRefin = fApoio.Registrar(lOrigem, lCliente, 0, TipoProposta.CartaoSaqueRefinExterno);
            int lLiquidada = fApoio.Registrar(lOrigem, lCliente);
            InserirRefin(lRefin, lCpf, "R-1", 1);
            fBanco.Executar("INSERT INTO OPERACAO (OPNRPROP, OPDTLIQ) VALUES (@n, '2025-12-01')", "@n", lLiquidada);
            fApoio.Etapa(lAberta, TipoSituacaoProposta.Aprovado, 2);

            // Status Total with matrícula ME1 returns only the two non-liquidated proposals,
            // ascending by number.
            Propostas lTodas = new BoProposta().ConsultarPropostaEsteira(lCpf, "ME1", TipoSituacaoProposta.Total);

            Assert.Equal(new[] { lAberta, lRefin }, lTodas.Select(p => p.NumeroProposta).ToArray());
            Assert.Equal("ELEGIVEL", lTodas[0].NomeCliente);
            Assert.Equal(lCpf, lTodas[0].CPFCliente);
            Assert.Equal("ME1", lTodas[0].Matricula);
            Assert.Equal(new DateTime(1980, 2, 3), lTodas[0].DataNascimento);
            Assert.Equal(lOrigem.Empregador, lTodas[0].CodigoEmpregador);
            Assert.Equal(lOrigem.Orgao, lTodas[0].CodigoOrgao);
            Assert.Equal(150, lTodas[0].ValorParcela);
            // Only the refin proposal brings its contracts; the plain one has DadosRefin null.
            Assert.Null(lTodas[0].DadosRefin);
            Assert.Equal("R-1", lTodas[1].DadosRefin.Single().NumeroContrato);

            // An empty matrícula with status Aprovado narrows the result to the proposal moved to
            // Aprovado.
            Propostas lAprovadas = new BoProposta().ConsultarPropostaEsteira(lCpf, "", TipoSituacaoProposta.Aprovado);
            Assert.Equal(lAberta, lAprovadas.Single().NumeroProposta);
        }

        // Andamento, integrada, integrada com seguro, risco
        [Fact]
        public void ChecagensDoCpf_AndamentoIntegradaSeguroERisco()
        {
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            string lCpf = fApoio.NovoCpf();
            int lCliente = fApoio.CriarCliente(lCpf, "Checagem", "MC");
            // Registered with insurance so that the with-insurance check can turn true once the
            // proposal is integrated.
            int lNumero = fApoio.Registrar(lOrigem, lCliente, pSeguro: true);
            BoProposta lBo = new BoProposta();

            // Before integration, an in-progress proposal exists, nothing is integrated and the
            // risk count is 0.
            Assert.True(lBo.ConsultarPropostasAndamento(lCpf).ConsultaPropAndamento);
            Assert.False(lBo.ConsultaPropostaIntegrada(lNumero));
            Assert.False(lBo.ConsultaCPFPossuiPropIntegradaComSeguro(lCpf));
            Assert.Equal(0, lBo.ConsultarPropostaRiscoQtd(lCpf));

            fApoio.Etapa(lNumero, TipoSituacaoProposta.Integrado, 3);
            // A outra vai ao back office, que abre a operação (não liquidada).
            int lOutra = fApoio.Registrar(lOrigem, lCliente);
            lBo.IntegrarPropostaNoBackOffice(lOutra, 0);

            // Afterwards the in-progress check is false and the first proposal counts as
            // integrated with insurance. Both proposals count for risk: 2 rows in ascending order,
            // the first with status INT.
            Assert.False(lBo.ConsultarPropostasAndamento(lCpf).ConsultaPropAndamento);
            Assert.True(lBo.ConsultaPropostaIntegrada(lNumero));
            Assert.True(lBo.ConsultaCPFPossuiPropIntegradaComSeguro(lCpf));
            Assert.Equal(2, lBo.ConsultarPropostaRiscoQtd(lCpf));
            DataSet lRisco = lBo.ConsultarPropostaRisco(lCpf);
            Assert.Equal(new[] { lNumero, lOutra }, lRisco.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["PRNRPROP"])).ToArray());
            Assert.Equal("INT", Convert.ToString(lRisco.Tables[0].Rows[0]["PESITPROP"]));
        }

        #endregion

        #region => Regras

        [Fact]
        public void FilaDaEsteira_FiltroDeSituacaoEEscopoDoLogin()
        {
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            PropostaApoio.Origem lOutra = fApoio.CriarOrigem();
            fApoio.CriarUsuario(out string lLogin, pCodigoPromotora: lOrigem.Promotora);
            int lCliente = fApoio.CriarCliente(fApoio.NovoCpf(), "Filtro", "MFF");
            int lCad = fApoio.Registrar(lOrigem, lCliente);
            int lPen = fApoio.Registrar(lOrigem, lCliente);
            fApoio.Etapa(lPen, TipoSituacaoProposta.Pendente);
            int lDeFora = fApoio.Registrar(lOutra, lCliente);

            // Status PEN keeps only lPen; MaxRows 0 still returns the matching rows.
            Assert.Equal(new[] { lPen }, Fila(lLogin, 0, "PEN", 0, 0).Select(p => p.NumeroProposta).ToArray());
            Assert.Equal(1, FilaQtd(lLogin, 0, "PEN"));
            // Sem filtro de promotora o login só vê as propostas da sua.
            Assert.Equal(new[] { lCad, lPen }, Fila(lLogin, 0, "TOT", 0, 0).Select(p => p.NumeroProposta).ToArray());
            // A proposal from another promoter's origin is also invisible to this login when
            // looked up by number.
            Assert.Null(new BoProposta().ConsultarProposta_Usuario(lDeFora, lLogin));
        }

        [Fact]
        public void ConsultasPorChave_SemCorrespondencia()
        {
            string lNada = Unico();
            BoProposta lBo = new BoProposta();

            // Single-object lookups return null when nothing matches, and so does the contract
            // lookup, which otherwise returns a list. The CPF, lote and history queries return
            // empty collections, and the CPF workflow query returns null.
            Assert.Null(lBo.ConsultarProposta(-1));
            Assert.Null(lBo.ConsultarPropostaKapMug(lNada));
            Assert.Null(lBo.ConsultarPropostaIDExterno(lNada));
            Assert.Null(lBo.ConsultarPropostaNumeroCartao(lNada));
            Assert.Null(lBo.ConsultarPropostaContrato(lNada));
            Assert.Empty(lBo.ConsultarPropostaCPF(lNada));
            Assert.Empty(lBo.ConsultarPropostasNRLote(-1));
            Assert.Empty(lBo.ConsultarPropostaHistorico(-1));
            Assert.Null(lBo.ConsultarPropostaParcelado(-1));
            Assert.Null(lBo.ConsultarPropostaEsteira(lNada, "", TipoSituacaoProposta.Total));
        }

        [Fact]
        public void ConsultarProposta_TipoSemParceladoNaoCarregaOPlano()
        {
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            // Credit-card type, with a parcel plan row written anyway.
            int lNumero = fApoio.Registrar(lOrigem, fApoio.CriarCliente(fApoio.NovoCpf(), "SemPlano", "MS"), 0, TipoProposta.CartaoDeCredito);
            new BoProposta().IncluirPropostaParcelado(lNumero, 1, 0, 1, 1, 1, 1, 0, 1, DateTime.Today, DateTime.Today, 0, 0, 0, 0, 0, 0, 0, 0, lOrigem.TabFin);

            Proposta lProposta = new BoProposta().ConsultarProposta(lNumero);
            // ConsultarProposta skips the plan and the insurance for this type, while the direct
            // plan query still finds the row.
            Assert.Null(lProposta.PropostaParcelado);
            Assert.Null(lProposta.ProdutoSeguro);
            Assert.NotNull(new BoProposta().ConsultarPropostaParcelado(lNumero));
        }

        #endregion

        #region => Apoio

        /// <summary>
        /// Adds a transfer with fixed bank data; only the digitable line, the value and the history
        /// code vary.
        /// </summary>
        private void InserirTransferencia(int pNumero, string pLinha, double pValor, int pCodigoHistorico)
        {
            new BoProposta().IncluirPropostaDadosTransf(pNumero, "001", "CT", 50, pLinha, new DateTime(2026, 9, 10), pValor, "D1", 10,
                pCodigoHistorico, "237", "1234", "5678", "9");
        }

        /// <summary>
        /// Adds one refin contract with pParcelas parcels numbered from 1, each due on day 10 of
        /// month i in 2026; more than 12 would make the DateTime constructor throw.
        /// </summary>
        private void InserirRefin(int pNumero, string pCpf, string pContrato, int pParcelas)
        {
            new BoProposta().IncluirPropostaDadosRefin(pNumero, "CLI", pCpf, "MAT", pContrato, 1234.5, 99, 12, 9, 2, 7,
                new PropostaRefinParcelas(Enumerable.Range(1, pParcelas).Select(i => new PropostaRefinParcela { NumeroContrato = pContrato,
                    NumeroParcela = i, ValorParcela = 99, SaldoParcela = 50, DataDeVencimento = new DateTime(2026, i, 10), ValorConfirmado = 55.5 }).ToList()));
        }

        #endregion
    }
}
