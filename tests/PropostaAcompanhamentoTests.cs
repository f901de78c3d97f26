/*
 * Exercises the proposal follow-up business objects end to end against the database: add-ons, SAA
 * and BPO endorsement status entries, and applicants. Each test first gets a bare proposal from
 * CriarProposta. It then writes through one business object and reads back through the same
 * object, so every assertion checks what was persisted rather than in-memory state. Status entries
 * are appended per proposal, so the sequence number and ordering are checked along with the
 * latest-entry and full-history reads. Applicants get a fresh CPF from NovoCpf each time.
 */
using System;
using System.Linq;
using System.Threading;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.Tests.Infra;
using Xunit;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using TipoOperadora = TELVOVIO.BPOPadrao.DML.Tipos.TipoOperadora;
using TipoTelefone = TELVOVIO.BPOPadrao.DML.Tipos.TipoTelefone;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// Acompanhamento da proposta: aditivos (BoAditivo), averbação SAA (BoSAA) e BPO (BoBPO), e
    /// proponentes (BoProponente), de ponta a ponta com os procedimentos de db/70_esteira.sql.
    /// Cada teste cria as suas propostas (pelo BoProposta, sem cliente nem origem).
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class PropostaAcompanhamentoTests
    {
        /// <summary>
        /// Shared database fixture from the xUnit collection, used here only to register proposals.
        /// </summary>
        private readonly BancoFixture fBanco;
        /// <summary>
        /// Static so the count survives xUnit creating a new instance for every test; only NovoCpf
        /// advances it.
        /// </summary>
        private static int fContador;

        public PropostaAcompanhamentoTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        #region => Jobs

        [Fact]
        public void IncluirECancelarAditivo_AdesaoECancelamentoComADataDeHoje()
        {
            BoAditivo lBo = new BoAditivo();
            int lProposta = CriarProposta();

            // Adhesion by user 31; the returned id must match what the lookup by proposal and type
            // finds.
            int lId = lBo.IncluirAditivo(lProposta, TipoPropostaAditivo.RedeMaisSaude, 31);
            Aditivo lAderido = lBo.ConsultarAditivo(lProposta, TipoPropostaAditivo.RedeMaisSaude);

            Assert.True(lId > 0);
            Assert.Equal(lId, lAderido.ID);
            Assert.Equal(lProposta, lAderido.NumeroProposta);
            Assert.Equal(TipoPropostaAditivo.RedeMaisSaude, lAderido.TipoAditivo);
            Assert.Equal(31, lAderido.CodigoUsuarioAdesao);
            Assert.Equal(DateTime.Today, lAderido.DataAdesao);
            // While the add-on is active, the cancellation fields read as user 0 and 1900-01-01,
            // which the test treats as not cancelled.
            Assert.Equal(0, lAderido.CodigoUsuarioCancelamento);
            Assert.Equal(new DateTime(1900, 1, 1), lAderido.DataCancelamento);

            // Cancelling updates the same row instead of adding one: the id stays lId and only the
            // cancellation user and date change.
            lBo.CancelarAditivo(lProposta, TipoPropostaAditivo.RedeMaisSaude, 32);
            Aditivo lCancelado = lBo.ConsultarAditivo(lProposta, TipoPropostaAditivo.RedeMaisSaude);

            Assert.Equal(lId, lCancelado.ID);
            Assert.Equal(32, lCancelado.CodigoUsuarioCancelamento);
            Assert.Equal(DateTime.Today, lCancelado.DataCancelamento);
        }

        [Fact]
        public void ConsultarAditivo_DeOutroTipoOuSemAdesaoDevolveAditivoVazio()
        {
            BoAditivo lBo = new BoAditivo();
            int lProposta = CriarProposta();
            lBo.IncluirAditivo(lProposta, TipoPropostaAditivo.RedeMaisSaude, 31);

            // Lookup is keyed by proposal and type, so another type on the same proposal, or the
            // same type on a fresh proposal, yields an Aditivo with ID 0 rather than null.
            Assert.Equal(0, lBo.ConsultarAditivo(lProposta, TipoPropostaAditivo.Nenhum).ID);
            Assert.Equal(0, lBo.ConsultarAditivo(CriarProposta(), TipoPropostaAditivo.RedeMaisSaude).ID);
        }

        [Fact]
        public void IncluirSituacaoPropostaSAA_GravaCadaEntradaComSequenciaPropriaDaProposta()
        {
            BoSAA lBo = new BoSAA();
            int lProposta = CriarProposta();
            // Taken two seconds early to leave slack between this clock and the timestamp stored
            // with the entry.
            DateTime lAntes = DateTime.Now.AddSeconds(-2);

            // Sequencial counts per proposal, so on a fresh proposal these two entries get 1 and
            // 2, and the current status is the second one.
            lBo.IncluirSituacaoPropostaSAA(lProposta, "saa1", SAASituacaoAverbacao.Aguardando_Liberacao_Margem, 150.25, "aguardando", "SAA-" + lProposta);
            lBo.IncluirSituacaoPropostaSAA(lProposta, "saa2", SAASituacaoAverbacao.Averbado, 300.5, "ok", "");

            PropostaSAA lAtual = lBo.ConsultarSituacaoPropostaSAA(lProposta);
            Assert.Equal(lProposta, lAtual.NumeroProposta);
            Assert.Equal(2, lAtual.Sequencial);
            Assert.Equal("saa2", lAtual.Login);
            Assert.Equal(SAASituacaoAverbacao.Averbado, lAtual.SituacaoAverbacao);
            Assert.Equal(300.5, lAtual.ValorAverbado);
            Assert.Equal("ok", lAtual.Mensagem);
            Assert.True(lAtual.DataHoraSolicitacao >= lAntes);
        }

        [Fact]
        public void ConsultasSAA_IdDaUltimaEntradaComIdEHistoricoEmOrdem()
        {
            BoSAA lBo = new BoSAA();
            int lProposta = CriarProposta();
            lBo.IncluirSituacaoPropostaSAA(lProposta, "saa1", SAASituacaoAverbacao.Aguardando_Liberacao_Margem, 10, "m1", "ID-A");
            lBo.IncluirSituacaoPropostaSAA(lProposta, "saa1", SAASituacaoAverbacao.Nao_Averbado, 0, "m2", "ID-B");
            // This third entry has an empty SAA id.
            lBo.IncluirSituacaoPropostaSAA(lProposta, "saa1", SAASituacaoAverbacao.Averbado, 20, "m3", "");

            // Reads the newest entry that has an SAA id: entry 3 has none, so entry 2 with ID-B
            // comes back, while the history keeps all three in sequence order.
            PropostaSAA lComId = lBo.ConsultarIDPropostaSAA(lProposta);
            PropostasSAA lHistorico = lBo.ConsultarHistoricoPropostaSAA(lProposta);

            Assert.Equal("ID-B", lComId.IDSAA);
            Assert.Equal(2, lComId.Sequencial);
            Assert.Equal(new[] { 1, 2, 3 }, lHistorico.Select(s => s.Sequencial));
            Assert.Equal(new[] { "m1", "m2", "m3" }, lHistorico.Select(s => s.Mensagem));
            Assert.Equal(SAASituacaoAverbacao.Nao_Averbado, lHistorico[1].SituacaoAverbacao);
        }

        [Fact]
        public void SituacaoEHistoricoBPO_UltimaEntradaETodasEmOrdem()
        {
            BoBPO lBo = new BoBPO();
            int lProposta = CriarProposta();
            // As with SAA, entries are numbered per proposal and the history lists them ascending,
            // so index 0 is the refused first entry.
            lBo.IncluirSituacaoPropostaBPO(lProposta, "bpo1", BPOSituacaoAverbacao.Nao_Averbado, 0, "recusado", "EMP-1", "");
            lBo.IncluirSituacaoPropostaBPO(lProposta, "bpo2", BPOSituacaoAverbacao.Averbado, 480.75, "averbado", "EMP-2", "ADE-9");

            PropostaBPO lAtual = lBo.ConsultarSituacaoPropostaBPO(lProposta);
            PropostasBPO lHistorico = lBo.ConsultarHistoricoPropostaBPO(lProposta);

            Assert.Equal(lProposta, lAtual.NumeroProposta);
            Assert.Equal(2, lAtual.Sequencial);
            Assert.Equal("bpo2", lAtual.Login);
            Assert.Equal(BPOSituacaoAverbacao.Averbado, lAtual.SituacaoAverbacao);
            Assert.Equal(480.75, lAtual.ValorAverbado);
            Assert.Equal("averbado", lAtual.Mensagem);
            Assert.Equal("EMP-2", lAtual.CodigoEmprestimo);
            Assert.Equal("ADE-9", lAtual.ADE);
            Assert.Equal(new[] { 1, 2 }, lHistorico.Select(b => b.Sequencial));
            Assert.Equal(BPOSituacaoAverbacao.Nao_Averbado, lHistorico[0].SituacaoAverbacao);
            Assert.Equal("EMP-1", lHistorico[0].CodigoEmprestimo);
        }

        [Fact]
        public void IncluirProponente_GravaComTelefonesEConsultarDevolveTudo()
        {
            BoProponente lBo = new BoProponente();
            string lCpf = NovoCpf();
            // Two phones in a set order; the read-back must keep that order and the operator.
            Telefones lFones = new Telefones();
            lFones.Add(new Telefone { TipoTelefone = TipoTelefone.Celular, DDD = "11", NumeroTelefone = "987654321", Operadora = TipoOperadora.Vivo });
            lFones.Add(new Telefone { TipoTelefone = TipoTelefone.Residencial, DDD = "21", NumeroTelefone = "33334444", Operadora = TipoOperadora.NaoDefinido });

            // Returns the new applicant code; 55 is the client code expected back unchanged.
            int lCodigo = lBo.IncluirProponente(55, "Maria da Silva", lCpf, new DateTime(1980, 5, 17), "BEN123", "maria@exemplo.com", lFones, "cadastrador");

            Assert.True(lCodigo > 0);
            Cliente lProp = lBo.ConsultarProponente_Codigo(lCodigo);
            Assert.Equal(lCodigo, lProp.CodigoProponente);
            Assert.Equal(55, lProp.CodigoCliente);
            // Names are read back upper-cased.
            Assert.Equal("MARIA DA SILVA", lProp.DadosCliente.NomeCliente);
            Assert.Equal(lCpf, lProp.DadosCliente.CPF);
            Assert.Equal(new DateTime(1980, 5, 17), lProp.DadosCliente.DataNascimento);
            Assert.Equal("BEN123", lProp.DadosCliente.DadosEmpresa.NumeroBeneficio);
            Assert.Equal("maria@exemplo.com", lProp.DadosCliente.Email);
            Assert.Equal("cadastrador", lProp.DadosCliente.DadosCadastro.UsuarioInclusao);
            // Only the date part is compared because the registration timestamp also carries a
            // time.
            Assert.Equal(DateTime.Today, lProp.DadosCliente.DadosCadastro.DataDeCadastro.Date);
            Assert.Equal(new[] { TipoTelefone.Celular, TipoTelefone.Residencial }, lProp.DadosCliente.Telefones.Select(t => t.TipoTelefone));
            Assert.Equal(new[] { "11987654321", "2133334444" }, lProp.DadosCliente.Telefones.Select(t => t.DDD + t.NumeroTelefone));
            Assert.Equal(TipoOperadora.Vivo, lProp.DadosCliente.Telefones[0].Operadora);
        }

        #endregion

        #region => Regras

        [Fact]
        public void ConsultasSemEntradas_SAAVazioBPONuloHistoricosVaziosProponenteNulo()
        {
            int lProposta = CriarProposta();

            // Reads on a proposal with no entries: SAA lookups give an empty object with
            // NumeroProposta 0, the BPO current status is null, both histories are empty, and an
            // unknown applicant code gives null.
            Assert.Equal(0, new BoSAA().ConsultarSituacaoPropostaSAA(lProposta).NumeroProposta);
            Assert.Equal(0, new BoSAA().ConsultarIDPropostaSAA(lProposta).NumeroProposta);
            Assert.Empty(new BoSAA().ConsultarHistoricoPropostaSAA(lProposta));
            Assert.Null(new BoBPO().ConsultarSituacaoPropostaBPO(lProposta));
            Assert.Empty(new BoBPO().ConsultarHistoricoPropostaBPO(lProposta));
            Assert.Null(new BoProponente().ConsultarProponente_Codigo(-1));
        }

        [Fact]
        public void IncluirProponente_SemTelefonesGravaSoOProponente()
        {
            BoProponente lBo = new BoProponente();

            // Client code 0, empty benefit and email, and an empty Telefones collection: only the
            // applicant is stored, and the phones read back as an empty, non-null list.
            int lCodigo = lBo.IncluirProponente(0, "José", NovoCpf(), new DateTime(1990, 1, 2), "", "", new Telefones(), "u");

            Assert.Empty(lBo.ConsultarProponente_Codigo(lCodigo).DadosCliente.Telefones);
        }

        #endregion

        #region => Apoio

        /// <summary>
        /// Registers a proposal with an empty Origem and 0 as the second argument, so each test
        /// works on its own proposal number.
        /// </summary>
        private int CriarProposta()
        {
            return new PropostaApoio(fBanco).Registrar(new PropostaApoio.Origem(), 0);
        }

        private static string NovoCpf()
        {
            // Builds an 11-digit string: the counter modulo 100 as two digits, then nine digits
            // from a new Guid's bytes, each byte reduced modulo 10. For example, counter 7 gives
            // "07" followed by nine such digits. Interlocked keeps the increment atomic.
            return (Interlocked.Increment(ref fContador) % 100).ToString("00")
                + String.Concat(Guid.NewGuid().ToByteArray().Select(b => (char)('0' + b % 10))).Substring(0, 9);
        }

        #endregion
    }
}
