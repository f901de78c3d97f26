/*
 * Simulates and validates consigned credit-card proposals and their withdrawal (saque) loans, and
 * derives the base date, first due date and client age that those simulations need. The card
 * simulation loads the product, employer and financing table. It picks an age band and turns
 * either a margin value (RMC) or a requested limit into card, withdrawal and purchase limits, then
 * runs the private validation. The withdrawal simulation computes a base date, derives the first
 * due date from the employer's cut-off, grace and due-day settings, and builds a rule for the
 * external BoCalcPropEmpr calculator. The calculation method it asks for depends on the client
 * setting and the proposal origin. Separate static checks cover a withdrawal installment against
 * limits and age, and the maximum number of contracts a client may hold.
 */
using TELVOVIO.BPOBack.DML;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.CalcOper.BLL;
using TELVOVIO.CalcOper.DML;
using TELVOVIO.Clientes;
using TELVOVIO.Modulos.DML;
using TELVOVIO.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using TiposCartao = TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.BLL
{
	public class BoCartaoConsignado
	{
		/// <summary>
		/// Selects which input drives the card simulation: the margin value (ValorRMC) or the card
		/// limit itself (ValorLimiteCartao).
		/// </summary>
		public enum TipoCalculoCartaoConsignado
		{
			ValorRMC,
			ValorLimiteCartao
		}

		/// <summary>
		/// Shorter overload: passes 0.0 as the maximum limit, which the full overload reads as "use
		/// the age band's ValorMaximoOperacao".
		/// </summary>
		public static SimulacaoCartao SimularPropostaCartaoConsignado(TiposCartao.TipoProposta pTipoProposta, TipoCalculoCartaoConsignado pTipoCalculoCartaoConsignado, int pCodigoEmpregador, int pCodigoOrgao, int pCodigoProduto, int pIDTabela, string pCPF, string pMatricula, string pNomeCliente, DateTime pDataNascimento, double pValorRMC, double pValorLimiteCartao)
		{
			return BoCartaoConsignado.SimularPropostaCartaoConsignado(pTipoProposta, pTipoCalculoCartaoConsignado, pCodigoEmpregador, pCodigoOrgao, pCodigoProduto, pIDTabela, pCPF, pMatricula, pNomeCliente, pDataNascimento, pValorRMC, pValorLimiteCartao, 0.0);
		}

		/// <summary>
		/// Forwards with CalculaSeguro false, so the product's insurance value is zeroed instead of
		/// being deducted from a limit.
		/// </summary>
		public static SimulacaoCartao SimularPropostaCartaoConsignado(TiposCartao.TipoProposta pTipoProposta, TipoCalculoCartaoConsignado pTipoCalculoCartaoConsignado, int pCodigoEmpregador, int pCodigoOrgao, int pCodigoProduto, int pIDTabela, string pCPF, string pMatricula, string pNomeCliente, DateTime pDataNascimento, double pValorRMC, double pValorLimiteCartao, double pValorMaximoLimite)
		{
			return BoCartaoConsignado.SimularPropostaCartaoConsignado(pTipoProposta, pTipoCalculoCartaoConsignado, pCodigoEmpregador, pCodigoOrgao, pCodigoProduto, pIDTabela, pCPF, pMatricula, pNomeCliente, pDataNascimento, pValorRMC, pValorLimiteCartao, pValorMaximoLimite, false);
		}

		/// <summary>
		/// Returns an empty SimulacaoCartao when the product is not found. Otherwise it throws on
		/// any rule breach, so a returned object with data has passed ValidarSimulacao.
		/// </summary>
		public static SimulacaoCartao SimularPropostaCartaoConsignado(TiposCartao.TipoProposta pTipoProposta, TipoCalculoCartaoConsignado pTipoCalculoCartaoConsignado, int pCodigoEmpregador, int pCodigoOrgao, int pCodigoProduto, int pIDTabela, string pCPF, string pMatricula, string pNomeCliente, DateTime pDataNascimento, double pValorRMC, double pValorLimiteCartao, double pValorMaximoLimite, bool CalculaSeguro)
		{
			var boProduto = new BoProduto();
			var boEmpregador = new BoEmpregador();
			var boTabFin = new BoTabFin();
			var produto = boProduto.ConsultarProduto(pCodigoProduto);
			var empregador = boEmpregador.ConsultarEmpregador(pCodigoEmpregador);
			var tabelaFinanciamento = boTabFin.ConsultarTabelaFinanciamento_ID(pIDTabela);
			// Age comes from CalcularIdadeCliente, which returns whole completed years, so the
			// band comparisons below work on integers held in a double.
			double num = BoCartaoConsignado.CalcularIdadeCliente(pDataNascimento);
			var simulacaoCartao = new SimulacaoCartao();
			if (produto != null)
			{
				ProdutoIdade produtoIdade = null;
				// Bands come either from the product or from the employer. The first band whose
				// IdadeMaxima is strictly greater than the age wins, so the lists must be ordered
				// by ascending IdadeMaxima. Example: bands 60 and 70 with age 65 pick the 70 band,
				// while age 70 matches neither and throws.
				if (empregador.UtilizarPoliticaDeIdadeDoProduto)
				{
					for (int i = 0; i < produto.LimitesIdadeCartao.Count; i++)
					{
						if (produto.LimitesIdadeCartao[i].IdadeMaxima > num)
						{
							produtoIdade = produto.LimitesIdadeCartao[i];
							break;
						}
					}
				}
				else
				{
					for (int j = 0; j < empregador.LimitesIdade.Count; j++)
					{
						if (empregador.LimitesIdade[j].IdadeMaxima > num)
						{
							produtoIdade = empregador.LimitesIdade[j];
							break;
						}
					}
				}
				if (produtoIdade == null)
				{
					throw new Exception("Idade do cliente está fora das políticas do Produto!");
				}
				// A zero or too-large caller maximum is replaced by the band maximum, so the band
				// caps every limit computed below.
				if (pValorMaximoLimite == 0.0 || pValorMaximoLimite > produtoIdade.ValorMaximoOperacao)
				{
					pValorMaximoLimite = produtoIdade.ValorMaximoOperacao;
				}
				simulacaoCartao.TipoProposta = pTipoProposta;
				simulacaoCartao.NomeCliente = pNomeCliente;
				simulacaoCartao.CPF = pCPF;
				simulacaoCartao.Matricula = pMatricula;
				simulacaoCartao.DataDeNascimento = pDataNascimento;
				simulacaoCartao.IdadeCliente = num;
				simulacaoCartao.DadosEmpregador = empregador;
				simulacaoCartao.DadosProduto = produto;
				simulacaoCartao.TabelaDeFinanciamento = tabelaFinanciamento;
				if (pTipoCalculoCartaoConsignado == TipoCalculoCartaoConsignado.ValorRMC)
				{
					// Margin mode example: pValorRMC 1000 with PorcentagemRMC 5 gives ValorRMC
					// 50.00. A FatorRMC of 27 then gives LimiteCartao 1350.00.
					simulacaoCartao.ValorRMC = Math.Round(pValorRMC * empregador.CartaoConsignado.PorcentagemRMC / 100.0, 2);
					simulacaoCartao.LimiteCartao = Math.Round(simulacaoCartao.ValorRMC * produtoIdade.FatorRMC, 2);
				}
				else if (pTipoCalculoCartaoConsignado == TipoCalculoCartaoConsignado.ValorLimiteCartao)
				{
					simulacaoCartao.LimiteCartao = pValorLimiteCartao;
					// Limit mode reverses the factor: a limit of 1350 with FatorRMC 27 gives
					// ValorRMC 50.00. A FatorRMC of zero would produce infinity here.
					simulacaoCartao.ValorRMC = Math.Round(simulacaoCartao.LimiteCartao / produtoIdade.FatorRMC, 2);
				}
				// Clamps to the maximum after either mode. A requested limit above the clamped
				// value then fails on the next check.
				if (simulacaoCartao.LimiteCartao > pValorMaximoLimite)
				{
					simulacaoCartao.LimiteCartao = pValorMaximoLimite;
				}
				if (pValorLimiteCartao > simulacaoCartao.LimiteCartao)
				{
					throw new Exception("Valor do Limite é maior que o Limite Total sugerido!");
				}
				// A zero pValorLimiteCartao skips this minimum check and the override below, which
				// leaves the computed (and clamped) limit in place.
				if (pValorLimiteCartao > 0.0 && pValorLimiteCartao < simulacaoCartao.DadosProduto.ValorMinimoOperacao)
				{
					throw new Exception("Valor do Limite é menor que o mínimo permitido pelo Produto!");
				}
				// In margin mode a nonzero requested limit that passed both checks replaces the
				// computed one, so the caller can ask for less than the maximum.
				if (pValorLimiteCartao > 0.0)
				{
					simulacaoCartao.LimiteCartao = pValorLimiteCartao;
				}
				// Both sub-limits are percentages of the final card limit. With limit 1000, 30
				// percent withdrawal and 70 percent purchases, this gives 300.00 and 700.00.
				simulacaoCartao.LimiteSaqueComplementar = Math.Round(produto.CartaoConsignado.PorcentagemSaqueComplementar * simulacaoCartao.LimiteCartao / 100.0, 2);
				simulacaoCartao.LimiteCompras = Math.Round(produto.CartaoConsignado.PorcentagemCompras * simulacaoCartao.LimiteCartao / 100.0, 2);
				if (CalculaSeguro)
				{
					// Abatimento "C" takes the insurance from the purchase limit; any other value
					// takes it from the withdrawal limit. Each path throws if the premium exceeds
					// that limit.
					if (produto.ProdutoSeguro.Abatimento == "C")
					{
						if (produto.ProdutoSeguro.ValorSeguro > simulacaoCartao.LimiteCompras)
						{
							throw new Exception("Valor do Seguro excede o valor da margem limite");
						}
						simulacaoCartao.LimiteCompras -= produto.ProdutoSeguro.ValorSeguro;
					}
					else
					{
						if (produto.ProdutoSeguro.ValorSeguro > simulacaoCartao.LimiteSaqueComplementar)
						{
							throw new Exception("Valor do Seguro excede o valor da margem limite");
						}
						simulacaoCartao.LimiteSaqueComplementar -= produto.ProdutoSeguro.ValorSeguro;
					}
				}
				else
				{
					// Zeroes the premium on the product object that was loaded, and this object is
					// the one stored in the simulation. Later readers of DadosProduto therefore
					// see no insurance.
					produto.ProdutoSeguro.ValorSeguro = 0.0;
				}
				simulacaoCartao.DadosProduto = produto;
				simulacaoCartao.DadosEmpregador = empregador;
				BoCartaoConsignado.ValidarSimulacao(simulacaoCartao);
			}
			return simulacaoCartao;
		}

		/// <summary>
		/// The base date is today's date, or the next business day from tomorrow once the product's
		/// HorarioCorte has passed. Both cases go through DiaUtil.ProximoDiaUtil. This mirrors
		/// RetornaDataBase, but here the date is built by parsing today's date text joined with
		/// HorarioCorte.
		/// </summary>
		public static Simulacao SimularPropostaSaque(int pCodigoEmpregador, int pCodigoProduto, int pIDTabela, double pValorSolicitado, double pValorParcela, int pQuantidadeParcelas, double pTaxaCliente, string pOrigemProposta)
		{
			var boProduto = new BoProduto();
			TELVOVIO.BPOCartao.DML.Produto produto = boProduto.ConsultarProduto(pCodigoProduto);
			if (produto == null)
			{
				throw new Exception(string.Format("Código do Produto {0} não localizado!", pCodigoProduto));
			}
			DateTime dateTime = Convert.ToDateTime(DateTime.Now.Date.ToString("dd/MM/yyyy") + " " + produto.HorarioCorte);
			DateTime now;
			if (DateTime.Now > dateTime)
			{
				now = DiaUtil.ProximoDiaUtil(DateTime.Now.Date.AddDays(1.0));
			}
			else
			{
				now = DiaUtil.ProximoDiaUtil(DateTime.Now.Date);
			}
			return BoCartaoConsignado.SimularPropostaSaque(pCodigoEmpregador, produto, pIDTabela, pValorSolicitado, pValorParcela, pQuantidadeParcelas, pTaxaCliente, now, pOrigemProposta);
		}

		/// <summary>
		/// Derives the first due date from the employer's calendar via RetornaData1Vcto before
		/// running the full simulation.
		/// </summary>
		public static Simulacao SimularPropostaSaque(int pCodigoEmpregador, TELVOVIO.BPOCartao.DML.Produto pProduto, int pIDTabela, double pValorSolicitado, double pValorParcela, int pQuantidadeParcelas, double pTaxaCliente, DateTime pDataBase, string pOrigemProposta)
		{
			var dT = BoCartaoConsignado.RetornaData1Vcto(pCodigoEmpregador, pDataBase);
			return BoCartaoConsignado.SimularPropostaSaque(pCodigoEmpregador, pProduto, pIDTabela, pValorSolicitado, pValorParcela, pQuantidadeParcelas, pTaxaCliente, pDataBase, dT, pOrigemProposta);
		}

		/// <summary>
		/// Chooses how the calculator solves for the unknown: rate plus installment (default), rate
		/// plus installment date (the Sigla client branch), or rate plus financed value (certain
		/// web-service origins). It then builds the rule and conditions and calls
		/// BoCalcPropEmpr.Calcular.
		/// </summary>
		public static Simulacao SimularPropostaSaque(int pCodigoEmpregador, TELVOVIO.BPOCartao.DML.Produto pProduto, int pIDTabela, double pValorSolicitado, double pValorParcela, int pQuantidadeParcelas, double pTaxaCliente, DateTime pDataBase, DateTime pData1Vcto, string pOrigemProposta)
		{
			var boCalcPropEmpr = new BoCalcPropEmpr();
			var boEmpregador = new BoEmpregador();
			var empregador = boEmpregador.ConsultarEmpregador(pCodigoEmpregador);
			TELVOVIO.Modulos.DML.TipoIOC tipo = TELVOVIO.Modulos.DML.TipoIOC.Nenhum;
			var tiposMetodoParaCalculo = TiposMetodoParaCalculo.TaxaEValorParcela;
			if (Sigla.Cliente == Sigla.Clientes.Futura)
			{
				tiposMetodoParaCalculo = TiposMetodoParaCalculo.TaxaDataParcela;
			}
			else if (pOrigemProposta == "WSPROPOSTAV2" || pOrigemProposta == "WSPROPOSTAV3")
			{
				tiposMetodoParaCalculo = TiposMetodoParaCalculo.TaxaEValorFinanciado;
			}
			else if ((pOrigemProposta == "WSPROPOSTACARTAO" || pOrigemProposta == "WSPROPOSTACOMPLETO") && pValorParcela > 0.0 && pValorSolicitado > 0.0)
			{
				tiposMetodoParaCalculo = TiposMetodoParaCalculo.TaxaEValorFinanciado;
			}
			// Only the Decreto2219 product type sets an IOC type, and the client setting picks
			// which one. Every other product keeps TipoIOC.Nenhum.
			if (pProduto.TipoIOC == TELVOVIO.BPOCartao.DML.TiposCartao.TipoIOC.Decreto2219)
			{
				tipo = ((Sigla.Cliente != Sigla.Clientes.Futura) ? TELVOVIO.Modulos.DML.TipoIOC.BCE_2219_2004 : TELVOVIO.Modulos.DML.TipoIOC.DorveVan_Padrao);
			}
			var produto = new TELVOVIO.CalcOper.DML.Produto
			{
				Condicoes = new ProdutoCondicoes
				{
					MoraTipo = TiposMoraProduto.MetodoJuros
				}
			};
			Regra regra = new Regra();
			// Both Financia and Debita take the product's FinanciaIOC flag.
			regra.TaxaPrazos.Iof = new RegraIOF
			{
				IocRegra = new IOC
				{
					Financia = pProduto.FinanciaIOC,
					Debita = pProduto.FinanciaIOC,
					TipoIOC = tipo,
					Valor = 0.0
				},
				Tipo = tipo
			};
			regra.TaxaPrazos.MetodoCalculo = tiposMetodoParaCalculo;
			// The installment-date method also fixes a 30-day first-due grace in the rule.
			if (tiposMetodoParaCalculo == TiposMetodoParaCalculo.TaxaDataParcela)
			{
				regra.TaxaPrazos.DiasPrimeiroVencimentoCarenciaFixa = 30;
			}
			regra.TaxaPrazos.ValidaTaxaAPFaixaTaxa = false;
			regra.TaxaPrazos.Vencimento.PeriodicidadeVencimento = TiposPeriodicidadeVencimento.Mensal;
			regra.TaxaPrazos.Vencimento.NumeroDecimais = 9;
			// A single rate band covering 1 to 150 installments with the client rate as both ends,
			// so any term in that range is priced at pTaxaCliente.
			regra.TaxaPrazos.Taxas.Add(new TaxaRegra
			{
				FaixaParcela = new FaixaParcelas
				{
					new FaixaParcela
					{
						Inicial = 1,
						Final = 150
					}
				},
				FaixaTaxas = new FaixaTaxas
				{
					new FaixaTaxa
					{
						Inicial = pTaxaCliente,
						Final = pTaxaCliente
					}
				},
				TaxaTabelao = pTaxaCliente
			});
			regra.TaxaPrazos.Taxas.FaixasValidade.Add(new TaxasPorValidade
			{
				new TaxaPorValidade
				{
					FaixaTaxa = "0,01-999,00",
					Validade = Convert.ToDateTime("02/02/2079"),
					Taxa = pTaxaCliente
				}
			});
			regra.TaxaPrazos.Vencimento.CalculoParaVencimento = TiposCalculoParaVencimento.Padrao;
			// The due day and payroll cut-off day come from the employer and are narrowed to byte,
			// and the grace band is narrowed to short. Both ends of the grace band are the
			// employer's FaixaDeCarencia.
			regra.TaxaPrazos.Vencimento.DiaDebito = (byte)empregador.DiaVencimento;
			regra.TaxaPrazos.Vencimento.FechamentoFolha = new ParametroFechamentoFolha
			{
				FechamentoFolha = TiposFechamentoFolha.DiaFixoFolhaPosterior,
				DiaFechamentoFixoFolha = (byte)empregador.DiaCorte
			};
			regra.TaxaPrazos.Vencimento.DuDcFechamento = empregador.TipoDiaVencimento;
			regra.TaxaPrazos.Vencimento.FaixaCarenciaFolhaPagamento = new FaixasCarencia
			{
				new FaixaCarencia
				{
					Inicial = (short)empregador.FaixaDeCarencia,
					Final = (short)empregador.FaixaDeCarencia
				}
			};
			regra.TaxaPrazos.Vencimento.DuDcFechamentoFolha = "DC";
			// This employer layout switches the principal calculation to progressive and lets the
			// rule use its own rate.
			if (empregador.LayoutConsig == TiposCartao.LayoutConsignacao.Governo_Tocantins_Progressao)
			{
				regra.TaxaPrazos.UtilizarPropriaTaxaCL = true;
				regra.Principal.TipoCalculo = TiposRegraCalculo.Progressiva;
			}
			var cliente = new TELVOVIO.CalcOper.DML.Cliente();
			var condicoesFinanciamento = new TELVOVIO.CalcOper.DML.CondicoesFinanciamento();
			// Values are set through the base type; condicoesFinanciamento is the same object
			// passed to the calculator.
			CondicoesFinanciamentoBase condicoesBase = condicoesFinanciamento;
			condicoesBase.DataBase = pDataBase;
			condicoesBase.Vencimento1oTipo = Tipo1oVencimento.Data;
			condicoesBase.Vencimento1oData = pData1Vcto;
			condicoesBase.QuantidadeParcelas = pQuantidadeParcelas;
			condicoesBase.ValorParcela = pValorParcela;
			condicoesBase.ValorFinanciado = pValorSolicitado;
			condicoesBase.TaxaCliente = pTaxaCliente;
			// Grace is the whole-day gap from base date to first due date, rounded by
			// Convert.ToInt32. A 45-day gap gives 45.
			condicoesBase.Carencia = Convert.ToInt32(condicoesBase.Vencimento1oData.Subtract(condicoesBase.DataBase).TotalDays);
			var politicaDespesa = new PoliticaDespesa();
			// A positive ValorTC adds one debited and financed expense item, either a fixed amount
			// or a percentage of the gross amount, depending on TipoValorTC. With ValorTC zero or
			// less, an empty policy is passed.
			if (pProduto.ValorTC > 0.0)
			{
				TELVOVIO.Modulos.DML.JDEnum.TipoCalculoDespesa tipoCalculoDespesa = TELVOVIO.Modulos.DML.JDEnum.TipoCalculoDespesa.ValorPraca;
				if (pProduto.TipoValorTC == TELVOVIO.BPOCartao.DML.TiposCartao.TipoValor.Percentual)
				{
					tipoCalculoDespesa = TELVOVIO.Modulos.DML.JDEnum.TipoCalculoDespesa.PercMontanteBruto;
				}
				politicaDespesa.Codigo = 1;
				politicaDespesa.Descricao = "POLÍTICA TC";
				politicaDespesa.Itens = new ItensPoliticaDespesa
				{
					new ItemPoliticaDespesa
					{
						Debita = true,
						Financia = true,
						TipoCalculo = tipoCalculoDespesa,
						PermiteIsentar = false,
						Valor = pProduto.ValorTC
					}
				};
			}
			var origensAuxiliares = new OrigensAuxiliares();
			var liberacoes = new Liberacoes();
			// Input rules: at least one of installment or financed value is required. Both are
			// allowed only for the financed-value method, which in turn requires both.
			if (condicoesBase.ValorParcela == 0.0 && condicoesBase.ValorFinanciado == 0.0)
			{
				throw new Exception("É obrigatório informar o Valor da Parcela ou o Valor Financiado para este tipo de Cálculo!");
			}
			if (condicoesBase.ValorParcela > 0.0 && condicoesBase.ValorFinanciado > 0.0 && tiposMetodoParaCalculo != TiposMetodoParaCalculo.TaxaEValorFinanciado)
			{
				throw new Exception("Favor informar apenas o Valor da Parcela ou o Valor Financiado para este tipo de Cálculo!");
			}
			if (condicoesBase.ValorParcela == 0.0 || condicoesBase.ValorFinanciado == 0.0)
			{
				if (tiposMetodoParaCalculo == TiposMetodoParaCalculo.TaxaEValorFinanciado)
				{
					throw new Exception("Favor informar o Valor da Parcela e o Valor Financiado para este tipo de Cálculo!");
				}
			}
			// For these methods the known value is kept and the other one is zeroed. The ValorMeta
			// argument names what the calculator should solve for.
			if (tiposMetodoParaCalculo == TiposMetodoParaCalculo.TaxaEValorParcela || tiposMetodoParaCalculo == TiposMetodoParaCalculo.TaxaDataParcela)
			{
				if (condicoesBase.ValorParcela > 0.0)
				{
					// This client branch finds the installment-to-principal ratio from a probe
					// with 10000 financed. It then scales the financed value to the requested
					// installment and recalculates. Example: a probe installment of 300.00 gives a
					// ratio of 0.03, so a requested 150.00 installment gives 5000.00 financed.
					if (Sigla.Cliente == Sigla.Clientes.Futura)
					{
						double valorParcela = condicoesBase.ValorParcela;
						condicoesBase.ValorParcela = 0.0;
						condicoesBase.ValorFinanciado = 10000.0;
						Simulacao simulacao = boCalcPropEmpr.Calcular(ValorMeta.ValorParcela, produto, regra, cliente, condicoesFinanciamento, politicaDespesa, origensAuxiliares, liberacoes, TiposCalculoTxCetAm.SemIOC);
						double num = Math.Round(((CondicoesFinanciamentoBase)simulacao).ValorParcela / ((CondicoesFinanciamentoBase)simulacao).ValorFinanciado, 6);
						condicoesBase.ValorFinanciado = Math.Round(valorParcela / num, 2);
						return new BoCalcPropEmpr().Calcular(ValorMeta.ValorParcela, produto, regra, cliente, condicoesFinanciamento, politicaDespesa, origensAuxiliares, liberacoes, TiposCalculoTxCetAm.SemIOC);
					}
					condicoesBase.ValorFinanciado = 0.0;
					return boCalcPropEmpr.Calcular(ValorMeta.ValorFinanciado, produto, regra, cliente, condicoesFinanciamento, politicaDespesa, origensAuxiliares, liberacoes, TiposCalculoTxCetAm.SemIOC);
				}
				condicoesBase.ValorParcela = 0.0;
				return boCalcPropEmpr.Calcular(ValorMeta.ValorParcela, produto, regra, cliente, condicoesFinanciamento, politicaDespesa, origensAuxiliares, liberacoes, TiposCalculoTxCetAm.SemIOC);
			}
			// The financed-value method has both amounts fixed and solves for the monthly client
			// rate.
			return boCalcPropEmpr.Calcular(ValorMeta.TaxaClienteAM, produto, regra, cliente, condicoesFinanciamento, politicaDespesa, origensAuxiliares, liberacoes, TiposCalculoTxCetAm.SemIOC);
		}

		/// <summary>
		/// Checks a withdrawal installment and amount against product, employer, limit and age
		/// rules. It throws on the first breach and otherwise returns a SimulacaoCartao holding
		/// only the proposal type, employer and product.
		/// </summary>
		public static SimulacaoCartao ValidarValorParcelaSaqueParcelado(TiposCartao.TipoProposta pTipoProposta, int pCodigoEmpregador, int pCodigoOrgao, int pCodigoProduto, int pIDTabela, double pValorRMC, double pValorParcela, double pValorSaque, double pValorLimite, DateTime pDataNascimento, DateTime pDataUltimoVencimentoProposta)
		{
			var boTabFin = new BoTabFin();
			TELVOVIO.BPOCartao.DML.Produto produto = new BoProduto().ConsultarProduto(pCodigoProduto);
			if (produto == null)
			{
				throw new Exception(string.Format("Produto {0} não localizado!", pCodigoProduto));
			}
			Empregador empregador = new BoEmpregador().ConsultarEmpregador(pCodigoEmpregador);
			if (empregador == null)
			{
				throw new Exception(string.Format("Empregador {0} não localizado!", pCodigoEmpregador));
			}
			// The table checks run only for a positive pIDTabela. The product must be linked to
			// the table with a matching proposal type.
			if (pIDTabela > 0)
			{
				TabFin tabFin = boTabFin.ConsultarTabelaFinanciamento_ID(pIDTabela);
				if (tabFin == null)
				{
					throw new Exception(string.Format("Tabela de Financiamento {0} não localizada!", pIDTabela));
				}
				IEnumerable<TabFinProduto> enumerable = from a in tabFin.Produtos
				where a.CodigoProduto == pCodigoProduto
				select a;
				if (enumerable == null || enumerable.Count() == 0)
				{
					throw new Exception(string.Format("Produto {0} não vinculado na tabela {1}!", pCodigoProduto, pIDTabela));
				}
				if (enumerable.Count((TabFinProduto x) => x.TipoProposta == pTipoProposta) <= 0)
				{
					throw new Exception(string.Format("Tipo de Proposta {0} não corresponde ao Tipo de Proposta cadastrado no Produto {1}!", pTipoProposta.ToString(), pCodigoProduto));
				}
			}
			var simulacaoCartao = new SimulacaoCartao();
			simulacaoCartao.TipoProposta = pTipoProposta;
			simulacaoCartao.DadosEmpregador = empregador;
			simulacaoCartao.DadosProduto = produto;
			// The installment cap is the withdrawal percentage of the margin: RMC 500 with 30
			// percent gives 150.00.
			double num = Math.Round(pValorRMC * produto.CartaoConsignado.PorcentagemSaqueComplementar / 100.0, 2);
			if (pValorParcela > num)
			{
				throw new Exception(string.Format("Valor da Parcela do saque não pode ultrapassar o limite de R$ {0}", Converter.FormataMonetario(new double?(num))));
			}
			if (pValorParcela < empregador.ValorMinimoParcela)
			{
				throw new Exception(string.Format("Valor da Parcela do saque não pode ser menor que o mínimo permitido pelo Empregador de R$ {0}", Converter.FormataMonetario(new double?(empregador.ValorMinimoParcela))));
			}
			if (pValorSaque < produto.CartaoConsignado.ValorMinimoSaqueComplementar)
			{
				throw new Exception("Valor do Saque é menor que o mínimo permitido pelo Produto!");
			}
			if (pValorSaque > produto.CartaoConsignado.ValorMaximoSaqueComplementar)
			{
				throw new Exception("Valor do Saque é maior que o máximo permitido pelo Produto!");
			}
			// Which amount is compared to pValorLimite depends on the product's withdrawal
			// calculation type: the requested amount or the installment.
			if (produto.TipoCalculoSaque == TiposCartao.TipoCalculoSaque.ValorSolicitado && pValorSaque > pValorLimite)
			{
				throw new Exception("Valor Solicitado é maior do que o limite disponível!");
			}
			if (produto.TipoCalculoSaque == TiposCartao.TipoCalculoSaque.ValorRMC && pValorParcela > pValorLimite)
			{
				throw new Exception("Valor da Parcela é maior do que o limite disponível!");
			}
			// If TipoValidacaoIdade is neither value, the age stays 0 and matches the first band
			// whose maximum is above zero.
			double num2 = 0.0;
			ProdutoIdade produtoIdade = null;
			ProdutoIdade produtoIdade2 = null;
			// Age is measured at today for DataBase and at the last due date for DataVencimento.
			if (produto.TipoValidacaoIdade == TiposCartao.TipoValidacaoIdade.DataBase)
			{
				num2 = CalcularIdadeCliente(pDataNascimento);
			}
			else if (produto.TipoValidacaoIdade == TiposCartao.TipoValidacaoIdade.DataVencimento)
			{
				num2 = CalcularIdadeCliente(pDataNascimento, pDataUltimoVencimentoProposta);
			}
			// Product bands apply only when the list is non-empty. Employer bands are checked in
			// addition whenever the employer does not defer to the product policy. Each uses the
			// first-greater-maximum rule.
			if (produto.LimitesIdadeSaque.Count > 0)
			{
				for (int i = 0; i < produto.LimitesIdadeSaque.Count; i++)
				{
					if (produto.LimitesIdadeSaque[i].IdadeMaxima > num2)
					{
						produtoIdade = produto.LimitesIdadeSaque[i];
						break;
					}
				}
				if (produtoIdade == null)
				{
					throw new Exception("Idade do cliente está fora das políticas do Produto!");
				}
			}
			if (!empregador.UtilizarPoliticaDeIdadeDoProduto)
			{
				for (int j = 0; j < empregador.LimitesIdade.Count; j++)
				{
					if (empregador.LimitesIdade[j].IdadeMaxima > num2)
					{
						produtoIdade2 = empregador.LimitesIdade[j];
						break;
					}
				}
				if (produtoIdade2 == null)
				{
					throw new Exception("Idade do cliente está fora das políticas do Empregador!");
				}
			}
			// Only product bands cap the withdrawal amount, and only in margin mode; the employer
			// band found above is used just for the age check.
			if (produto.TipoCalculoSaque == TiposCartao.TipoCalculoSaque.ValorRMC && produtoIdade != null && pValorSaque > produtoIdade.ValorMaximoOperacao)
			{
				throw new Exception(string.Format("Valor do Saque maior do que o permitido para a idade do cliente. Valor máximo: R$ {0}", Converter.FormataMonetario(new double?(produtoIdade.ValorMaximoOperacao))));
			}
			return simulacaoCartao;
		}

		public static DateTime RetornaDataBase(int pCodigoProduto)
		{
			var boProduto = new BoProduto();
			TELVOVIO.BPOCartao.DML.Produto produto = boProduto.ConsultarProduto(pCodigoProduto);
			if (produto == null)
			{
				throw new Exception(string.Format("Código do Produto {0} não localizado!", pCodigoProduto));
			}
			return BoCartaoConsignado.RetornaDataBase(produto);
		}

		/// <summary>
		/// Builds today's cut-off from HorarioCorte as "hour:minute". The default is 23:59 when the
		/// value is blank or has no colon. Example: "14:30" after 14:30 gives the next business day
		/// starting tomorrow; before it, the next business day starting today. Non-numeric parts
		/// make Convert.ToInt32 throw.
		/// </summary>
		public static DateTime RetornaDataBase(TELVOVIO.BPOCartao.DML.Produto pProduto)
		{
			int hour = 23;
			int minute = 59;
			if (!string.IsNullOrWhiteSpace(pProduto.HorarioCorte))
			{
				string[] array = pProduto.HorarioCorte.Split(new char[]
				{
					':'
				});
				if (array.Length > 1)
				{
					hour = Convert.ToInt32(array[0]);
					minute = Convert.ToInt32(array[1]);
				}
			}
			var dateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, 0);
			DateTime dataBase = Constantes.DataIndeterminada;
			if (DateTime.Now > dateTime)
			{
				dataBase = DiaUtil.ProximoDiaUtil(DateTime.Now.Date.AddDays(1.0));
			}
			else
			{
				dataBase = DiaUtil.ProximoDiaUtil(DateTime.Now.Date);
			}
			return dataBase;
		}

		/// <summary>
		/// Starts one month after the base date and adds a further month when the base day is past
		/// the cut-off day. It then adds the grace months and moves to that month's last day. The
		/// due day is capped at that day count. Example: base day 20, cut-off 15, grace 0 lands two
		/// months ahead. A due day of 31 in a 30-day month becomes 30.
		/// </summary>
		public static DateTime RetornaData1Vcto(int pDiaCorte, int pFaixaDeCarencia, int pDiaVencimento, DateTime pDataBase)
		{
			int num = pDiaCorte;
			int num2 = pFaixaDeCarencia;
			int num3 = pDiaVencimento;
			DateTime dateTime = pDataBase.AddMonths(1);
			if (pDataBase.Day > num)
			{
				dateTime = dateTime.AddMonths(1);
			}
			dateTime = dateTime.AddMonths(num2);
			dateTime = dateTime.UltimoDiaDoMes(0);
			if (num3 > dateTime.UltimoDiaDoMes(0).Day)
			{
				num3 = dateTime.UltimoDiaDoMes(0).Day;
			}
			// The result is rebuilt from text as day/month/year through
			// Converter.StringToDatetimeISO, so it carries no time part.
			return Converter.StringToDatetimeISO(string.Concat(new object[]
			{
				Convert.ToString(num3).PadLeft(2, '0'),
				"/",
				dateTime.Month.ToString().PadLeft(2, '0'),
				"/",
				dateTime.Year
			}));
		}

		/// <summary>
		/// Loads the employer and applies its cut-off day, grace and due day. A missing employer
		/// would fail here with a null reference.
		/// </summary>
		public static DateTime RetornaData1Vcto(int pCodigoEmpregador, DateTime pDataBase)
		{
			var boEmpregador = new BoEmpregador();
			Empregador empregador = boEmpregador.ConsultarEmpregador(pCodigoEmpregador);
			return BoCartaoConsignado.RetornaData1Vcto(empregador.DiaCorte, empregador.FaixaDeCarencia, empregador.DiaVencimento, pDataBase);
		}

		/// <summary>
		/// Subtracts years and removes one if this year's birthday has not yet come. Someone
		/// turning 40 tomorrow gets 39. A 29 February birth in a non-leap year counts from 28
		/// February, because AddYears moves it there.
		/// </summary>
		public static int CalcularIdadeCliente(DateTime pDataNascimento)
		{
			int num = DateTime.Now.Year - pDataNascimento.Year;
			if (DateTime.Now.Date < pDataNascimento.Date.AddYears(num))
			{
				num--;
			}
			return num;
		}

		/// <summary>
		/// Same rule, measured at the last due date instead of today, so a loan ending after a
		/// birthday uses the older age.
		/// </summary>
		public static int CalcularIdadeCliente(DateTime pDataNascimento, DateTime pDataUltimoVencimento)
		{
			int num = pDataUltimoVencimento.Year - pDataNascimento.Year;
			if (pDataUltimoVencimento.Date < pDataNascimento.Date.AddYears(num))
			{
				num--;
			}
			return num;
		}

		/// <summary>
		/// Returns an empty PropostaSeguro when ValorRegraSeguro is not positive. Otherwise the
		/// insured amount is the financed value capped at ValorMaximoSegurado. The premium is
		/// either the fixed rule value or that percentage of the insured amount, and the IOF is
		/// 0.38 percent of the premium. Example: insured 10000 at 1 percent gives premium 100.00
		/// and IOF 0.38.
		/// </summary>
		public static PropostaSeguro CalcularSeguroProposta(TELVOVIO.BPOCartao.DML.Produto pProduto, double pValorFinanciado)
		{
			var propostaSeguro = new PropostaSeguro();
			if (pProduto.ValorRegraSeguro > 0.0)
			{
				propostaSeguro.ValorSegurado = ((pValorFinanciado > pProduto.ValorMaximoSegurado) ? pProduto.ValorMaximoSegurado : pValorFinanciado);
				propostaSeguro.ValorSeguro = ((pProduto.TipoValorSeguro == TiposCartao.TipoValor.Fixo) ? pProduto.ValorRegraSeguro : (Math.Round(propostaSeguro.ValorSegurado * pProduto.ValorRegraSeguro / 100.0, 2)));
				propostaSeguro.ValorIOFSeguro = Math.Round(propostaSeguro.ValorSeguro * 0.38 / 100.0, 2);
			}
			return propostaSeguro;
		}

		/// <summary>
		/// Final checks after limits are settled: the margin must reach the employer minimum, the
		/// limit must reach the product minimum, and the age must lie within the product's
		/// inclusive age range.
		/// </summary>
		private static void ValidarSimulacao(SimulacaoCartao pSimulacaoCartao)
		{
			if (pSimulacaoCartao.ValorRMC < pSimulacaoCartao.DadosEmpregador.ValorMinimoParcela)
			{
				throw new Exception(string.Format("Valor RMC é menor que o mínimo permitido pelo Empregador! Valor mínimo: R$ {0}", Converter.FormataMonetario(new double?(pSimulacaoCartao.DadosEmpregador.ValorMinimoParcela))));
			}
			if (pSimulacaoCartao.LimiteCartao < pSimulacaoCartao.DadosProduto.ValorMinimoOperacao)
			{
				throw new Exception(string.Format("Limite do Cartão é menor que o mínimo permitido pelo Produto! Valor mínimo: R$ {0}", Converter.FormataMonetario(new double?(pSimulacaoCartao.DadosProduto.ValorMinimoOperacao))));
			}
			if (pSimulacaoCartao.IdadeCliente < pSimulacaoCartao.DadosProduto.IdadeMinima || pSimulacaoCartao.IdadeCliente > pSimulacaoCartao.DadosProduto.IdadeMaxima)
			{
				throw new Exception("Idade do cliente está fora da Política de Idade do Produto!");
			}
		}

		/// <summary>
		/// Returns false on every path. A breach is reported only by throwing, and proposal types
		/// outside the listed card types, a missing product or a missing proposal list skip all
		/// checks.
		/// </summary>
		public static bool ValidarQuantidadeMaximaDeContratos(int pCodigoProduto, int pCodigoEmpregador, TiposCartao.TipoProposta pTipoProposta, string pCPF, string pMatricula, List<PropostaRefin> pListaRefin)
		{
			if (pTipoProposta != TiposCartao.TipoProposta.CartaoMaisSaqueRotativo && pTipoProposta != TiposCartao.TipoProposta.CartaoMaisSaqueParcelado && pTipoProposta != TiposCartao.TipoProposta.CartaoDeCredito && pTipoProposta != TiposCartao.TipoProposta.CartaoCompraDeDivida && pTipoProposta != TiposCartao.TipoProposta.CartaoSaqueRefin && pTipoProposta != TiposCartao.TipoProposta.CartaoSaqueRefinExterno)
			{
				return false;
			}
			var boProduto = new BoProduto();
			var boEmpregador = new BoEmpregador();
			var boProposta = new BoProposta();
			TELVOVIO.BPOCartao.DML.Produto produto = boProduto.ConsultarProduto(pCodigoProduto);
			Empregador empregador = boEmpregador.ConsultarEmpregador(pCodigoEmpregador);
			Propostas propostaEsteira = boProposta.ConsultarPropostaEsteira(pCPF, pMatricula, TiposCartao.TipoSituacaoProposta.Total);
			if (produto == null || propostaEsteira == null)
			{
				return false;
			}
			int num = 0;
			// When refinanced contracts are supplied, any of their contract numbers already in a
			// refin proposal in progress blocks the new one. For refin types, their count is also
			// subtracted from the totals below, so contracts being replaced do not count against
			// the maximum.
			if (pListaRefin != null && pListaRefin.Count > 0)
			{
				List<TELVOVIO.BPOCartao.DML.Proposta> _propostasRefin = (from a in propostaEsteira
				where a.TipoProposta == TiposCartao.TipoProposta.CartaoSaqueRefin || a.TipoProposta == TiposCartao.TipoProposta.CartaoSaqueRefinExterno
				select a).ToList<TELVOVIO.BPOCartao.DML.Proposta>();
				if (_propostasRefin != null && _propostasRefin.Count > 0 && pListaRefin.Exists((PropostaRefin a) => _propostasRefin.Exists((TELVOVIO.BPOCartao.DML.Proposta b) => b.DadosRefin.Exists((PropostaRefin c) => c.NumeroContrato == a.NumeroContrato))))
				{
					throw new Exception("Já existe uma proposta de refin em andamento para os contratos selecionados! Não será possível seguir com a digitação!");
				}
				if (pTipoProposta == TiposCartao.TipoProposta.CartaoSaqueRefin || pTipoProposta == TiposCartao.TipoProposta.CartaoSaqueRefinExterno)
				{
					num = pListaRefin.Count;
				}
			}
			var list = new List<TELVOVIO.BPOCartao.DML.Proposta>();
			// The product's counting scope picks which existing proposals count. Matricula scopes
			// with an empty matricula leave the list empty, so nothing is counted.
			switch (produto.TipoDeQuantidadeDeOperacoes)
			{
			case TiposCartao.TipoQuantidadeDeOperacoes.CPF:
				list = propostaEsteira;
				break;
			case TiposCartao.TipoQuantidadeDeOperacoes.CPF_Empregador:
				list = propostaEsteira.FindAll((TELVOVIO.BPOCartao.DML.Proposta x) => x.CodigoEmpregador == pCodigoEmpregador);
				break;
			case TiposCartao.TipoQuantidadeDeOperacoes.CPF_Matricula:
				if (!string.IsNullOrEmpty(pMatricula))
				{
					list = propostaEsteira.FindAll((TELVOVIO.BPOCartao.DML.Proposta x) => x.Matricula == pMatricula);
				}
				break;
			case TiposCartao.TipoQuantidadeDeOperacoes.CPF_Matricula_Empregador:
				if (!string.IsNullOrEmpty(pMatricula))
				{
					list = propostaEsteira.FindAll((TELVOVIO.BPOCartao.DML.Proposta x) => x.Matricula == pMatricula && x.CodigoEmpregador == pCodigoEmpregador);
				}
				break;
			}
			// Counts proposals in scope with the same employer and with the same product. Example:
			// 3 matching product proposals, 1 refin contract and a maximum of 2 give 2, which
			// reaches the limit and throws.
			int num2 = list.Count((TELVOVIO.BPOCartao.DML.Proposta x) => x.CodigoEmpregador == pCodigoEmpregador) - num;
			int num3 = list.Count((TELVOVIO.BPOCartao.DML.Proposta x) => x.CodigoProduto == pCodigoProduto) - num;
			if (produto.QuantidadeDeContratos > 0 && num3 > 0 && num3 >= produto.QuantidadeDeContratos)
			{
				throw new Exception(BoCartaoConsignado.RetornaErroValidacaoCPF(pCPF, pMatricula, "Produto"));
			}
			if (empregador.QuantidadeDeContratos > 0 && num2 > 0 && num2 >= empregador.QuantidadeDeContratos)
			{
				throw new Exception(BoCartaoConsignado.RetornaErroValidacaoCPF(pCPF, pMatricula, "Empregador"));
			}
			return false;
		}

		/// <summary>
		/// Builds the maximum-contracts message naming the product or employer and including the
		/// CPF and matricula only when present.
		/// </summary>
		private static string RetornaErroValidacaoCPF(string pCPF, string pMatricula, string EmpregadorProduto)
		{
			if (string.IsNullOrEmpty(pCPF) && string.IsNullOrEmpty(pMatricula))
			{
				return string.Format("Cliente já possui o número máximo de Operações permitidas pelo {0}!", EmpregadorProduto);
			}
			if (string.IsNullOrEmpty(pMatricula))
			{
				return string.Format("Cliente com CPF {1} já possui o número máximo de Operações permitidas pelo {0}!", EmpregadorProduto, pCPF);
			}
			return string.Format("Cliente com CPF {1} e matrícula {2} já possui o número máximo de Operações permitidas pelo {0}!", new object[]
			{
				EmpregadorProduto,
				pCPF,
				pMatricula
			});
		}

		/// <summary>
		/// Writes a Debug-level NLog event under the method name with an IsApiLog property of
		/// "false".
		/// </summary>
		private static void GravarLog(string metodo, string mensagem)
		{
			NLog.Logger currentClassLogger = NLog.LogManager.GetCurrentClassLogger();
			NLog.LogEventInfo logEventInfo = new NLog.LogEventInfo(NLog.LogLevel.Debug, "BoCartaoConsignado." + metodo, mensagem);
			logEventInfo.Properties["IsApiLog"] = "false";
			currentClassLogger.Log(logEventInfo);
		}
	}
}
