using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.Tests.Infra;
using Xunit;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using static TELVOVIO.BPOCartao.Tests.Infra.BancoFixture;
using CalcSimulacao = TELVOVIO.CalcOper.DML.Simulacao;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// Simulações de cartão e de saque (BoCartaoConsignado) sobre produtos, empregadores,
    /// tabelas e propostas gravados pelo teste (BoProduto, BoEmpregador, BoTabFin, BoProposta).
    /// As contas esperadas são refeitas aqui: RMC e limite pelas regras dos comentários de
    /// BoCartaoConsignado; do saque, o que a BoCartaoConsignado decide (o valor calculado
    /// para cada entrada e origem, a data base, o 1º vencimento e a carência), não a conta da
    /// calculadora (stubs/CalcOper).
    /// A idade e o seguro sem banco estão em CartaoConsignadoCalculoTests.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class CartaoConsignadoTests
    {
        private readonly BancoFixture fBanco;
        private static int fContador;

        public CartaoConsignadoTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        #region => Simulação do cartão

        [Fact]
        public void SimularCartao_PeloRMC_DaLimiteESeparaSaqueECompras()
        {
            int lProduto = IncluirProduto();
            int lEmpregador = IncluirEmpregador(true, null, 30, 50);
            int lTabela = IncluirTabela(lProduto, TipoProposta.CartaoMaisSaqueParcelado);
            DateTime lNascimento = Nascimento(40);

            SimulacaoCartao lSim = BoCartaoConsignado.SimularPropostaCartaoConsignado(TipoProposta.CartaoMaisSaqueParcelado,
                BoCartaoConsignado.TipoCalculoCartaoConsignado.ValorRMC, lEmpregador, 0, lProduto, lTabela,
                "12345678901", "M1", "CLIENTE K1", lNascimento, 500.0, 0.0);

            // 500,00 a 30% = RMC 150,00; × fator 20 da 1ª faixa do produto = limite 3000,00;
            // 70% saque = 2100,00 e 30% compras = 900,00.
            Assert.Equal(150.00, lSim.ValorRMC);
            Assert.Equal(3000.00, lSim.LimiteCartao);
            Assert.Equal(2100.00, lSim.LimiteSaqueComplementar);
            Assert.Equal(900.00, lSim.LimiteCompras);
            Assert.Equal(40, lSim.IdadeCliente);
            Assert.Equal(TipoProposta.CartaoMaisSaqueParcelado, lSim.TipoProposta);
            Assert.Equal("CLIENTE K1", lSim.NomeCliente);
            Assert.Equal(lProduto, lSim.DadosProduto.CodigoProduto);
            Assert.Equal(Cod(lEmpregador), lSim.DadosEmpregador.Codigo);
            Assert.Equal(lTabela, lSim.TabelaDeFinanciamento.IDTabela);
            // Sem cálculo de seguro o produto devolvido fica sem valor de seguro.
            Assert.Equal(0.0, lSim.DadosProduto.ProdutoSeguro.ValorSeguro);

            // Margem maior: RMC 300,00 × 20 = 6000,00, limitado ao máximo da faixa (5000,00); o RMC
            // fica sem o corte.
            SimulacaoCartao lTeto = BoCartaoConsignado.SimularPropostaCartaoConsignado(TipoProposta.CartaoMaisSaqueParcelado,
                BoCartaoConsignado.TipoCalculoCartaoConsignado.ValorRMC, lEmpregador, 0, lProduto, lTabela,
                "12345678901", "M1", "CLIENTE K1", lNascimento, 1000.0, 0.0);
            Assert.Equal(300.00, lTeto.ValorRMC);
            Assert.Equal(5000.00, lTeto.LimiteCartao);
            Assert.Equal(3500.00, lTeto.LimiteSaqueComplementar);
            Assert.Equal(1500.00, lTeto.LimiteCompras);
        }

        [Fact]
        public void SimularCartao_PeloLimite_NasFaixasDoEmpregadorComSeguroNasCompras()
        {
            int lProduto = IncluirProduto();
            List<ProdutoIdade> lFaixas = new List<ProdutoIdade>
            {
                new ProdutoIdade { IdadeMaxima = 30, FatorRMC = 40, ValorMaximoOperacao = 1000 },
                new ProdutoIdade { IdadeMaxima = 70, FatorRMC = 25, ValorMaximoOperacao = 4000 }
            };
            int lEmpregador = IncluirEmpregador(false, lFaixas, 30, 50);

            SimulacaoCartao lSim = BoCartaoConsignado.SimularPropostaCartaoConsignado(TipoProposta.CartaoDeCredito,
                BoCartaoConsignado.TipoCalculoCartaoConsignado.ValorLimiteCartao, lEmpregador, 0, lProduto, 0,
                "12345678902", "M2", "CLIENTE K1B", Nascimento(40), 0.0, 2500.0, 0.0, true);

            // Faixa do empregador até 70 anos: 2500,00 / 25 = RMC 100,00; 70% = 1750,00 e 30% = 750,00;
            // o seguro de 15,00 com abatimento "C" sai das compras: 735,00.
            Assert.Equal(100.00, lSim.ValorRMC);
            Assert.Equal(2500.00, lSim.LimiteCartao);
            Assert.Equal(1750.00, lSim.LimiteSaqueComplementar);
            Assert.Equal(735.00, lSim.LimiteCompras);
            Assert.Equal(15.00, lSim.DadosProduto.ProdutoSeguro.ValorSeguro);
        }

        [Fact]
        public void SimularCartao_RegrasQueRecusam()
        {
            int lProduto = IncluirProduto();
            int lEmpregador = IncluirEmpregador(true, null, 30, 50);

            // Cliente de 85 anos: nenhuma faixa do produto (até 60 e até 81) o aceita.
            Exception lIdade = Assert.Throws<Exception>(() => BoCartaoConsignado.SimularPropostaCartaoConsignado(TipoProposta.CartaoDeCredito,
                BoCartaoConsignado.TipoCalculoCartaoConsignado.ValorRMC, lEmpregador, 0, lProduto, 0,
                "12345678903", "", "VELHO", Nascimento(85), 500.0, 0.0));
            Assert.Contains("fora das políticas do Produto", lIdade.Message);

            // Limite pedido (6000,00) acima do sugerido, que é o teto da faixa (5000,00).
            Exception lLimite = Assert.Throws<Exception>(() => BoCartaoConsignado.SimularPropostaCartaoConsignado(TipoProposta.CartaoDeCredito,
                BoCartaoConsignado.TipoCalculoCartaoConsignado.ValorLimiteCartao, lEmpregador, 0, lProduto, 0,
                "12345678903", "", "CLIENTE", Nascimento(40), 0.0, 6000.0));
            Assert.Contains("maior que o Limite Total sugerido", lLimite.Message);

            // RMC de 40,00 (limite 800,00) abaixo da parcela mínima do empregador (50,00).
            Exception lMinimo = Assert.Throws<Exception>(() => BoCartaoConsignado.SimularPropostaCartaoConsignado(TipoProposta.CartaoDeCredito,
                BoCartaoConsignado.TipoCalculoCartaoConsignado.ValorLimiteCartao, lEmpregador, 0, lProduto, 0,
                "12345678903", "", "CLIENTE", Nascimento(40), 0.0, 800.0));
            Assert.Contains("Valor RMC é menor", lMinimo.Message);

            // Produto inexistente: simulação vazia, sem validação.
            SimulacaoCartao lVazia = BoCartaoConsignado.SimularPropostaCartaoConsignado(TipoProposta.CartaoDeCredito,
                BoCartaoConsignado.TipoCalculoCartaoConsignado.ValorRMC, lEmpregador, 0, -1, 0,
                "12345678903", "", "CLIENTE", Nascimento(85), 500.0, 0.0);
            Assert.Equal(0.0, lVazia.LimiteCartao);
            Assert.Null(lVazia.DadosProduto);
        }

        #endregion

        #region => Saque pela calculadora

        [Fact]
        public void SimularSaque_CalculaAParcelaOValorFinanciadoOuATaxaConformeAEntradaEAOrigem()
        {
            Produto lProduto = new BoProduto().ConsultarProduto(IncluirProduto());
            int lEmpregador = IncluirEmpregador(true, null, 30, 50);
            DateTime lBase = new DateTime(2026, 3, 2);
            DateTime lVcto = lBase.AddDays(30);

            // Só o valor financiado: calcula a parcela.
            CalcSimulacao lParcela = BoCartaoConsignado.SimularPropostaSaque(lEmpregador, lProduto, 0, 1000.0, 0.0, 12, 2.0, lBase, lVcto, "WEB");
            Assert.Equal(30, lParcela.Carencia);

            // Só essa parcela: calcula o valor financiado, que volta aos 1000,00 (a parcela foi arredondada).
            CalcSimulacao lFinanciado = BoCartaoConsignado.SimularPropostaSaque(lEmpregador, lProduto, 0, 0.0, lParcela.ValorParcela, 12, 2.0, lBase, lVcto, "WEB");
            Assert.Equal(1000.0, lFinanciado.ValorFinanciado, 0.1);

            // Os dois, na origem WSPROPOSTAV2: calcula a taxa, que volta aos 2% a.m.
            CalcSimulacao lTaxa = BoCartaoConsignado.SimularPropostaSaque(lEmpregador, lProduto, 0, 1000.0, lParcela.ValorParcela, 12, 0.0, lBase, lVcto, "WSPROPOSTAV2");
            Assert.Equal(2.0, lTaxa.TaxaCliente, 0.001);
        }

        [Fact]
        public void SimularSaque_PrimeiroVencimentoECarenciaPeloEmpregador()
        {
            Produto lProduto = new BoProduto().ConsultarProduto(IncluirProduto());
            // Corte dia 10, vencimento dia 5, sem carência: base 02/03/2026 vence em 05/04/2026.
            int lEmpregador = IncluirEmpregador(true, null, 30, 50, 10, 5, 0);
            DateTime lBase = new DateTime(2026, 3, 2);

            CalcSimulacao lSim = BoCartaoConsignado.SimularPropostaSaque(lEmpregador, lProduto, 0, 1000.0, 0.0, 12, 2.0, lBase, "WEB");

            Assert.Equal(new DateTime(2026, 4, 5), lSim.Vencimento1oData);
            Assert.Equal(34, lSim.Carencia);
        }

        [Fact]
        public void SimularSaque_PeloCodigoDoProduto_BaseNoProximoDiaUtil()
        {
            // Corte às 00:00 já passou: a data base é o próximo dia útil depois de hoje.
            int lProduto = IncluirProduto(p => p.HorarioCorte = "00:00");
            int lEmpregador = IncluirEmpregador(true, null, 30, 50, 10, 5, 0);
            DateTime lBaseEsperada = TELVOVIO.Util.DiaUtil.ProximoDiaUtil(DateTime.Today.AddDays(1));

            CalcSimulacao lSim = EmPtBr(() => BoCartaoConsignado.SimularPropostaSaque(lEmpregador, lProduto, 0, 1000.0, 0.0, 12, 2.0, "WEB"));

            Assert.Equal(lBaseEsperada, lSim.DataBase);
            Assert.Equal(5, lSim.Vencimento1oData.Day);
        }

        [Fact]
        public void SimularSaque_RegrasQueRecusam()
        {
            Produto lProduto = new BoProduto().ConsultarProduto(IncluirProduto());
            int lEmpregador = IncluirEmpregador(true, null, 30, 50);
            DateTime lBase = new DateTime(2026, 3, 2);

            // Nem parcela nem valor financiado.
            Exception lNenhum = Assert.Throws<Exception>(() => BoCartaoConsignado.SimularPropostaSaque(lEmpregador, lProduto, 0, 0.0, 0.0, 12, 2.0, lBase, lBase.AddDays(30), "WEB"));
            Assert.Contains("obrigatório informar o Valor da Parcela ou o Valor Financiado", lNenhum.Message);

            // Os dois numa origem que calcula só um deles.
            Exception lAmbos = Assert.Throws<Exception>(() => BoCartaoConsignado.SimularPropostaSaque(lEmpregador, lProduto, 0, 1000.0, 94.56, 12, 2.0, lBase, lBase.AddDays(30), "WEB"));
            Assert.Contains("apenas o Valor da Parcela ou o Valor Financiado", lAmbos.Message);

            // Produto que não existe.
            Exception lSemProduto = Assert.Throws<Exception>(() => EmPtBr(() => BoCartaoConsignado.SimularPropostaSaque(lEmpregador, -1, 0, 1000.0, 0.0, 12, 2.0, "WEB")));
            Assert.Contains("não localizado", lSemProduto.Message);
        }

        #endregion

        #region => Saque parcelado

        [Fact]
        public void ValidarSaqueParcelado_DentroDasRegras_DevolveSimulacaoComEmpregadorEProduto()
        {
            int lProduto = IncluirProduto();
            int lEmpregador = IncluirEmpregador(true, null, 30, 50);
            int lTabela = IncluirTabela(lProduto, TipoProposta.CartaoSaqueParcelado);

            // RMC 150,00 a 70% de saque: a parcela pode ir até 105,00; aos 55 anos a faixa de saque
            // do produto (até 70) permite até 8000,00.
            SimulacaoCartao lSim = BoCartaoConsignado.ValidarValorParcelaSaqueParcelado(TipoProposta.CartaoSaqueParcelado, lEmpregador, 0, lProduto, lTabela,
                150.0, 105.0, 3000.0, 105.0, Nascimento(55), DateTime.Today.AddYears(2));

            Assert.Equal(TipoProposta.CartaoSaqueParcelado, lSim.TipoProposta);
            Assert.Equal(lProduto, lSim.DadosProduto.CodigoProduto);
            Assert.Equal(Cod(lEmpregador), lSim.DadosEmpregador.Codigo);
            Assert.Equal(0.0, lSim.LimiteCartao);
        }

        [Fact]
        public void ValidarSaqueParcelado_RegrasQueRecusam()
        {
            int lProduto = IncluirProduto();
            int lOutroProduto = IncluirProduto();
            int lPeloValor = IncluirProduto(p => p.TipoCalculoSaque = TipoCalculoSaque.ValorSolicitado);
            int lEmpregador = IncluirEmpregador(true, null, 30, 50);
            List<ProdutoIdade> lFaixas = new List<ProdutoIdade> { new ProdutoIdade { IdadeMaxima = 50, FatorRMC = 20, ValorMaximoOperacao = 5000 } };
            int lEmpregadorFaixas = IncluirEmpregador(false, lFaixas, 30, 50);
            int lTabela = IncluirTabela(lProduto, TipoProposta.CartaoSaqueParcelado);
            int lTabelaOutro = IncluirTabela(lOutroProduto, TipoProposta.CartaoSaqueParcelado);
            DateTime lUltVcto = DateTime.Today.AddYears(2);

            Func<int, int, int, double, double, DateTime, string> lErro = (empr, tabela, produto, parcela, saque, nascimento) =>
                Assert.Throws<Exception>(() => BoCartaoConsignado.ValidarValorParcelaSaqueParcelado(TipoProposta.CartaoSaqueParcelado, empr, 0, produto, tabela,
                    150.0, parcela, saque, 105.0, nascimento, lUltVcto)).Message;

            // Parcela acima de 70% do RMC (105,00).
            Assert.Contains("não pode ultrapassar o limite de R$ 105,00", lErro(lEmpregador, 0, lProduto, 105.01, 3000.0, Nascimento(55)));
            // Parcela abaixo do mínimo do empregador (50,00).
            Assert.Contains("menor que o mínimo permitido pelo Empregador", lErro(lEmpregador, 0, lProduto, 49.99, 3000.0, Nascimento(55)));
            // Saque acima do máximo do produto (9000,00).
            Assert.Contains("maior que o máximo permitido pelo Produto", lErro(lEmpregador, 0, lProduto, 100.0, 9000.01, Nascimento(55)));
            // Saque pelo valor solicitado: 3000,00 acima do limite de 105,00.
            Assert.Equal("Valor Solicitado é maior do que o limite disponível!", lErro(lEmpregador, 0, lPeloValor, 100.0, 3000.0, Nascimento(55)));
            // Cliente de 75 anos, idade na data base: as faixas de saque do produto vão até 70.
            Assert.Contains("fora das políticas do Produto", lErro(lEmpregador, 0, lProduto, 100.0, 3000.0, Nascimento(75)));
            // Cliente de 55 anos: dentro do produto, fora da faixa do empregador (até 50).
            Assert.Contains("fora das políticas do Empregador", lErro(lEmpregadorFaixas, 0, lProduto, 100.0, 3000.0, Nascimento(55)));
            // Cliente de 45 anos: a faixa do produto até 50 permite saque de até 2000,00.
            Assert.Contains("Valor máximo: R$ 2.000,00", lErro(lEmpregador, 0, lProduto, 100.0, 3000.0, Nascimento(45)));
            // Tabela sem o produto, e tabela que não existe.
            Assert.Contains("não vinculado na tabela", lErro(lEmpregador, lTabelaOutro, lProduto, 100.0, 3000.0, Nascimento(55)));
            Assert.Contains("não localizada", lErro(lEmpregador, int.MaxValue, lProduto, 100.0, 3000.0, Nascimento(55)));
            // Tipo de proposta diferente do cadastrado na tabela.
            Exception lTipo = Assert.Throws<Exception>(() => BoCartaoConsignado.ValidarValorParcelaSaqueParcelado(TipoProposta.CartaoSaqueRotativo, lEmpregador, 0, lProduto, lTabela,
                150.0, 100.0, 3000.0, 105.0, Nascimento(55), lUltVcto));
            Assert.Contains("não corresponde ao Tipo de Proposta", lTipo.Message);
        }

        #endregion

        #region => Datas

        [Fact]
        public void RetornaDataBaseEPrimeiroVencimento_PeloProdutoEPeloEmpregador()
        {
            // Corte às 00:00 já passou: próximo dia útil depois de hoje.
            int lProduto = IncluirProduto(p => p.HorarioCorte = "00:00");
            Assert.Equal(TELVOVIO.Util.DiaUtil.ProximoDiaUtil(DateTime.Today.AddDays(1)), BoCartaoConsignado.RetornaDataBase(lProduto));

            // Corte dia 10, carência 1, vencimento dia 31: base dia 15 passa o corte (+2 meses),
            // mais a carência (+1) = abril, que tem 30 dias.
            int lEmpregador = IncluirEmpregador(true, null, 30, 50, 10, 31, 1);
            Assert.Equal(new DateTime(2026, 4, 30), BoCartaoConsignado.RetornaData1Vcto(lEmpregador, new DateTime(2026, 1, 15)));
            // Base dia 10 não passa o corte: +1 mês e a carência = março, dia 31.
            Assert.Equal(new DateTime(2026, 3, 31), BoCartaoConsignado.RetornaData1Vcto(lEmpregador, new DateTime(2026, 1, 10)));

            Exception lSemProduto = Assert.Throws<Exception>(() => BoCartaoConsignado.RetornaDataBase(-1));
            Assert.Contains("não localizado", lSemProduto.Message);
        }

        #endregion

        #region => Quantidade de contratos

        [Fact]
        public void ValidarQuantidadeMaximaDeContratos_LimiteDoEmpregadorContaSoContratosAbertos()
        {
            int lProduto = IncluirProduto();
            int lEmpregador = IncluirEmpregador(true, null, 30, 50, 10, 5, 0, 2);
            int lOutroEmpregador = IncluirEmpregador(true, null, 30, 50);
            string lCpf = NovoCpf();
            int lCliente = IncluirCliente(lCpf, "MAT1");
            IncluirProposta(lCliente, lEmpregador, lProduto, TipoProposta.CartaoDeCredito, null);
            IncluirProposta(lCliente, lOutroEmpregador, lProduto, TipoProposta.CartaoDeCredito, null);
            int lLiquidada = IncluirProposta(lCliente, lEmpregador, lProduto, TipoProposta.CartaoDeCredito, null);
            fBanco.Executar("INSERT INTO OPERACAO (OPNRPROP, OPNROPER, OPDTLIQ) VALUES (@p, @o, @d)", "@p", lLiquidada, "@o", "OP" + lLiquidada, "@d", new DateTime(2026, 1, 5));

            // Um contrato aberto no empregador (o liquidado e o do outro empregador não contam): passa.
            Assert.False(BoCartaoConsignado.ValidarQuantidadeMaximaDeContratos(lProduto, lEmpregador, TipoProposta.CartaoDeCredito, lCpf, "MAT1", null));

            // Com o segundo aberto o limite de 2 é atingido.
            IncluirProposta(lCliente, lEmpregador, lProduto, TipoProposta.CartaoMaisSaqueRotativo, null);
            Exception lErro = Assert.Throws<Exception>(() => BoCartaoConsignado.ValidarQuantidadeMaximaDeContratos(lProduto, lEmpregador, TipoProposta.CartaoDeCredito, lCpf, "MAT1", null));
            Assert.Equal("Cliente com CPF " + lCpf + " e matrícula MAT1 já possui o número máximo de Operações permitidas pelo Empregador!", lErro.Message);

            // Um refin desconta os contratos que substitui: 2 - 1 fica abaixo do limite.
            List<PropostaRefin> lRefin = new List<PropostaRefin> { new PropostaRefin { NumeroContrato = "CT" + Unico() } };
            Assert.False(BoCartaoConsignado.ValidarQuantidadeMaximaDeContratos(lProduto, lEmpregador, TipoProposta.CartaoSaqueRefin, lCpf, "MAT1", lRefin));

            // Tipo de proposta fora dos cartões: nem consulta.
            Assert.False(BoCartaoConsignado.ValidarQuantidadeMaximaDeContratos(lProduto, lEmpregador, TipoProposta.CartaoSaqueParcelado, lCpf, "MAT1", null));
        }

        [Fact]
        public void ValidarQuantidadeMaximaDeContratos_LimiteDoProdutoContaAsPropostasDoProduto()
        {
            int lProduto = IncluirProduto(p => p.QuantidadeDeContratos = 2);
            int lEmpregador = IncluirEmpregador(true, null, 30, 50);
            string lCpf = NovoCpf();
            int lCliente = IncluirCliente(lCpf, "MAT3");
            IncluirProposta(lCliente, lEmpregador, lProduto, TipoProposta.CartaoDeCredito, null);
            IncluirProposta(lCliente, lEmpregador, IncluirProduto(), TipoProposta.CartaoDeCredito, null);

            // Uma do produto (a do outro produto não conta): passa.
            Assert.False(BoCartaoConsignado.ValidarQuantidadeMaximaDeContratos(lProduto, lEmpregador, TipoProposta.CartaoDeCredito, lCpf, "MAT3", null));

            IncluirProposta(lCliente, lEmpregador, lProduto, TipoProposta.CartaoMaisSaqueRotativo, null);
            Exception lErro = Assert.Throws<Exception>(() => BoCartaoConsignado.ValidarQuantidadeMaximaDeContratos(lProduto, lEmpregador, TipoProposta.CartaoDeCredito, lCpf, "MAT3", null));
            Assert.Equal("Cliente com CPF " + lCpf + " e matrícula MAT3 já possui o número máximo de Operações permitidas pelo Produto!", lErro.Message);
        }

        [Fact]
        public void ValidarQuantidadeMaximaDeContratos_RefinJaEmAndamentoParaOContrato()
        {
            int lProduto = IncluirProduto();
            int lEmpregador = IncluirEmpregador(true, null, 30, 50);
            string lCpf = NovoCpf();
            string lContrato = "CT" + Unico();
            int lCliente = IncluirCliente(lCpf, "MAT2");
            IncluirProposta(lCliente, lEmpregador, lProduto, TipoProposta.CartaoSaqueRefin, lContrato);

            List<PropostaRefin> lMesmo = new List<PropostaRefin> { new PropostaRefin { NumeroContrato = lContrato } };
            Exception lErro = Assert.Throws<Exception>(() => BoCartaoConsignado.ValidarQuantidadeMaximaDeContratos(lProduto, lEmpregador, TipoProposta.CartaoSaqueRefin, lCpf, "MAT2", lMesmo));
            Assert.Contains("Já existe uma proposta de refin em andamento", lErro.Message);

            List<PropostaRefin> lOutro = new List<PropostaRefin> { new PropostaRefin { NumeroContrato = lContrato + "X" } };
            Assert.False(BoCartaoConsignado.ValidarQuantidadeMaximaDeContratos(lProduto, lEmpregador, TipoProposta.CartaoSaqueRefin, lCpf, "MAT2", lOutro));

            // CPF sem propostas: nada a contar.
            Assert.False(BoCartaoConsignado.ValidarQuantidadeMaximaDeContratos(lProduto, lEmpregador, TipoProposta.CartaoDeCredito, NovoCpf(), "", null));
        }

        #endregion

        #region => Apoio

        /// <summary>
        /// Empregador com cartão (RMC a pPorcentagemRMC %) e a política de idade do produto ou as
        /// faixas dadas.
        /// </summary>
        private int IncluirEmpregador(bool pPoliticaProduto, List<ProdutoIdade> pFaixas, double pPorcentagemRMC, double pValorMinimoParcela,
                                      int pDiaCorte = 10, int pDiaVencimento = 5, int pCarencia = 0, int pQtdeContratos = 0)
        {
            EmpregadorCartao lCartao = new EmpregadorCartao { PorcentagemRMC = pPorcentagemRMC, DiaCorteFatura = 10, DiaCortePrevia = 7 };
            return new BoEmpregador().IncluirEmpregador(LayoutConsignacao.Governo_Goias, "EMPR K " + Unico(), "11222333000181", pValorMinimoParcela, 100,
                pDiaCorte, pDiaVencimento, pCarencia, false, false, 8, "K" + Unico(), false, lCartao, pPoliticaProduto, pFaixas ?? new List<ProdutoIdade>(),
                "CONVK", TipoAverbacaoEmpregador.RMC, "DC", 20, pQtdeContratos, TipoQuantidadeDeOperacoes.CPF, false, 1, 0, 0, 0,
                DateTime.Today.AddYears(1), false, 0, TipoCalculoConvenio.Padrao, new List<DadosConsignacao>(), false, 0);
        }

        /// <summary>
        /// Tabela de 2% a.m. (1 a 96 parcelas) com o produto no tipo de proposta dado.
        /// </summary>
        private int IncluirTabela(int pCodigoProduto, TipoProposta pTipoProposta)
        {
            string lCodigo = "TK" + Interlocked.Increment(ref fContador) + Guid.NewGuid().ToString("N").Substring(0, 8);
            List<TabFinTaxas> lTaxas = new List<TabFinTaxas> { new TabFinTaxas { PrazoINI = 1, PrazoFIM = 96, Taxa = 2.0 } };
            List<TabFinProduto> lProdutos = new List<TabFinProduto>
            {
                new TabFinProduto { TipoProposta = pTipoProposta, CodigoProduto = pCodigoProduto, TipoFormalizacao = TipoFormalizacao.Fisica, PagamentoBoleto = "N" }
            };
            new BoTabFin().IncluirTabelaFinanciamento(0, lCodigo, "TABELA " + lCodigo, DateTime.Today.AddDays(-1), DateTime.Today.AddYears(1), "", "", lTaxas, lProdutos, "teste");
            return Convert.ToInt32(fBanco.ConsultarValor("SELECT MAX(TFIDTAB) FROM TABFIN WHERE TFCODTAB = @c", "@c", lCodigo));
        }

        private int IncluirCliente(string pCpf, string pMatricula)
        {
            return BancoFixture.IncluirCliente(pCpf, "CLIENTE " + pCpf, Nascimento(40), pMatricula);
        }

        /// <summary>
        /// Proposta do cliente no empregador, cadastrada pelo BoProposta por uma tabela que oferece o
        /// produto no tipo; pContratoRefin grava o contrato que ela refinancia.
        /// </summary>
        private int IncluirProposta(int pCliente, int pEmpregador, int pProduto, TipoProposta pTipo, string pContratoRefin)
        {
            int lNumero = new PropostaApoio(fBanco).Registrar(new PropostaApoio.Origem { TabFin = IncluirTabela(pProduto, pTipo), Empregador = pEmpregador },
                pCliente, 0, pTipo);
            if (pContratoRefin != null)
                new BoProposta().IncluirPropostaDadosRefin(lNumero, null, null, null, pContratoRefin, 500, 0, 0, 0, 0, 0, new PropostaRefinParcelas());
            return lNumero;
        }

        /// <summary>
        /// O horário de corte do produto é lido junto de uma data dd/MM/yyyy na cultura corrente,
        /// que na instalação é a brasileira.
        /// </summary>
        private static T EmPtBr<T>(Func<T> pChamada)
        {
            CultureInfo lAnterior = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                return pChamada();
            }
            finally
            {
                CultureInfo.CurrentCulture = lAnterior;
            }
        }

        /// <summary>
        /// Nascimento de quem tem pIdade anos completos hoje (aniversário há 10 dias).
        /// </summary>
        private static DateTime Nascimento(int pIdade)
        {
            return DateTime.Today.AddDays(-10).AddYears(-pIdade);
        }

        private static string NovoCpf()
        {
            long lAleatorio = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0) & 0x7FFFFFFFFFFFFFFFL;
            return "9" + (lAleatorio % 10000000000L).ToString("0000000000");
        }

        private static string Cod(int pCodigo)
        {
            return pCodigo.ToString("000000");
        }

        #endregion
    }
}
