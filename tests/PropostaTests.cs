/*
 * Integration tests that drive BoProposta against the shared database fixture and read results
 * back through the same business objects or, where no mapper reads a column, by direct SQL. Each
 * test builds its own hierarchy, employer, union, workflow, product and financing table through
 * PropostaApoio.CriarOrigem. It then registers a proposal with PropostaApoio.Registrar or a direct
 * BoProposta call, applies updates and asserts on what the consultations return. Helper inserts
 * return generated keys that later steps need, so creation follows the foreign keys: matrix,
 * promoter, manager, operator, store; employer, then Orgao; workflow, product, table. Unique
 * suffixes and a static counter keep tests from matching each other's rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TELVOVIO.BPOAcesso.DML;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.DML.Exceptions;
using TELVOVIO.BPOCartao.Tests.Infra;
using TELVOVIO.Util.Excecoes;
using Xunit;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using static TELVOVIO.BPOCartao.Tests.Infra.BancoFixture;
using TipoBeneficiarioProposta = TELVOVIO.BPOPadrao.DML.Tipos.TipoBeneficiarioProposta;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// Propostas (BoProposta), procedimentos de db/60_proposta.sql: cadastro, termos
    /// financeiros, seguro, identificadores, esteira, observações e bloqueios. As consultas
    /// (fila, leitura por chave, elegibilidade) estão em PropostaConsultaTests.
    /// Cada teste cria os seus clientes, hierarquia, esteira e usuários, com valores únicos.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class PropostaTests
    {
        /// <summary>
        /// Collection fixture shared by every test of the collection; used here for direct SQL
        /// reads and to build fApoio.
        /// </summary>
        private readonly BancoFixture fBanco;
        private readonly PropostaApoio fApoio;

        /// <summary>
        /// xUnit passes the collection fixture to each test instance; tests of one collection do
        /// not run in parallel with each other.
        /// </summary>
        public PropostaTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
            fApoio = new PropostaApoio(pBanco);
        }

        #region => Jobs

        /// <summary>
        /// Passes every argument explicitly, unlike Registrar, so each stored field can be checked
        /// against a distinct value.
        /// </summary>
        [Fact]
        public void IncluirPropostaCartaoConsignado_GravaPropostaEPrimeiraEtapa()
        {
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            string lCpf = fApoio.NovoCpf();
            // The registration number is derived from the CPF, so it is unique as well.
            int lCliente = fApoio.CriarCliente(lCpf, "Maria Prop", "MAT" + lCpf);
            int lUsuario = fApoio.CriarUsuario(out string lLogin);

            // Hierarchy keys go as six-digit strings, e.g. a store key of 42 becomes "000042",
            // while the consultation returns them as ints. Proponent 7, insurance true with value
            // 30 and margin 400 are values read back below.
            int lNumero = new BoProposta().IncluirPropostaCartaoConsignado(lCliente, 7, TipoProposta.CartaoMaisSaqueParcelado,
                TipoBeneficiarioProposta.Cliente, lOrigem.TabFin, lOrigem.Matriz.ToString("000000"),
                lOrigem.Promotora.ToString("000000"), lOrigem.Gerente.ToString("000000"), lOrigem.Operador.ToString("000000"),
                lOrigem.Loja.ToString("000000"), lOrigem.Empregador, lOrigem.Orgao, lOrigem.Sindicato, new DateTime(2026, 3, 10),
                1000, 15, 1015, 980, 0, 0, 12.5, 300, 0, 9.9, 0, 1500, 2500, 1.8, 23.9, 1.7, 22.4, 1.6, 21, 2.1, 28.3,
                12, 150, "5555" + lCpf, 0, new DateTime(2026, 4, 10), new DateTime(2027, 3, 10),
                TipoSituacaoProposta.Cadastro, "WEB", true, 1015, 30, 1.2, 400, lUsuario);

            // The method returns the new proposal number, and the test expects it to be positive.
            Assert.True(lNumero > 0);
            Proposta lProposta = new BoProposta().ConsultarProposta(lNumero);
            Assert.Equal(TipoProposta.CartaoMaisSaqueParcelado, lProposta.TipoProposta);
            Assert.Equal(lCliente, lProposta.CodigoCliente);
            Assert.Equal(7, lProposta.CodigoProponente);
            Assert.Equal(lCpf, lProposta.CPFCliente);
            // The stored client name is expected in upper case, although the client was created as
            // "Maria Prop".
            Assert.Equal("MARIA PROP", lProposta.NomeCliente);
            Assert.Equal(1800, lProposta.ValorBruto);
            Assert.Equal(150, lProposta.ValorParcela);
            Assert.Equal(12, lProposta.Prazo);
            Assert.Equal(2500, lProposta.ValorLimiteCompra);
            Assert.Equal(28.3, lProposta.TaxaCETAno, 6);
            Assert.Equal(lOrigem.Loja, lProposta.CodigoLoja);
            Assert.Equal(lOrigem.NomeLoja, lProposta.NomeLoja);
            Assert.Equal(lOrigem.NomeMatriz, lProposta.NomeMatriz);
            Assert.Equal(lOrigem.NomeEmpregador, lProposta.NomeEmpregador);
            Assert.Equal(lOrigem.NomeOrgao, lProposta.NomeOrgao);
            Assert.Equal(lOrigem.NomeSindicato, lProposta.NomeSindicato);
            Assert.Equal(lOrigem.NomeTabela, lProposta.NomeTabela);
            Assert.Equal(lOrigem.CodigoTabela, lProposta.NumeroTabela);
            Assert.Equal("5555" + lCpf, lProposta.NumeroCartao);
            Assert.Equal("WEB", lProposta.OrigemProposta);
            Assert.True(lProposta.Seguro.ContratouSeguro);
            Assert.Equal(30, lProposta.Seguro.ValorSeguro);
            Assert.Equal(TipoBeneficiarioProposta.Cliente, lProposta.Beneficiario.TipoBeneficiario);
            // CodigoUsuario is a string on the proposal, hence the ToString comparison.
            Assert.Equal(lUsuario.ToString(), lProposta.CodigoUsuario);
            Assert.Equal(new DateTime(2026, 3, 10), lProposta.DataBase);
            Assert.Equal(400, lProposta.ValorMargemTotal);
            // Produto e esteira: os que a tabela oferece para o tipo de proposta.
            Assert.Equal(lOrigem.Produto, lProposta.CodigoProduto);
            Assert.Equal(lOrigem.Esteira, lProposta.CodigoEsteira);
            Assert.Equal(TipoProduto.CartaoConsignado, lProposta.TipoProduto);
            Assert.Equal(lOrigem.Produto, new BoProduto().ConsultarProdutoProposta(lNumero).CodigoProduto);

            // Inclusion must write exactly one stage, so Single fails on none or several. The
            // stage sits at activity 1, phase 1, of the workflow built by CriarOrigem and is
            // recorded as an approval by the including user.
            PropostaSituacao lEtapa = new BoProposta().ConsultarSituacaoProposta(lNumero).Single();
            Assert.Equal(TipoSituacaoProposta.Cadastro, lEtapa.SituacaoProposta);
            Assert.Equal(1, lEtapa.NumeroAtividade);
            Assert.Equal(1, lEtapa.Fase);
            Assert.Equal(TipoAcaoEsteira.Aprovar, lEtapa.AcaoEsteira);
            Assert.Equal(lLogin, lEtapa.LoginUsuario);
        }

        // Plano parcelado
        [Fact]
        public void PropostaParcelado_IncluirEAtualizarSoAsTaxasAnuais()
        {
            // The update takes amounts, term, annual rates and due dates but no monthly rates, so
            // the monthly rate 1.5 from the inclusion must survive it. That is why TaxaCLMes is
            // checked after the update.
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            int lNumero = fApoio.Registrar(lOrigem, fApoio.CriarCliente(fApoio.NovoCpf(), "Parc", "M1"));

            new BoProposta().IncluirPropostaParcelado(lNumero, 2000, 40, 2040, 24, 120, 2880, 25, 1950,
                new DateTime(2026, 5, 5), new DateTime(2028, 4, 5), 1.5, 19.5, 1.6, 20.9, 1.4, 18.2, 1.9, 25.3, lOrigem.TabFin);
            // Read before the update to pin the inclusion values, including the table code
            // resolved from TabFin.
            PropostaParcelado lAntes = new BoProposta().ConsultarPropostaParcelado(lNumero);
            Assert.Equal(lNumero, lAntes.NumeroProposta);
            Assert.Equal(2040, lAntes.ValorFinanciado);
            Assert.Equal(24, lAntes.Prazo);
            Assert.Equal(25, lAntes.ValorTC);
            Assert.Equal(1950, lAntes.ValorLiquidoCliente);
            Assert.Equal(lOrigem.CodigoTabela, lAntes.NumeroTabela);
            Assert.Equal(new DateTime(2028, 4, 5), lAntes.DataUltimoVencimento);

            // Annual rates 21.1 to 24.4; the first and last are checked against TaxaCLAno and
            // TaxaCETAno.
            new BoProposta().AtualizarPropostaParcelado(lNumero, lOrigem.TabFin, 3000, 60, 3060, 2900, 36, 130, 4680, 30,
                21.1, 22.2, 23.3, 24.4, new DateTime(2026, 6, 6), new DateTime(2029, 5, 6));
            PropostaParcelado lDepois = new BoProposta().ConsultarPropostaParcelado(lNumero);
            Assert.Equal(3060, lDepois.ValorFinanciado);
            Assert.Equal(36, lDepois.Prazo);
            Assert.Equal(130, lDepois.ValorParcela);
            Assert.Equal(21.1, lDepois.TaxaCLAno, 6);
            Assert.Equal(24.4, lDepois.TaxaCETAno, 6);
            Assert.Equal(1.5, lDepois.TaxaCLMes, 6);
            Assert.Equal(new DateTime(2026, 6, 6), lDepois.DataPrimeiroVencimento);
        }

        // Limites, data base e o histórico de valores
        [Fact]
        public void AtualizarLimitesEDataBase_GravamNaPropostaEOHistoricoGuardaCadaVersao()
        {
            // Registrar stores ValorSolicitado 1000, which becomes the first history row.
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            int lUsuario = fApoio.CriarUsuario(out string lLogin);
            int lNumero = fApoio.Registrar(lOrigem, fApoio.CriarCliente(fApoio.NovoCpf(), "Lim", "M2"));

            // Sets requested 1200, installment 99, annuity 10, complementary withdrawal 350, card
            // fee 5, complementary withdrawal limit 1700 and purchase limit 2800, as the
            // assertions read them back. It also records lUsuario on the new history row.
            new BoProposta().AtualizarLimitesProposta(lNumero, 1200, 99, 10, 350, 0, 5, 0, 1700, 2800, lUsuario);
            new BoProposta().AtualizarPropostaDataBase(lNumero, new DateTime(2026, 8, 1));

            Proposta lProposta = new BoProposta().ConsultarProposta(lNumero);
            Assert.Equal(1200, lProposta.ValorSolicitado);
            Assert.Equal(99, lProposta.ValorParcela);
            Assert.Equal(10, lProposta.ValorAnuidade);
            Assert.Equal(350, lProposta.ValorSaqueComplementar);
            Assert.Equal(5, lProposta.ValorTarifaCartao);
            Assert.Equal(1700, lProposta.ValorLimiteSaqueComplementar);
            Assert.Equal(2800, lProposta.ValorLimiteCompra);
            Assert.Equal(new DateTime(2026, 8, 1), lProposta.DataBase);

            // History holds one row per version of the values: the registration and the limits
            // update, so 2 rows, oldest first. The data base update adds no row, as the count
            // shows.
            Propostas lHistorico = new BoProposta().ConsultarPropostaHistorico(lNumero);
            Assert.Equal(2, lHistorico.Count);
            Assert.Equal(1000, lHistorico[0].ValorSolicitado);
            Assert.Equal(1200, lHistorico[1].ValorSolicitado);
            Assert.Equal(2800, lHistorico[1].ValorLimiteCompra);
            Assert.Equal(lLogin, lHistorico[1].LoginUsuario);
            // The new history row is expected to carry the default calculation type.
            Assert.Equal(TipoCalculoConvenio.Padrao, lHistorico[1].TipoCalculoConvenio);
        }

        [Fact]
        public void SeguroDaProposta_ProdutoEValoresVoltamNaConsulta()
        {
            // Registrar is called without pSeguro, so the proposal starts uninsured.
            int lNumero = fApoio.Registrar(fApoio.CriarOrigem(), fApoio.CriarCliente(fApoio.NovoCpf(), "Seg", "M3"));

            // The insurance product (value, recurrence, abatement) and the contracted insurance
            // (flag, insured value, premium, IOF) are separate writes, read back through
            // ProdutoSeguro and Seguro.
            new BoProposta().IncluirPropostaSeguro(lNumero, new ProdutoSeguro { ValorSeguro = 19.9, Recorrencia = "M", Abatimento = "C" });
            new BoProposta().AtualizarPropostaSeguro(lNumero, true, 5000, 19.9, 0.38);

            Proposta lProposta = new BoProposta().ConsultarProposta(lNumero);
            Assert.Equal(19.9, lProposta.ProdutoSeguro.ValorSeguro, 6);
            Assert.Equal("M", lProposta.ProdutoSeguro.Recorrencia);
            Assert.Equal("C", lProposta.ProdutoSeguro.Abatimento);
            Assert.True(lProposta.Seguro.ContratouSeguro);
            Assert.Equal(5000, lProposta.Seguro.ValorSegurado);
            Assert.Equal(0.38, lProposta.Seguro.ValorIOFSeguro, 6);

            // Clearing with false and zeros must turn ContratouSeguro off.
            new BoProposta().AtualizarPropostaSeguro(lNumero, false, 0, 0, 0);
            Assert.False(new BoProposta().ConsultarProposta(lNumero).Seguro.ContratouSeguro);
        }

        [Fact]
        public void AtualizarIdentificadores_CadaUmGravaOSeuCampo()
        {
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            int lNumero = fApoio.Registrar(lOrigem, fApoio.CriarCliente(fApoio.NovoCpf(), "Antes", "M4"));
            string lCpfNovo = fApoio.NovoCpf();
            int lClienteNovo = fApoio.CriarCliente(lCpfNovo, "Depois", "M5");
            int lOrgaoNovo = fApoio.CriarOrgao(lOrigem.Empregador, out string lNomeOrgaoNovo);
            // One unique suffix tags every identifier, so the assertions cannot match values
            // written by other tests.
            string lU = Unico();
            BoProposta lBo = new BoProposta();

            // After relinking, the consultation is expected to report the new client's CPF, not
            // the old one.
            lBo.VincularClienteNaProposta(lNumero, lClienteNovo);
            lBo.AtualizarPropostaCodigoConvenioEmpr(lNumero, "CONV" + lU);
            lBo.AtualizarPropostaOrigens(lNumero, lOrgaoNovo, 1);
            lBo.AtualizarPropostaNROper(lNumero, "OP" + lU);
            lBo.AtualizarPropostaNROperExt(lNumero, "EXT" + lU);
            lBo.AtualizarPropostaNRLote(lNumero, 4242);
            lBo.AtualizarPropostaIDExterno(lNumero, "ID" + lU);
            // Padded with spaces on both sides; the assertion below expects the value trimmed.
            lBo.AtualizarPropostaOperacaoConsignada(lNumero, "  CONS" + lU + "  ");
            lBo.AtualizarPropostaADE(lNumero, "ADE" + lU);

            Proposta lProposta = lBo.ConsultarProposta(lNumero);
            Assert.Equal(lClienteNovo, lProposta.CodigoCliente);
            Assert.Equal(lCpfNovo, lProposta.CPFCliente);
            Assert.Equal(lOrgaoNovo, lProposta.CodigoOrgao);
            Assert.Equal(lNomeOrgaoNovo, lProposta.NomeOrgao);
            Assert.Equal("OP" + lU, lProposta.NumeroContrato);
            Assert.Equal("EXT" + lU, lProposta.NumeroContratoExterno);
            Assert.Equal(4242, lProposta.NumeroLote);
            Assert.Equal("ID" + lU, lProposta.IDExterno);
            Assert.Equal("CONS" + lU, lProposta.NumeroOperacaoConsignada);
            Assert.Equal("ADE" + lU, lProposta.ADE);
            // O código de convênio não é lido por nenhum mapeador: confere-se na tabela.
            Assert.Equal("CONV" + lU, Convert.ToString(fBanco.ConsultarValor(
                "SELECT PRCODCONVEMPR FROM PROPOSTA WHERE PRNRPROP = @n", "@n", lNumero)));
        }

        [Fact]
        public void Esteira_IncluirEtapaAprovarComCriticaAprovarERetornarFluxo()
        {
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            int lDigitador = fApoio.CriarUsuario(out string lLoginDigitador);
            int lAnalista = fApoio.CriarUsuario(out string lLoginAnalista);
            // Registered by lDigitador, so the first stage (Cadastro, activity 1) belongs to that
            // user.
            int lNumero = fApoio.Registrar(lOrigem, fApoio.CriarCliente(fApoio.NovoCpf(), "Est", "M6"), lDigitador);
            // The reason is inserted directly so the pending stage can be checked for its
            // description.
            int lMotivo = fApoio.CriarMotivo(out string lDescMotivo);
            BoProposta lBo = new BoProposta();

            // Etapa pendente (atividade 1 continua) com motivo.
            lBo.IncluirEsteiraProposta(lNumero, TipoSituacaoProposta.Pendente, lMotivo, lDigitador, 1, TipoAcaoEsteira.Pendenciar,
                ProcessoEsteira.BankSoftPropostaCadastro);
            // Aprovação com crítica, por outro usuário: vai à atividade 2 (ETNRAPR), situação AND.
            lBo.AprovarProposta(lNumero, new Usuario { CodigoUsuario = lAnalista }, "ok da análise");
            // Aprovação direta: da atividade 2 para a 3, situação APR.
            lBo.AprovarPropostaEsteira(lNumero, lDigitador);

            // Four stages in order: registration, pending, approval with remark to activity 2,
            // direct approval to activity 3.
            PropostasSituacao lEtapas = lBo.ConsultarSituacaoProposta(lNumero);
            Assert.Equal(4, lEtapas.Count);
            Assert.Equal(TipoSituacaoProposta.Pendente, lEtapas[1].SituacaoProposta);
            Assert.Equal(lDescMotivo, lEtapas[1].MotivoRecusa.DescricaoMotivo);
            Assert.Equal(TipoAcaoEsteira.Pendenciar, lEtapas[1].AcaoEsteira);
            // Pending stays on activity 1, so its description is that of Cadastro; every
            // activity's pending route in Atividade also points to activity 1.
            Assert.Equal("Cadastro", lEtapas[1].DescricaoAtividade);
            Assert.Equal(TipoSituacaoProposta.Andamento, lEtapas[2].SituacaoProposta);
            Assert.Equal(2, lEtapas[2].NumeroAtividade);
            Assert.Equal(2, lEtapas[2].Fase);
            Assert.Equal(lLoginAnalista, lEtapas[2].LoginUsuario);
            Assert.Equal("Análise", lEtapas[2].DescricaoAtividade);
            // Approval and rejection action flags of activity 2, as the consultation maps them.
            Assert.Equal('A', lEtapas[2].Acoes.Aprovacao);
            Assert.Equal('F', lEtapas[2].Acoes.Reprovacao);
            Assert.True(lEtapas[2].PermiteRetornoFluxo);
            Assert.Equal(TipoSituacaoProposta.Aprovado, lEtapas[3].SituacaoProposta);
            Assert.Equal(3, lEtapas[3].NumeroAtividade);
            // AprovarProposta also saves its remark as an observation by the approving user.
            Assert.Equal("ok da análise", lBo.ConsultarObservacaoProposta(lNumero, lAnalista).Single().Observacao);

            // Retorno de fluxo à primeira etapa: nova etapa com a situação e a atividade dela.
            lBo.RetornarFluxoEsteira(lNumero, lEtapas[0].Sequencial, lAnalista);
            // With true only the last stage comes back, hence Single.
            PropostaSituacao lUltima = lBo.ConsultarSituacaoProposta(lNumero, true).Single();
            Assert.Equal(TipoSituacaoProposta.Cadastro, lUltima.SituacaoProposta);
            Assert.Equal(1, lUltima.NumeroAtividade);
            Assert.Equal(TipoAcaoEsteira.RetornarFluxo, lUltima.AcaoEsteira);
            Assert.Equal(lAnalista, lUltima.CodigoUsuario);
        }

        [Fact]
        public void Observacoes_IncluirEListarEmOrdem()
        {
            int lInterno = fApoio.CriarUsuario(out string lLogin);
            int lNumero = fApoio.Registrar(fApoio.CriarOrigem(), fApoio.CriarCliente(fApoio.NovoCpf(), "Obs", "M7"));

            // The fourth argument marks the note internal: the first note is public, the second
            // internal.
            new BoProposta().IncluirObservacaoProposta(lNumero, "primeira", lInterno, false);
            new BoProposta().IncluirObservacaoProposta(lNumero, "segunda, interna", lInterno, true);

            // lInterno has no promoter code, and the test expects it to see the internal note as
            // well.
            PropostasObservacao lNotas = new BoProposta().ConsultarObservacaoProposta(lNumero, lInterno);
            Assert.Equal(2, lNotas.Count);
            // Sequence numbers start at 1 per proposal and follow insertion order.
            Assert.Equal(new[] { 1, 2 }, lNotas.Select(n => n.Sequencial).ToArray());
            Assert.Equal("primeira", lNotas[0].Observacao);
            Assert.False(lNotas[0].ObservacaoInterna);
            Assert.True(lNotas[1].ObservacaoInterna);
            Assert.Equal(lLogin, lNotas[1].LoginUsuario);
            Assert.Equal(lInterno, lNotas[1].CodigoUsuario);
            Assert.Equal(lNumero, lNotas[1].NumeroProposta);
            // The note is dated on insertion; only the date part is compared.
            Assert.Equal(DateTime.Today, lNotas[1].DataObservacao.Date);
        }

        [Fact]
        public void Bloqueios_IncluirListarEExcluirPorLogin()
        {
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            int lNumero = fApoio.Registrar(lOrigem, fApoio.CriarCliente(fApoio.NovoCpf(), "Blq", "M8"));
            // Two distinct logins on the same proposal and CPF; exclusion is by login, so only one
            // block is removed.
            string lLogin1 = "an1" + Unico();
            string lLogin2 = "an2" + Unico();

            new BoProposta().IncluirBloqueioProposta(lNumero, "11122233344", lLogin1, 1);
            new BoProposta().IncluirBloqueioProposta(lNumero, "11122233344", lLogin2, 2);

            PropostaBloqueios lBloqueios = new BoProposta().ConsultarBloqueioProposta(lNumero);
            Assert.Equal(2, lBloqueios.Count);
            PropostaBloqueio lDo2 = lBloqueios.Single(b => b.LoginUsuario == lLogin2);
            Assert.Equal(2, lDo2.NumeroAtividade);
            // Activity 2's description comes from the workflow that CriarOrigem builds.
            Assert.Equal("Análise", lDo2.DescricaoAtividade);
            Assert.Equal("11122233344", lDo2.CPF);
            Assert.Equal(lNumero, lDo2.NumeroProposta);
            // The block date is set at insertion and checked to fall within five minutes of now,
            // not at an exact time.
            Assert.True((DateTime.Now - lDo2.DataBloqueio).TotalMinutes < 5);

            new BoProposta().ExcluirBloqueioProposta(lNumero, lLogin1);
            Assert.Equal(lLogin2, new BoProposta().ConsultarBloqueioProposta(lNumero).Single().LoginUsuario);
        }

        #endregion

        #region => Regras

        [Fact]
        public void IncluirPropostaCartaoConsignado_FalhaGeraErro106ENaoDeixaProposta()
        {
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            int lCliente = fApoio.CriarCliente(fApoio.NovoCpf(), "Falha", "M9");

            // Uma origem maior que a coluna faz o INSERT falhar (modo estrito do MariaDB).
            JDErroException lErro = Assert.Throws<JDErroException>(() =>
                fApoio.Registrar(lOrigem, lCliente, 0, TipoProposta.CartaoDeCredito, new string('X', 60)));
            Assert.Equal(106, lErro.Codigo);
            // The client is unique to this test, so a count of zero shows that no proposal row
            // remained.
            Assert.Equal(0L, Convert.ToInt64(fBanco.ConsultarValor("SELECT COUNT(*) FROM PROPOSTA WHERE PRCODCLI = @c", "@c", lCliente)));
        }

        [Fact]
        public void AprovarProposta_CriticasDaEsteira()
        {
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            int lDigitador = fApoio.CriarUsuario(out string lLogin);
            int lNumero = fApoio.Registrar(lOrigem, fApoio.CriarCliente(fApoio.NovoCpf(), "Crit", "M10"), lDigitador);

            // Quem fez a última etapa não aprova de novo (ETAPRCNS = 'N'); nada é gravado.
            Assert.Throws<MsgErroException>(() => new BoProposta().AprovarProposta(lNumero, new Usuario { CodigoUsuario = lDigitador }, "obs"));
            // One stage and no observation: the refused approval wrote neither.
            Assert.Single(new BoProposta().ConsultarSituacaoProposta(lNumero));
            Assert.Empty(new BoProposta().ConsultarObservacaoProposta(lNumero, lDigitador));

            // Tipo que a tabela não oferece: sem produto nem esteira, a proposta não tem atividade atual.
            int lSemEsteira = fApoio.Registrar(lOrigem, fApoio.CriarCliente(fApoio.NovoCpf(), "Sem", "M11"), lDigitador, TipoProposta.CartaoSaqueRotativo);
            MsgWarningException lAviso = Assert.Throws<MsgWarningException>(() =>
                new BoProposta().AprovarProposta(lSemEsteira, new Usuario { CodigoUsuario = lDigitador + 1000000 }, null));
            Assert.Equal("Proposta não localizada", lAviso.Message);
        }

        [Fact]
        public void ConsultarObservacao_UsuarioComEscopoNaoVeNotaInterna()
        {
            PropostaApoio.Origem lOrigem = fApoio.CriarOrigem();
            int lInterno = fApoio.CriarUsuario(out string lLogin);
            // USCODPROM gets the origin's promoter; the test expects this to keep the user from
            // seeing internal notes.
            int lDaPromotora = fApoio.CriarUsuario(out string lLoginProm, pCodigoPromotora: lOrigem.Promotora);
            int lNumero = fApoio.Registrar(lOrigem, fApoio.CriarCliente(fApoio.NovoCpf(), "Esc", "M12"));
            new BoProposta().IncluirObservacaoProposta(lNumero, "pública", lInterno, false);
            new BoProposta().IncluirObservacaoProposta(lNumero, "interna", lInterno, true);

            // Only the public note is visible to the promoter-scoped user, while an internal user
            // sees both.
            Assert.Equal("pública", new BoProposta().ConsultarObservacaoProposta(lNumero, lDaPromotora).Single().Observacao);
        }

        #endregion
    }

    /// <summary>
    /// Matriz, operador, órgão, usuário e motivo (sem inclusão na biblioteca) por INSERTs
    /// parametrizados; o resto pelos Bo: hierarquia, empregador, sindicato, esteira, cliente,
    /// produto, tabela e o cadastro de propostas pelo BoProposta.
    /// </summary>
    internal class PropostaApoio
    {
        /// <summary>
        /// Static, so all PropostaApoio instances share one sequence; it is changed only through
        /// Interlocked, so concurrent callers never get the same value. Feeds NovoCpf and
        /// CriarMotivo.
        /// </summary>
        private static int fContador;
        private readonly BancoFixture fBanco;

        internal PropostaApoio(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        /// <summary>
        /// Keys and names of everything CriarOrigem creates. The names are kept so tests can
        /// compare them with the names a consultation resolves.
        /// </summary>
        internal class Origem
        {
            internal int Matriz, Promotora, Gerente, Operador, Loja, Empregador, Orgao, Sindicato, TabFin, Produto, Esteira;
            internal string NomeMatriz, NomePromotora, NomeLoja, NomeEmpregador, NomeOrgao, NomeSindicato, NomeTabela, CodigoTabela, NomeProduto;
        }

        internal string NovoCpf()
        {
            // Gives 11 digits: the last 8 digits of the UTC tick count plus the counter modulo
            // 1000 as 3 digits. Ticks ending 12345678 and counter 1005 give "12345678005". No
            // check digits are computed.
            return (DateTime.UtcNow.Ticks % 100000000L).ToString("00000000") + (Interlocked.Increment(ref fContador) % 1000).ToString("000");
        }

        internal int Inserir(string pSql, params object[] pNomesValores)
        {
            // Arguments alternate parameter name and value; callers use the returned int as the
            // new row's key.
            return fBanco.Inserir(pSql, pNomesValores);
        }

        /// <summary>
        /// Hierarquia, empregador com órgão, sindicato, produto na esteira pEsteira, tabela de
        /// financiamento que o oferece e, sem pEsteira, uma esteira de três atividades:
        /// 1 Cadastro (aprova para 2, AND), 2 Análise (aprova para 3, APR), 3 Aprovada (finaliza).
        /// </summary>
        internal Origem CriarOrigem(int pEsteira = 0)
        {
            Origem o = new Origem();
            // One suffix for every name in this origin keeps them distinct across tests.
            string u = Unico();
            o.NomeMatriz = "Matriz P " + u;
            // Each level takes the key of the level above, so the order matrix, promoter, manager,
            // operator, store must stay.
            o.Matriz = Inserir("INSERT INTO MATRIZ (MANOMEMAT) VALUES (@n)", "@n", o.NomeMatriz);
            o.NomePromotora = "PROMOTORA P " + u;
            o.Promotora = CadastroHierarquia.IncluirPromotora(o.Matriz, o.NomePromotora, CadastroHierarquia.Digitos(14), "Cidade", "");
            o.Gerente = CadastroHierarquia.IncluirGerente(o.Promotora, "Gerente P " + u, CadastroHierarquia.Digitos(11), "Cidade");
            o.Operador = Inserir("INSERT INTO OPERADOR (OPCODGER, OPNOMEOPE) VALUES (@g, @n)", "@g", o.Gerente, "@n", "Operador P " + u);
            o.NomeLoja = "LOJA P " + u;
            o.Loja = IncluirLoja(o.Operador, o.NomeLoja, CadastroHierarquia.Digitos(14), "Cidade");
            o.NomeEmpregador = "Empregador P " + u;
            o.Empregador = IncluirEmpregador(o.NomeEmpregador);
            o.Orgao = CriarOrgao(o.Empregador, out o.NomeOrgao);
            o.NomeSindicato = "SINDICATO P " + u;
            o.Sindicato = IncluirSindicato(o.NomeSindicato, CadastroHierarquia.Digitos(14));
            o.NomeTabela = "Tabela P " + u;
            // "T" plus at most the first 15 characters of the suffix, so at most 16 characters; a
            // 20-character suffix gives T plus its first 15.
            o.CodigoTabela = "T" + u.Substring(0, Math.Min(u.Length, 15));
            o.Esteira = pEsteira;
            // A caller can pass an existing workflow; only with 0 is a new workflow created and
            // configured.
            if (pEsteira == 0)
            {
                o.Esteira = new BoEsteira().IncluirEsteira(new Esteira { NomeEsteira = "Esteira P " + u });
                // Needs the key returned by IncluirEsteira, so the two calls cannot be swapped.
                new BoEsteira().AtualizarAtividadesEsteira(o.Esteira, "teste", new AtividadesEsteira {
                    Atividade(1, "Cadastro", 1, TipoAcaoProcessoEsteira.SeguirEsteira, 2, "AND"),
                    Atividade(2, "Análise", 2, TipoAcaoProcessoEsteira.SeguirEsteira, 3, "APR"),
                    Atividade(3, "Aprovada", 3, TipoAcaoProcessoEsteira.FinalizarEsteira, 0, "APR") });
            }
            // The product points at the workflow and the table at the product. From TabFin and its
            // type, a proposal later gets both.
            o.Produto = CriarProduto(o.Esteira, out o.NomeProduto);
            o.TabFin = CriarTabela(o.Produto, o.CodigoTabela, o.NomeTabela);
            return o;
        }

        /// <summary>
        /// Produto de cartão (BoProduto) na esteira e com o checklist dados; pNome é o nome gravado.
        /// </summary>
        internal int CriarProduto(int pEsteira, out string pNome, int pChecklist = 0)
        {
            // The name is upper-cased and unique, so the MAX lookup by name below finds the
            // product just inserted.
            pNome = "PRODUTO P " + Unico().ToUpper();
            new BoProduto().IncluirProduto(new Produto { NomeProduto = pNome, TipoProduto = TipoProduto.CartaoConsignado,
                CodigoEsteira = pEsteira, IDDocumentosObrigatorios = pChecklist }, 0);
            return Convert.ToInt32(fBanco.ConsultarValor("SELECT MAX(PRCODPROD) FROM PRODUTO WHERE PRNOMEPROD = @n", "@n", pNome));
        }

        /// <summary>
        /// Tabela de financiamento (BoTabFin) que oferece o produto nos tipos de proposta que os
        /// testes cadastram (não no Saque Rotativo). Devolve o ID da tabela.
        /// </summary>
        internal int CriarTabela(int pProduto, string pCodigo = null, string pNome = null)
        {
            // Without a caller code, the code is T plus a fresh suffix.
            pCodigo = pCodigo ?? "T" + Unico();
            // Physical formalization for each offered type. CartaoSaqueRotativo is absent, and
            // AprovarProposta_CriticasDaEsteira relies on that.
            List<TabFinProduto> lProdutos = new[] { TipoProposta.CartaoDeCredito, TipoProposta.CartaoMaisSaqueParcelado, TipoProposta.CartaoSaqueRefin,
                TipoProposta.CartaoCompraDeDivida, TipoProposta.CartaoSaqueRefinExterno }
                .Select(t => new TabFinProduto { TipoProposta = t, CodigoProduto = pProduto, TipoFormalizacao = TipoFormalizacao.Fisica }).ToList();
            // Valid from yesterday to a year from today, so proposals registered today fall inside
            // the window; no rates are given.
            new BoTabFin().IncluirTabelaFinanciamento(0, pCodigo, pNome ?? "Tabela " + pCodigo, DateTime.Today.AddDays(-1), DateTime.Today.AddYears(1),
                "", "", new List<TabFinTaxas>(), lProdutos, "teste");
            // Reads the new table's key by its code, the largest ID if the code repeats.
            return Convert.ToInt32(fBanco.ConsultarValor("SELECT MAX(TFIDTAB) FROM TABFIN WHERE TFCODTAB = @c", "@c", pCodigo));
        }

        /// <summary>
        /// Every activity shares the same routes: rejection ends the workflow with REP, pending
        /// returns to activity 1 with PEN, flow return is allowed and approval is open until
        /// 23:59:59.
        /// </summary>
        private static AtividadeEsteira Atividade(int pNumero, string pDescricao, int pFase, TipoAcaoProcessoEsteira pAcao, int pApr, string pSitApr)
        {
            return new AtividadeEsteira { NumeroAtividade = pNumero, DescricaoAtividade = pDescricao, NumeroFase = pFase,
                ProcessoEsteira = ProcessoEsteira.BankSoftPropostaCadastro, AcaoProcessoEsteira = pAcao, AtividadeAPR = pApr, SituacaoAPR = pSitApr,
                AcaoRepProcessoEsteira = TipoAcaoProcessoEsteira.FinalizarEsteira, SituacaoREP = "REP",
                AcaoPenProcessoEsteira = TipoAcaoProcessoEsteira.SeguirEsteira, AtividadePEN = 1, SituacaoPEN = "PEN",
                PermiteRetornoFluxo = true, HoraMaximaAprovacao = "23:59:59" };
        }

        internal int CriarOrgao(int pEmpregador, out string pNome)
        {
            pNome = "Orgao P " + Unico();
            // Inserted directly; returns the new Orgao key, and the unique name goes out through
            // pNome.
            return Inserir("INSERT INTO ORGAO (ORCODEMPR, ORNOMEORG) VALUES (@e, @n)", "@e", pEmpregador, "@n", pNome);
        }

        internal int CriarCliente(string pCpf, string pNome, string pMatricula)
        {
            // Fixed birth date; CPF, name and registration number come from the caller.
            return IncluirCliente(pCpf, pNome, new DateTime(1980, 2, 3), pMatricula);
        }

        internal int CriarUsuario(out string pLogin, int? pCodigoPromotora = null)
        {
            pLogin = "usu" + Unico();
            // The cast lets a null pCodigoPromotora go as a null parameter value, leaving
            // USCODPROM empty; a value ties the user to that promoter.
            return Inserir("INSERT INTO USUARIO (USLOGIN, USNOMEUSU, USCODPROM) VALUES (@l, @n, @p)",
                "@l", pLogin, "@n", "Nome " + pLogin, "@p", (object)pCodigoPromotora);
        }

        internal int CriarMotivo(out string pDescricao)
        {
            pDescricao = "Motivo " + Unico();
            // The key is chosen here, not generated: 100000 plus the shared counter, e.g. 100042
            // for counter 42. That is why the row goes in through Executar rather than Inserir.
            int lCodigo = 100000 + Interlocked.Increment(ref fContador);
            fBanco.Executar("INSERT INTO MOTIVO_RECUSA (MRCODMOTI, MRDESCRICAO) VALUES (@c, @d)", "@c", lCodigo, "@d", pDescricao);
            return lCodigo;
        }

        /// <summary>
        /// Cadastra pelo BoProposta (valor solicitado 1000, 12 x 150); o produto e a esteira vêm
        /// da tabela da origem para o tipo de proposta.
        /// </summary>
        internal int Registrar(Origem pOrigem, int pCliente, int pUsuario = 0, TipoProposta pTipo = TipoProposta.CartaoDeCredito,
            string pOrigemProposta = "LOJA", int pNumeroLote = 0, string pNumeroCartao = null, bool pSeguro = false)
        {
            // Fixed values: proponent 0, purchase limit 2000, margin 300, data base today, first
            // due date a month ahead and last twelve months ahead. Hierarchy keys go as six-digit
            // strings.
            int lNumero = new BoProposta().IncluirPropostaCartaoConsignado(pCliente, 0, pTipo, TipoBeneficiarioProposta.Cliente,
                pOrigem.TabFin, pOrigem.Matriz.ToString("000000"), pOrigem.Promotora.ToString("000000"), pOrigem.Gerente.ToString("000000"),
                pOrigem.Operador.ToString("000000"), pOrigem.Loja.ToString("000000"), pOrigem.Empregador, pOrigem.Orgao, pOrigem.Sindicato,
                DateTime.Today, 1000, 10, 1010, 990, 0, 0, 0, 0, 0, 0, 0, 0, 2000, 1.5, 19.6, 1.6, 20.9, 1.4, 18.2, 1.9, 25.3,
                12, 150, pNumeroCartao, pNumeroLote, DateTime.Today.AddMonths(1), DateTime.Today.AddMonths(12),
                TipoSituacaoProposta.Cadastro, pOrigemProposta, pSeguro, 0, 0, 0, 300, pUsuario);
            return lNumero;
        }

        /// <summary>
        /// Nova etapa de esteira pelo BoProposta (atividade 1, usuário 0).
        /// </summary>
        internal void Etapa(int pNumero, TipoSituacaoProposta pSituacao, int pAtividade = 1)
        {
            // Reason 0 and user 0 with action Aprovar, under the same process as the workflow's
            // activities.
            new BoProposta().IncluirEsteiraProposta(pNumero, pSituacao, 0, 0, pAtividade, TipoAcaoEsteira.Aprovar, ProcessoEsteira.BankSoftPropostaCadastro);
        }
    }
}
