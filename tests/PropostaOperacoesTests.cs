/*
 * Runs the BoProposta calls for debt purchase transfers, refinanced contracts, the payment
 * beneficiary and its split, release logs, back-office integration, installments and cards against
 * the shared test database. Each test creates its proposals through PropostaTeste.Criar, which
 * registers or reuses a client, adds an employer and an agency, registers the proposal and then
 * sets its contract number. Writes go through BoProposta, and checks come back through its queries
 * or through raw SQL via BancoFixture. PropostaTeste.NovoNumero supplies per call suffixes for
 * CPF, NSU and keys, keeping each test on its own rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.Tests.Infra;
using Xunit;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using TipoBeneficiarioProposta = TELVOVIO.BPOPadrao.DML.Tipos.TipoBeneficiarioProposta;
using static TELVOVIO.BPOPadrao.DML.Tipos;
using TipoConta = TELVOVIO.BPOPadrao.DML.Tipos.TipoConta;
using TipoPessoa = TELVOVIO.BPOPadrao.DML.Tipos.TipoPessoa;
using TipoHistoricoLiberacao = TELVOVIO.BPOBack.DML.TiposBack.TipoHistoricoLiberacao;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// Propostas (BoProposta): transferências da compra de dívida, contratos refinanciados,
    /// beneficiário do pagamento e TED, divisão do pagamento, log de liberação, integração com o
    /// back-office, parcelas e cartões (procedimentos de db/65_proposta_operacoes.sql). Cada teste cria a
    /// sua proposta (com cliente, empregador e órgão), com CPF único.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class PropostaOperacoesTests
    {
        /// <summary>
        /// xUnit injects this shared database fixture into every test of the collection; the raw
        /// SQL checks and PropostaTeste.Criar use it.
        /// </summary>
        private readonly BancoFixture fBanco;

        public PropostaOperacoesTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        #region => Jobs

        [Fact]
        public void DadosTransf_IncluirNumeraAsLiberacoesEAConsultaTrazOHistoricoFinanceiro()
        {
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoCompraDeDivida);
            // Worked example: NovoNumero "04212345678" gives Substring(2) "212345678", which
            // becomes 212345679. Dropping the first two digits leaves nine, so the value stays
            // below int.MaxValue. The +1 keeps it off 0, the history code the second transfer
            // passes when it has none.
            int lHistorico = Convert.ToInt32(PropostaTeste.NovoNumero().Substring(2)) + 1;
            // The history row has to exist before a transfer refers to it. Its description and
            // type 'B' come back as DescricaoHistoricoLiberacao and TipoHistoricoLiberacao.Boleto.
            fBanco.Executar("INSERT INTO HISTORICO_FINANCEIRO (HFCODHIST, HFDESCRICAO, HFTPHISTLIB) VALUES (@c, 'Quitação por boleto', 'B')", "@c", lHistorico);
            BoProposta lBo = new BoProposta();

            // The first transfer is a boleto: it has a digitable line, due date, boleto value,
            // discount code and history, and its TED bank fields are null.
            lBo.IncluirPropostaDadosTransf(lProp.Numero, "341", "CTR-1", 250.75, "34191.79001 01043", new DateTime(2027, 3, 10),
                4800.10, "D1", 48, lHistorico, null, null, null, null);
            // The second transfer is a TED: it has no digitable line, its value and history are 0,
            // and bank, agency, account and check digit are filled in.
            lBo.IncluirPropostaDadosTransf(lProp.Numero, "237", "CTR-2", 120.5, null, new DateTime(2027, 4, 5),
                0, null, 24, 0, "001", "1234", "55667", "8");

            PropostasTransfer lTransf = lBo.ConsultarPropostaDadosTransf(lProp.Numero);
            Assert.Equal(2, lTransf.Count);
            // The include assigns the release numbers, 1 and then 2 in call order; the caller
            // never passes them.
            Assert.Equal(new[] { 1, 2 }, lTransf.Select(t => t.NumeroLiberacao).ToArray());
            PropostaTransfer lBoleto = lTransf[0];
            Assert.Equal(lProp.Numero, lBoleto.NumeroProposta);
            Assert.Equal("341", lBoleto.CodigoBanco);
            Assert.Equal("CTR-1", lBoleto.NumeroContrato);
            Assert.Equal(250.75, lBoleto.ValorPMT);
            Assert.Equal("34191.79001 01043", lBoleto.LinhaDigitavel);
            Assert.Equal(new DateTime(2027, 3, 10), lBoleto.DataVencimentoBoleto);
            Assert.Equal(4800.10, lBoleto.ValorBoleto);
            Assert.Equal("D1", lBoleto.CodigoDesconto);
            Assert.Equal(48, lBoleto.Prazo);
            Assert.Equal(lHistorico, lBoleto.CodigoHistoricoLiberacao);
            Assert.Equal(TipoHistoricoLiberacao.Boleto, lBoleto.TipoHistoricoLiberacao);
            Assert.Equal("Quitação por boleto", lBoleto.DescricaoHistoricoLiberacao);
            PropostaTransfer lTed = lTransf[1];
            Assert.Equal("001", lTed.TransfBanco);
            Assert.Equal("1234", lTed.TransfAgencia);
            Assert.Equal("55667", lTed.TransfConta);
            Assert.Equal("8", lTed.TransfDVConta);
            // History 0 matches no HISTORICO_FINANCEIRO row, so the type falls back to NaoDefinido
            // and the description to null.
            Assert.Equal(TipoHistoricoLiberacao.NaoDefinido, lTed.TipoHistoricoLiberacao);
            Assert.Null(lTed.DescricaoHistoricoLiberacao);

            // A proposta de compra de dívida traz as transferências também na consulta completa.
            Proposta lProposta = lBo.ConsultarProposta(lProp.Numero);
            Assert.Equal(new[] { "CTR-1", "CTR-2" }, lProposta.DadosTransfer.Select(t => t.NumeroContrato).ToArray());
        }

        [Fact]
        public void DadosTransf_AlterarMudaSoALiberacaoIndicadaEExcluirApagaTodas()
        {
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoCompraDeDivida);
            BoProposta lBo = new BoProposta();
            // Both transfers use history 0, so no history row is needed.
            lBo.IncluirPropostaDadosTransf(lProp.Numero, "341", "CTR-1", 100, "LD1", new DateTime(2027, 1, 1), 1000, "D1", 12, 0, null, null, null, null);
            lBo.IncluirPropostaDadosTransf(lProp.Numero, "237", "CTR-2", 200, "LD2", new DateTime(2027, 2, 1), 2000, "D2", 24, 0, null, null, null, null);

            // The second argument picks the release number, so only number 2 changes; its TED bank
            // fields are replaced as well.
            lBo.AlterarPropostaDadosTransf(lProp.Numero, 2, "104", "CTR-2B", 210.4, "LD2B", new DateTime(2027, 2, 15), 2100.9, "D3", 36, 0,
                "033", "0001", "998877", "X");

            PropostasTransfer lTransf = lBo.ConsultarPropostaDadosTransf(lProp.Numero);
            // Release 1 keeps its original values.
            Assert.Equal("CTR-1", lTransf[0].NumeroContrato);
            Assert.Equal(100, lTransf[0].ValorPMT);
            PropostaTransfer lAlterada = lTransf[1];
            Assert.Equal(2, lAlterada.NumeroLiberacao);
            Assert.Equal("104", lAlterada.CodigoBanco);
            Assert.Equal("CTR-2B", lAlterada.NumeroContrato);
            Assert.Equal(210.4, lAlterada.ValorPMT);
            Assert.Equal("LD2B", lAlterada.LinhaDigitavel);
            Assert.Equal(new DateTime(2027, 2, 15), lAlterada.DataVencimentoBoleto);
            Assert.Equal(2100.9, lAlterada.ValorBoleto);
            Assert.Equal("D3", lAlterada.CodigoDesconto);
            Assert.Equal(36, lAlterada.Prazo);
            Assert.Equal("998877", lAlterada.TransfConta);
            Assert.Equal("X", lAlterada.TransfDVConta);

            // Deletes every transfer of the proposal in one call; no release number is taken.
            lBo.ExcluirPropostaDadosTransf(lProp.Numero);

            // With no rows left, the query returns null, not an empty list.
            Assert.Null(lBo.ConsultarPropostaDadosTransf(lProp.Numero));
        }

        [Fact]
        public void DadosRefin_GravaOsContratosComAsParcelasEAPropostaOsTraz()
        {
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoSaqueRefin);
            BoProposta lBo = new BoProposta();
            // Parcels of contract A, each tagged with its contract number; parcel 2 carries a
            // confirmed value of 0.
            PropostaRefinParcelas lParcelasA = new PropostaRefinParcelas
            {
                new PropostaRefinParcela { NumeroContrato = "REF-A", NumeroParcela = 1, ValorParcela = 150.25, SaldoParcela = 140.1, DataDeVencimento = new DateTime(2027, 1, 10), ValorConfirmado = 150.25 },
                new PropostaRefinParcela { NumeroContrato = "REF-A", NumeroParcela = 2, ValorParcela = 150.25, SaldoParcela = 145.5, DataDeVencimento = new DateTime(2027, 2, 10), ValorConfirmado = 0 }
            };
            PropostaRefinParcelas lParcelasB = new PropostaRefinParcelas
            {
                new PropostaRefinParcela { NumeroContrato = "REF-B", NumeroParcela = 7, ValorParcela = 80, SaldoParcela = 75, DataDeVencimento = new DateTime(2027, 3, 1), ValorConfirmado = 80 }
            };

            // After the contract come balance, parcel value and parcel count, then the open,
            // overdue and upcoming counts (20 = 2 + 18 here). Each contract's parcels are stored
            // with it.
            lBo.IncluirPropostaDadosRefin(lProp.Numero, "CLI9", lProp.Cpf, "MAT-1", "REF-A", 3200.5, 150.25, 36, 20, 2, 18, lParcelasA);
            lBo.IncluirPropostaDadosRefin(lProp.Numero, "CLI9", lProp.Cpf, "MAT-1", "REF-B", 900, 80, 12, 5, 0, 5, lParcelasB);

            // The refinanced contracts come back inside the full proposal query, in the order they
            // were included, each with its own parcels.
            PropostasRefin lRefin = lBo.ConsultarProposta(lProp.Numero).DadosRefin;
            Assert.Equal(new[] { "REF-A", "REF-B" }, lRefin.Select(r => r.NumeroContrato).ToArray());
            PropostaRefin lA = lRefin[0];
            Assert.Equal("CLI9", lA.CodigoCliente);
            Assert.Equal(lProp.Cpf, lA.CPF);
            Assert.Equal("MAT-1", lA.Matricula);
            Assert.Equal(3200.5, lA.Saldo);
            Assert.Equal(150.25, lA.ValorParcela);
            Assert.Equal(36, lA.QuantidadeDeParcelas);
            Assert.Equal(20, lA.QuantidadeParcAbertas);
            Assert.Equal(2, lA.QuantidadeParcVencidas);
            Assert.Equal(18, lA.QuantidadeParcAVencer);
            Assert.Equal(new[] { 1, 2 }, lA.ParcelasRefin.Select(p => p.NumeroParcela).ToArray());
            Assert.Equal(145.5, lA.ParcelasRefin[1].SaldoParcela);
            Assert.Equal(new DateTime(2027, 2, 10), lA.ParcelasRefin[1].DataDeVencimento);
            Assert.Equal(150.25, lA.ParcelasRefin[0].ValorConfirmado);
            // Contract B's single parcel keeps its own number 7; parcels are not renumbered per
            // contract.
            PropostaRefinParcela lB7 = Assert.Single(lRefin[1].ParcelasRefin);
            Assert.Equal("REF-B", lB7.NumeroContrato);
            Assert.Equal(7, lB7.NumeroParcela);
            Assert.Equal(80, lB7.ValorParcela);
        }

        [Fact]
        public void Beneficiario_AlterarGravaAContaDoPagamento()
        {
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoMaisSaqueParcelado);
            BoProposta lBo = new BoProposta();

            // A third party beneficiary with a savings account; the document field takes a company
            // number here.
            lBo.AlterarBeneficiarioProposta(lProp.Numero, TipoBeneficiarioProposta.Terceiro, "Loja Quitação", "12345678000199",
                TipoConta.ContaPoupanca, "104", "0870", "123456", "7");

            PropostaBeneficiario lBnf = lBo.ConsultarBeneficiarioProposta(lProp.Numero);
            Assert.Equal(TipoBeneficiarioProposta.Terceiro, lBnf.TipoBeneficiario);
            Assert.Equal("Loja Quitação", lBnf.NomeBeneficiario);
            Assert.Equal("12345678000199", lBnf.CGCBeneficiario);
            Assert.Equal(TipoConta.ContaPoupanca, lBnf.TipoConta);
            Assert.Equal("104", lBnf.NumeroBanco);
            Assert.Equal("0870", lBnf.NumeroAgencia);
            Assert.Equal("123456", lBnf.NumeroConta);
            Assert.Equal("7", lBnf.NumeroDVConta);
            // A freshly written beneficiary has no TED returns counted yet.
            Assert.Equal(0, lBnf.QuantidadeRetornosTED);

            // Uma segunda alteração substitui a conta (a linha é uma só por proposta).
            lBo.AlterarBeneficiarioProposta(lProp.Numero, TipoBeneficiarioProposta.Cliente, "Cliente", "11122233344",
                TipoConta.ContaCorrente, "001", "1111", "222", "3");
            PropostaBeneficiario lNovo = lBo.ConsultarBeneficiarioProposta(lProp.Numero);
            Assert.Equal(TipoBeneficiarioProposta.Cliente, lNovo.TipoBeneficiario);
            Assert.Equal(TipoConta.ContaCorrente, lNovo.TipoConta);
            Assert.Equal("222", lNovo.NumeroConta);
        }

        [Fact]
        public void Beneficiario_TedNsuIdExternoEDataDeLiberacaoVoltamPelaPropostaEPeloNsu()
        {
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoMaisSaqueParcelado);
            BoProposta lBo = new BoProposta();
            // The beneficiary row must exist first; the NSU, external id and release date calls
            // below update that row.
            lBo.AlterarBeneficiarioProposta(lProp.Numero, TipoBeneficiarioProposta.Cliente, "Cliente", lProp.Cpf,
                TipoConta.ContaCorrente, "341", "0001", "44556", "1");
            string lNsu = "NSU" + PropostaTeste.NovoNumero();

            // Stores the NSU, the transaction number and the TED value 1999.9; the value is
            // checked directly in PBVLRTED at the end.
            lBo.AlterarBeneficiarioNSU(lProp.Numero, lNsu, "TX-77", 1999.9);
            lBo.AlterarBeneficiarioIdExt(lProp.Numero, "EXT-" + lNsu);
            // The release date is applied only when NSU and transaction match the stored ones; the
            // other NSU test shows a mismatch changes nothing. Here both match, so the date is set
            // and the TED return count goes to 1.
            lBo.AlterarBeneficiarioDataLiberacao(lProp.Numero, lNsu, "TX-77", new DateTime(2026, 11, 20, 14, 30, 0), true);

            // The lookup by NSU returns the whole beneficiary row, bank account included.
            PropostaBeneficiario lPorNsu = lBo.ConsultarBeneficiarioPropostaNSU(lNsu);
            Assert.Equal(lProp.Numero, lPorNsu.NumeroProposta);
            Assert.Equal(lNsu, lPorNsu.NSU);
            Assert.Equal("TX-77", lPorNsu.NroTransaction);
            Assert.Equal("EXT-" + lNsu, lPorNsu.IDExterno);
            Assert.Equal(new DateTime(2026, 11, 20, 14, 30, 0), lPorNsu.DataLiberacao);
            Assert.Equal("44556", lPorNsu.NumeroConta);
            PropostaBeneficiario lPorProposta = lBo.ConsultarBeneficiarioProposta(lProp.Numero);
            Assert.Equal(lNsu, lPorProposta.NSU);
            Assert.Equal(1, lPorProposta.QuantidadeRetornosTED);
            Assert.Equal(1999.9, Convert.ToDouble(fBanco.ConsultarValor("SELECT PBVLRTED FROM PROPOSTA_BENEFICIARIO WHERE PBNRPROP = @p", "@p", lProp.Numero)));
        }

        [Fact]
        public void Split_IncluiVariosBeneficiariosEAConsultaOsDevolveNaOrdem()
        {
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoMaisSaqueParcelado);
            BoProposta lBo = new BoProposta();

            // The split stores several beneficiaries for one proposal, unlike
            // AlterarBeneficiarioProposta, whose second call replaces the row. The two values here
            // add up to 1000 (700.35 + 299.65).
            lBo.IncluirPropostaSplit(lProp.Numero, TipoBeneficiarioProposta.Terceiro, "Banco Credor", "00111222000133",
                TipoConta.ContaCorrente, "237", "3344", "909090", "2", 700.35, 1.5);
            lBo.IncluirPropostaSplit(lProp.Numero, TipoBeneficiarioProposta.Cliente, "Cliente", lProp.Cpf,
                TipoConta.ContaPagamento, "260", "0001", "121212", "0", 299.65, 0);

            List<PropostaBeneficiario> lSplit = lBo.ConsultarPropostaSplit(lProp.Numero);
            Assert.Equal(2, lSplit.Count);
            PropostaBeneficiario lPrimeiro = lSplit[0];
            Assert.Equal(lProp.Numero, lPrimeiro.NumeroProposta);
            Assert.Equal(TipoBeneficiarioProposta.Terceiro, lPrimeiro.TipoBeneficiario);
            Assert.Equal("Banco Credor", lPrimeiro.NomeBeneficiario);
            Assert.Equal("00111222000133", lPrimeiro.CGCBeneficiario);
            Assert.Equal(TipoConta.ContaCorrente, lPrimeiro.TipoConta);
            Assert.Equal("237", lPrimeiro.NumeroBanco);
            Assert.Equal("3344", lPrimeiro.NumeroAgencia);
            // No agency check digit is passed, so it is expected back as an empty string, not
            // null.
            Assert.Equal("", lPrimeiro.NumeroDVAgencia);
            Assert.Equal("909090", lPrimeiro.NumeroConta);
            Assert.Equal("2", lPrimeiro.NumeroDVConta);
            Assert.Equal(700.35, lPrimeiro.Valor);
            // The second entry follows in insertion order.
            Assert.Equal(TipoBeneficiarioProposta.Cliente, lSplit[1].TipoBeneficiario);
            Assert.Equal(TipoConta.ContaPagamento, lSplit[1].TipoConta);
            Assert.Equal(299.65, lSplit[1].Valor);
        }

        [Fact]
        public void Liberacao_IncluirRegistraPorServicoEAtualizarGravaOResultadoDoServico()
        {
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoCompraDeDivida);
            BoProposta lBo = new BoProposta();

            // The first argument is the service id (PLIDSERV); two services are logged for the
            // same proposal with different statuses.
            lBo.IncluirPropostaLiberacao(1, lProp.Numero, 1, "operador1", 1500.5, StatusProcessamento.Pendente);
            lBo.IncluirPropostaLiberacao(2, lProp.Numero, 1, "operador1", 300, StatusProcessamento.Iniciado);
            // The update is keyed by service id and proposal, so only service 1 receives the
            // payment date, the paid value and the return code and message.
            lBo.PropostaLiberacaoAtualizar(1, lProp.Numero, StatusProcessamento.Finalizado, new DateTime(2026, 12, 1, 10, 0, 0),
                1500.5, "00", "Pago");

            DataTable lLinhas = fBanco.Consultar(
                "SELECT PLIDSERV, PLNRLIB, PLDTLIB, PLLOGIN, PLVALOR, PLSTATUS, PLDTPAG, PLVLRPAGO, PLCODRET, PLMSGRET " +
                "FROM PROPOSTA_LIBERACAO WHERE PLNRPROP = @p ORDER BY PLIDSERV", "@p", lProp.Numero);
            Assert.Equal(2, lLinhas.Rows.Count);
            DataRow lServ1 = lLinhas.Rows[0];
            Assert.Equal(1, Convert.ToInt32(lServ1["PLNRLIB"]));
            // The test passes no release date, so PLDTLIB is expected to be today's date, filled
            // in by the include.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(lServ1["PLDTLIB"]));
            Assert.Equal("operador1", lServ1["PLLOGIN"]);
            Assert.Equal(1500.5m, Convert.ToDecimal(lServ1["PLVALOR"]));
            // Statuses are stored as one letter codes: Finalizado as "F" and Iniciado as "I".
            Assert.Equal("F", lServ1["PLSTATUS"]);
            Assert.Equal(new DateTime(2026, 12, 1, 10, 0, 0), Convert.ToDateTime(lServ1["PLDTPAG"]));
            Assert.Equal(1500.5m, Convert.ToDecimal(lServ1["PLVLRPAGO"]));
            Assert.Equal("00", lServ1["PLCODRET"]);
            Assert.Equal("Pago", lServ1["PLMSGRET"]);
            DataRow lServ2 = lLinhas.Rows[1];
            Assert.Equal("I", lServ2["PLSTATUS"]);
            // Service 2 was never updated, so its payment date stays NULL.
            Assert.Equal(DBNull.Value, lServ2["PLDTPAG"]);
        }

        [Fact]
        public void BackOffice_IntegrarEmprestimoSeguroEPrestamistaRegistraCadaEntregaEAPropostaFicaIntegrada()
        {
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoMaisSaqueParcelado);
            // The proposal is put in the Aprovado stage with activity 4 before integration, and it
            // starts as not integrated.
            new PropostaApoio(fBanco).Etapa(lProp.Numero, TipoSituacaoProposta.Aprovado, 4);
            BoProposta lBo = new BoProposta();
            Assert.False(lBo.ConsultaPropostaIntegrada(lProp.Numero));

            // Three deliveries, one per call, each with its own user code.
            lBo.IntegrarPropostaNoBackOffice(lProp.Numero, 31);
            lBo.IntegrarPropostaSeguroNoBackOffice(lProp.Numero, 32);
            lBo.IntegrarPropostaSeguroPrestamistaBackOffice(lProp.Numero, 33);

            // After the deliveries, the proposal counts as integrated.
            Assert.True(lBo.ConsultaPropostaIntegrada(lProp.Numero));
            PropostaSituacao lUltima = lBo.ConsultarSituacaoProposta(lProp.Numero, true).Last();
            // The last situation keeps activity 4 and carries user 31, from the loan delivery, not
            // the users of the later insurance calls.
            Assert.Equal(4, lUltima.NumeroAtividade);
            Assert.Equal(31, lUltima.CodigoUsuario);
            // The OPERACAO row carries the contract number that AtualizarPropostaNROper set in
            // PropostaTeste.Criar.
            Assert.Equal(lProp.NumeroContrato, Convert.ToString(fBanco.ConsultarValor("SELECT OPNROPER FROM OPERACAO WHERE OPNRPROP = @p", "@p", lProp.Numero)));
            DataTable lEntregas = fBanco.Consultar("SELECT PITIPO, PICODUSU FROM PROPOSTA_INTEGRACAO WHERE PINRPROP = @p ORDER BY PINRSEQ", "@p", lProp.Numero);
            // Each call adds one PROPOSTA_INTEGRACAO row; ordered by PINRSEQ they follow call
            // order and are typed EMP, SEG and PRE.
            Assert.Equal(new[] { "EMP", "SEG", "PRE" }, lEntregas.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["PITIPO"])).ToArray());
            Assert.Equal(new[] { 31, 32, 33 }, lEntregas.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["PICODUSU"])).ToArray());
        }

        [Fact]
        public void Parcelas_IncluirExcluirEConsultarEmOrdemComValorDaParcelaSomado()
        {
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoSaqueParcelado);
            BoProposta lBo = new BoProposta();
            // A fixed date, so every date argument has a known value.
            DateTime lHoje = new DateTime(2026, 12, 13);

            // Installments go in out of order (2, 1, 3), which shows the query sorts them by
            // number.
            lBo.IncluirPropostaParcelas(lProp.Numero, 2, 90.004, 10.111, 0.5, lHoje, new DateTime(2027, 2, 10), lHoje, lHoje, "T2");
            lBo.IncluirPropostaParcelas(lProp.Numero, 1, 95.5, 5.25, 0.5, lHoje, new DateTime(2027, 1, 10), lHoje, lHoje, "T1");
            lBo.IncluirPropostaParcelas(lProp.Numero, 3, 85, 15, 0.5, lHoje, new DateTime(2027, 3, 10), lHoje, lHoje, "T3");

            // Deletes one installment by its number; the others stay.
            lBo.ExcluirPropostaParcelas(lProp.Numero, 3);

            PropostaParcelas lParcelas = lBo.ConsultarParcelas(lProp.Numero);
            Assert.Equal(new[] { 1, 2 }, lParcelas.Select(p => p.NumeroParcela).ToArray());
            Assert.Equal(new DateTime(2027, 1, 10), lParcelas[0].DataVencimento);
            Assert.Equal(95.5, lParcelas[0].ValorPrincipal);
            Assert.Equal(5.25, lParcelas[0].ValorJuros);
            // ValorParcela is principal plus interest: 95.5 + 5.25 = 100.75. The 0.5 argument is
            // not added in.
            Assert.Equal(100.75, lParcelas[0].ValorParcela);
            // Values are rounded to two places: 90.004 becomes 90.0 and 10.111 becomes 10.11.
            Assert.Equal(90.0, lParcelas[1].ValorPrincipal);
            Assert.Equal(10.11, lParcelas[1].ValorJuros);
            // 100.12 is 90.004 + 10.111 = 100.115 rounded, not the sum of the rounded parts, 90.00
            // + 10.11 = 100.11.
            Assert.Equal(100.12, lParcelas[1].ValorParcela);
        }

        [Fact]
        public void Cartao_IncluirCopiaAPropostaEAListaPorCpfTrazOsCartoesDoCliente()
        {
            PropostaTeste lProp1 = PropostaTeste.Criar(fBanco, TipoProposta.CartaoDeCredito);
            // The second proposal reuses the first one's client, so both cards share a CPF.
            PropostaTeste lProp2 = PropostaTeste.Criar(fBanco, TipoProposta.CartaoDeCredito, lProp1);
            BoProposta lBo = new BoProposta();
            // Limits are set only on the second proposal; the withdrawal limit 900.25 and the
            // purchase limit 1500.5 are the values checked below.
            lBo.AtualizarLimitesProposta(lProp2.Numero, 1000, 150, 0, 0, 0, 0, 0, 900.25, 1500.5, 0);

            // The cards are included after the limits are set, and the second proposal's card
            // carries them.
            lBo.IncluirCartaoProposta(lProp1.Numero);
            lBo.IncluirCartaoProposta(lProp2.Numero);

            PropostasCartao lCartoes = lBo.ConsultarPropostaCartao(lProp1.Cpf);
            // The CPF lookup returns both cards, the second proposal's first.
            Assert.Equal(new[] { lProp2.Numero, lProp1.Numero }, lCartoes.Select(c => c.NumeroProposta).ToArray());
            PropostaCartao lCartao = lCartoes[0];
            Assert.Equal(lProp1.Cpf, lCartao.CPFCliente);
            Assert.Equal(lProp1.NomeCliente, lCartao.NomeCliente);
            // The registration number and the card name come from the IncluirCliente call in
            // PropostaTeste.Criar.
            Assert.Equal("MAT" + lProp1.Cpf, lCartao.Matricula);
            Assert.Equal("CARTAO " + lProp1.Cpf, lCartao.NomeClienteCartao);
            // A margem é a do cadastro (PropostaApoio.Registrar).
            Assert.Equal(300, lCartao.ValorRMC);
            // 2400.75 equals 900.25 + 1500.5, the two limits set above.
            Assert.Equal(2400.75, lCartao.ValorLigalvaTiatal);
            Assert.Equal(900.25, lCartao.ValorLimiteSaque);
            Assert.Equal(1500.5, lCartao.ValorLimiteCompra);
            // Employer and agency are those of the second proposal, whose card comes first.
            Assert.Equal(lProp2.CodigoEmpregador, lCartao.CodigoEmpregador);
            Assert.Equal(lProp2.NomeEmpregador, lCartao.NomeEmpregador);
            Assert.Equal(lProp2.CodigoOrgao, lCartao.CodigoOrgao);
            Assert.Equal(lProp2.NomeOrgao, lCartao.NomeOrgao);
        }

        [Fact]
        public void Cartao_AtualizarNumeroDoCartaoAchaAPropostaPeloNumero()
        {
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoDeCredito);
            // "5555" plus an 11 digit NovoNumero gives a 15 character card number of this test's
            // own.
            string lNumeroCartao = "5555" + PropostaTeste.NovoNumero();

            new BoProposta().AtualizarPropostaNumeroCartao(lProp.Numero, lNumeroCartao);

            // A new BoProposta instance does the lookup, and the card number alone finds the
            // proposal.
            Proposta lProposta = new BoProposta().ConsultarPropostaNumeroCartao(lNumeroCartao);
            Assert.Equal(lProp.Numero, lProposta.NumeroProposta);
            Assert.Equal(lNumeroCartao, lProposta.NumeroCartao);
        }

        [Fact]
        public void CartaoDock_IncluirEAtualizarGravamOsIdsEAsSituacoes()
        {
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoDeCredito);
            BoProposta lBo = new BoProposta();

            // All Dock ids, the masked number, the expiry and both situations go in with the
            // include.
            lBo.IncluirPropostaCartaoDock(new PropostaCartaoDock
            {
                NumeroProposta = lProp.Numero, IdClienteDock = 501, IdContaDock = 602, IdCartaoDock = 703,
                NumeroCartaoDock = "4111********1111", DataValidadeCartaoDock = new DateTime(2031, 12, 31),
                SituacaoProcessoDock = SituacaoProcessoDock.ContaCriada, SituacaoCartaoDock = SituacaoCartaoDock.BloqueioPrimario
            });
            PropostaCartaoDock lIncluido = lBo.ConsultarPropostaCartaoDock(lProp.Numero);
            Assert.Equal(lProp.Numero, lIncluido.NumeroProposta);
            Assert.Equal(501, lIncluido.IdClienteDock);
            Assert.Equal(602, lIncluido.IdContaDock);
            Assert.Equal(703, lIncluido.IdCartaoDock);
            Assert.Equal("4111********1111", lIncluido.NumeroCartaoDock);
            Assert.Equal(new DateTime(2031, 12, 31), lIncluido.DataValidadeCartaoDock);
            Assert.Equal(SituacaoProcessoDock.ContaCriada, lIncluido.SituacaoProcessoDock);
            Assert.Equal(SituacaoCartaoDock.BloqueioPrimario, lIncluido.SituacaoCartaoDock);

            // The update takes only the number, the expiry and the two situations, so the ids stay
            // as they were included.
            lBo.AtualizarPropostaCartaoDock(lProp.Numero, "4111********2222", new DateTime(2032, 6, 30),
                SituacaoProcessoDock.CartaoCriado, SituacaoCartaoDock.Normal);

            PropostaCartaoDock lAtualizado = lBo.ConsultarPropostaCartaoDock(lProp.Numero);
            Assert.Equal(703, lAtualizado.IdCartaoDock);
            Assert.Equal("4111********2222", lAtualizado.NumeroCartaoDock);
            Assert.Equal(new DateTime(2032, 6, 30), lAtualizado.DataValidadeCartaoDock);
            Assert.Equal(SituacaoProcessoDock.CartaoCriado, lAtualizado.SituacaoProcessoDock);
            Assert.Equal(SituacaoCartaoDock.Normal, lAtualizado.SituacaoCartaoDock);
        }

        #endregion

        #region => Regras

        [Fact]
        public void Consultas_SemDadosDevolvemNuloOuVazioConformeOMetodo()
        {
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoCompraDeDivida);
            BoProposta lBo = new BoProposta();

            // Empty results differ by method. Transfers and the NSU lookup return null; split,
            // installments and card list return empty collections; the Dock card query returns an
            // object with NumeroProposta 0.
            Assert.Null(lBo.ConsultarPropostaDadosTransf(lProp.Numero));
            Assert.Null(lBo.ConsultarBeneficiarioPropostaNSU("NSU-INEXISTENTE-" + PropostaTeste.NovoNumero()));
            Assert.Empty(lBo.ConsultarPropostaSplit(lProp.Numero));
            Assert.Empty(lBo.ConsultarParcelas(lProp.Numero));
            Assert.Empty(lBo.ConsultarPropostaCartao(lProp.Cpf));
            Assert.Equal(0, lBo.ConsultarPropostaCartaoDock(lProp.Numero).NumeroProposta);
        }

        [Fact]
        public void Beneficiario_DataDeLiberacaoDeOutroNsuNaoMudaNada()
        {
            PropostaTeste lProp = PropostaTeste.Criar(fBanco, TipoProposta.CartaoMaisSaqueParcelado);
            BoProposta lBo = new BoProposta();
            lBo.AlterarBeneficiarioProposta(lProp.Numero, TipoBeneficiarioProposta.Cliente, "Cliente", lProp.Cpf,
                TipoConta.ContaCorrente, "341", "0001", "44556", "1");
            // Stores NSU A with transaction TX-A.
            lBo.AlterarBeneficiarioNSU(lProp.Numero, "NSU-A" + lProp.Numero, "TX-A", 10);

            // Passes NSU B with the same transaction; the assertions expect the row to stay
            // unchanged.
            lBo.AlterarBeneficiarioDataLiberacao(lProp.Numero, "NSU-B" + lProp.Numero, "TX-A", new DateTime(2026, 10, 1), true);

            PropostaBeneficiario lBnf = lBo.ConsultarBeneficiarioProposta(lProp.Numero);
            // DataLiberacao stays at 1900-01-01, and the TED return count stays 0.
            Assert.Equal(new DateTime(1900, 1, 1), lBnf.DataLiberacao);
            Assert.Equal(0, lBnf.QuantidadeRetornosTED);
        }

        [Fact]
        public void Transfer_NovaPropostaComecaAsLiberacoesEmUmIndependenteDasOutras()
        {
            PropostaTeste lProp1 = PropostaTeste.Criar(fBanco, TipoProposta.CartaoCompraDeDivida);
            PropostaTeste lProp2 = PropostaTeste.Criar(fBanco, TipoProposta.CartaoCompraDeDivida);
            BoProposta lBo = new BoProposta();
            // The first proposal's two transfers take numbers 1 and 2.
            lBo.IncluirPropostaDadosTransf(lProp1.Numero, "341", "A", 1, null, DateTime.Today, 1, null, 1, 0, null, null, null, null);
            lBo.IncluirPropostaDadosTransf(lProp1.Numero, "341", "B", 1, null, DateTime.Today, 1, null, 1, 0, null, null, null, null);

            lBo.IncluirPropostaDadosTransf(lProp2.Numero, "341", "C", 1, null, DateTime.Today, 1, null, 1, 0, null, null, null, null);

            // The second proposal's first transfer still gets 1, because numbering restarts for
            // each proposal.
            Assert.Equal(1, Assert.Single(lBo.ConsultarPropostaDadosTransf(lProp2.Numero)).NumeroLiberacao);
        }

        #endregion
    }

    /// <summary>
    /// Uma proposta de teste: cliente, empregador e proposta pelos Bo (sem tabela, produto nem
    /// esteira), órgão por INSERT. CPF, nomes e contrato são únicos.
    /// </summary>
    internal class PropostaTeste
    {
        /// <summary>
        /// Shared by all tests and threads; Interlocked.Increment gives parallel callers distinct
        /// sequence values.
        /// </summary>
        private static int fContador;

        /// <summary>
        /// Criar fills these fields, and the tests use them to build expected values.
        /// </summary>
        public int Numero;
        public string Cpf;
        public string NomeCliente;
        public string NumeroContrato;
        public int CodigoEmpregador;
        public string NomeEmpregador;
        public int CodigoOrgao;
        public string NomeOrgao;

        /// <summary>
        /// Número único nesta execução (para CPF, NSU, chaves...).
        /// </summary>
        public static string NovoNumero()
        {
            int lSeq = Interlocked.Increment(ref fContador);
            // Worked example: sequence 1234 and a hash of 987654321 give "234" + "87654321" =
            // "23487654321". The sequence part wraps after 999, so distinct values also depend on
            // the hash part.
            return (lSeq % 1000).ToString("000") + (Math.Abs(Guid.NewGuid().GetHashCode()) % 100000000).ToString("00000000");
        }

        /// <summary>
        /// Cria a proposta; com pMesmoCliente, usa o cliente daquela (outra proposta do mesmo CPF).
        /// </summary>
        public static PropostaTeste Criar(BancoFixture pBanco, TipoProposta pTipo, PropostaTeste pMesmoCliente = null)
        {
            PropostaTeste lProp = new PropostaTeste();
            string lUnico = NovoNumero();
            int lCliente;
            // Without pMesmoCliente, a new client is created with the unique number as CPF, so
            // CPF, client name, registration (MAT + CPF) and card name differ per proposal.
            if (pMesmoCliente == null)
            {
                lProp.Cpf = lUnico;
                lProp.NomeCliente = "CLIENTE " + lUnico;
                // IncluirCliente returns the new client's code, which is used to register the
                // proposal.
                lCliente = new BoCliente().IncluirCliente(false, lProp.NomeCliente, "CARTAO " + lProp.Cpf, TipoPessoa.Fisica, lProp.Cpf,
                    new DateTime(1970, 5, 20), "", DateTime.MinValue, "", "", "", "", Sexo.Feminino, EstadoCivil.Casado, TipoResidencia.Alugada, "",
                    false, "", "", NaturezaOcupacao.NaoDefinido, "", DateTime.MinValue, 0, "", "", "", 0, 0, "MAT" + lProp.Cpf, "", "", "", "", "", "",
                    "", "", TipoConta.NaoDefinido, "", "", "", "", "", "", "", DateTime.MinValue, 0, "", "", TipoInstalacao.NaoDefinido,
                    new Enderecos(), new Telefones(), "teste", "", "");
            }
            else
            {
                lProp.Cpf = pMesmoCliente.Cpf;
                lProp.NomeCliente = pMesmoCliente.NomeCliente;
                // A reused client's code is read from the earlier proposal's PROPOSTA row, so
                // pMesmoCliente must already have been created.
                lCliente = Convert.ToInt32(pBanco.ConsultarValor("SELECT PRCODCLI FROM PROPOSTA WHERE PRNRPROP = @p", "@p", pMesmoCliente.Numero));
            }

            // Employer and agency are new for every proposal, even when the client is reused.
            lProp.NomeEmpregador = "Empregador " + lUnico;
            lProp.CodigoEmpregador = BancoFixture.IncluirEmpregador(lProp.NomeEmpregador);
            lProp.NomeOrgao = "Órgão " + lUnico;
            // Inserir returns the new agency's code, and the proposal is registered under it.
            lProp.CodigoOrgao = pBanco.Inserir("INSERT INTO ORGAO (ORCODEMPR, ORNOMEORG) VALUES (@e, @n)",
                "@e", lProp.CodigoEmpregador, "@n", lProp.NomeOrgao);
            lProp.NumeroContrato = "OP" + lUnico;
            // Registrar creates the proposal for this employer, agency, client and type and
            // returns its number.
            lProp.Numero = new PropostaApoio(pBanco).Registrar(new PropostaApoio.Origem { Empregador = lProp.CodigoEmpregador,
                Orgao = lProp.CodigoOrgao }, lCliente, 0, pTipo);
            // The contract number is set after registration; tests compare it with NumeroOperacao
            // and with OPNROPER.
            new BoProposta().AtualizarPropostaNROper(lProp.Numero, lProp.NumeroContrato);
            return lProp;
        }
    }
}
