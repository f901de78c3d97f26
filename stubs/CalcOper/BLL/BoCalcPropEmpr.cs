// Stand-in for the maker's TELVOVIO.CalcOper pricing library: the loan pricing of a fixed-rate loan with equal monthly installments (written from this project's callers).
using System;
using TELVOVIO.CalcOper.DML;

namespace TELVOVIO.CalcOper.BLL
{
	/// <summary>
	/// Prices a fixed-rate loan paid in equal monthly installments (Price table).
	/// </summary>
	/// <remarks>
	/// <para>With i the monthly rate (<see cref="CondicoesFinanciamentoBase.TaxaCliente"/> / 100),
	/// n installments and d1 the days of the first period, installment k (k = 1..n) falls
	/// t(k) = d1/30 + (k - 1) months after the base date, and the annuity factor is</para>
	/// <code>F(i) = sum over k = 1..n of (1 + i)^(-t(k))</code>
	/// <para>so that ValorFinanciado = ValorParcela × F(i). With d1 = 30 this is the plain Price
	/// formula F(i) = (1 - (1 + i)^-n) / i, i.e. PMT = PV × i / (1 - (1 + i)^-n); with i = 0, F = n.
	/// A longer or shorter first period carries its interest pro rata (compound, 30-day month).</para>
	/// <para>d1 is <c>Regra.TaxaPrazos.DiasPrimeiroVencimentoCarenciaFixa</c> when that is above 0,
	/// and otherwise the calendar days from <see cref="CondicoesFinanciamentoBase.DataBase"/> to
	/// <see cref="CondicoesFinanciamentoBase.Vencimento1oData"/>.</para>
	/// <para>Not priced by this stand-in: credit tax (IOF), the expense policy, the releases, the
	/// progressive principal rule and the CET; the callers read none of them back.</para>
	/// </remarks>
	public class BoCalcPropEmpr
	{
		#region [ Constantes ]

		/// <summary>Days in the month the first period is measured with.</summary>
		private const double DiasMes = 30.0;

		/// <summary>Iterations allowed to the rate solver.</summary>
		private const int MaximoIteracoes = 200;

		#endregion

		#region [ Calcular ]

		/// <summary>
		/// Solves the value named by <paramref name="pValorMeta"/> from the other terms in
		/// <paramref name="pCondicoes"/> and returns a new <see cref="Simulacao"/> with the terms,
		/// the solved value and the days of the first period in Carencia. The input terms are left as they were.
		/// </summary>
		/// <remarks>
		/// <list type="bullet">
		/// <item><see cref="ValorMeta.ValorParcela"/>: ValorParcela = round(ValorFinanciado / F(i), 2).</item>
		/// <item><see cref="ValorMeta.ValorFinanciado"/>: ValorFinanciado = round(ValorParcela × F(i), 2).</item>
		/// <item><see cref="ValorMeta.TaxaClienteAM"/>: TaxaCliente = 100 × the i ≥ 0 with
		/// ValorParcela × F(i) = ValorFinanciado (Newton's method kept inside a bisection bracket).</item>
		/// </list>
		/// </remarks>
		/// <param name="pValorMeta">Value to solve for.</param>
		/// <param name="pProduto">Product; not used in the pricing.</param>
		/// <param name="pRegra">Rule; only <c>TaxaPrazos.DiasPrimeiroVencimentoCarenciaFixa</c> is used. May be null.</param>
		/// <param name="pCliente">Client; not used in the pricing.</param>
		/// <param name="pCondicoes">Terms of the loan.</param>
		/// <param name="pPoliticaDespesa">Expense policy; not used in the pricing.</param>
		/// <param name="pOrigensAuxiliares">Auxiliary sources; not used in the pricing.</param>
		/// <param name="pLiberacoes">Releases; not used in the pricing. Typed <c>object</c> because the
		/// callers pass their own TELVOVIO.BPOCartao.DML.Liberacoes, which this library cannot reference.</param>
		/// <param name="pTipoCalculoTxCetAm">How the CET would be taken; no CET is computed.</param>
		public Simulacao Calcular(ValorMeta pValorMeta, Produto pProduto, Regra pRegra, Cliente pCliente, CondicoesFinanciamento pCondicoes, PoliticaDespesa pPoliticaDespesa, OrigensAuxiliares pOrigensAuxiliares, object pLiberacoes, TiposCalculoTxCetAm pTipoCalculoTxCetAm)
		{
			if (pCondicoes == null)
			{
				throw new ArgumentNullException("pCondicoes");
			}
			if (pCondicoes.QuantidadeParcelas <= 0)
			{
				throw new Exception("A Quantidade de Parcelas deve ser maior que zero!");
			}
			int dias = DiasPrimeiroPeriodo(pRegra, pCondicoes);
			if (dias <= 0)
			{
				throw new Exception("A data do 1º Vencimento deve ser posterior à Data Base!");
			}
			var simulacao = new Simulacao
			{
				DataBase = pCondicoes.DataBase,
				Vencimento1oTipo = pCondicoes.Vencimento1oTipo,
				Vencimento1oData = pCondicoes.Vencimento1oData,
				QuantidadeParcelas = pCondicoes.QuantidadeParcelas,
				ValorParcela = pCondicoes.ValorParcela,
				ValorFinanciado = pCondicoes.ValorFinanciado,
				TaxaCliente = pCondicoes.TaxaCliente,
				Carencia = dias
			};
			double taxa = pCondicoes.TaxaCliente / 100.0;
			switch (pValorMeta)
			{
				case ValorMeta.ValorParcela:
					ValidarTaxa(taxa);
					if (pCondicoes.ValorFinanciado <= 0.0)
					{
						throw new Exception("É obrigatório informar o Valor Financiado para calcular o Valor da Parcela!");
					}
					simulacao.ValorParcela = Math.Round(pCondicoes.ValorFinanciado / FatorAnuidade(taxa, pCondicoes.QuantidadeParcelas, dias), 2);
					break;
				case ValorMeta.ValorFinanciado:
					ValidarTaxa(taxa);
					if (pCondicoes.ValorParcela <= 0.0)
					{
						throw new Exception("É obrigatório informar o Valor da Parcela para calcular o Valor Financiado!");
					}
					simulacao.ValorFinanciado = Math.Round(pCondicoes.ValorParcela * FatorAnuidade(taxa, pCondicoes.QuantidadeParcelas, dias), 2);
					break;
				case ValorMeta.TaxaClienteAM:
					if (pCondicoes.ValorParcela <= 0.0 || pCondicoes.ValorFinanciado <= 0.0)
					{
						throw new Exception("É obrigatório informar o Valor da Parcela e o Valor Financiado para calcular a Taxa!");
					}
					simulacao.TaxaCliente = 100.0 * CalcularTaxa(pCondicoes.ValorParcela, pCondicoes.ValorFinanciado, pCondicoes.QuantidadeParcelas, dias);
					break;
				default:
					throw new Exception(string.Format("Valor Meta {0} não suportado!", pValorMeta));
			}
			return simulacao;
		}

		#endregion

		#region [ Cálculo ]

		/// <summary>
		/// Days of the first period: the rule's fixed grace when above 0, otherwise the calendar days
		/// from the base date to the first due date.
		/// </summary>
		private static int DiasPrimeiroPeriodo(Regra pRegra, CondicoesFinanciamentoBase pCondicoes)
		{
			if (pRegra != null && pRegra.TaxaPrazos != null && pRegra.TaxaPrazos.DiasPrimeiroVencimentoCarenciaFixa > 0)
			{
				return pRegra.TaxaPrazos.DiasPrimeiroVencimentoCarenciaFixa;
			}
			return (int)pCondicoes.Vencimento1oData.Date.Subtract(pCondicoes.DataBase.Date).TotalDays;
		}

		private static void ValidarTaxa(double pTaxa)
		{
			if (pTaxa < 0.0 || double.IsNaN(pTaxa) || double.IsInfinity(pTaxa))
			{
				throw new Exception("A Taxa do Cliente não pode ser negativa!");
			}
		}

		/// <summary>
		/// F(i) = sum over k = 1..n of (1 + i)^(-(d1/30 + k - 1)): the financed amount that an
		/// installment of 1 pays off.
		/// </summary>
		private static double FatorAnuidade(double pTaxa, int pQuantidadeParcelas, int pDias)
		{
			double fator = 0.0;
			double primeiro = pDias / DiasMes;
			for (int k = 1; k <= pQuantidadeParcelas; k++)
			{
				fator += Math.Pow(1.0 + pTaxa, -(primeiro + k - 1));
			}
			return fator;
		}

		/// <summary>
		/// dF/di = sum over k of -t(k) × (1 + i)^(-t(k) - 1).
		/// </summary>
		private static double DerivadaFatorAnuidade(double pTaxa, int pQuantidadeParcelas, int pDias)
		{
			double derivada = 0.0;
			double primeiro = pDias / DiasMes;
			for (int k = 1; k <= pQuantidadeParcelas; k++)
			{
				double t = primeiro + k - 1;
				derivada -= t * Math.Pow(1.0 + pTaxa, -t - 1.0);
			}
			return derivada;
		}

		/// <summary>
		/// The monthly rate i ≥ 0 (as a fraction) with g(i) = ValorParcela × F(i) - ValorFinanciado = 0.
		/// g falls as i grows, so the root is bracketed by [0, hi] with hi doubled from 1 until g(hi) &lt; 0;
		/// Newton steps are taken inside the bracket, and a bisection step whenever Newton would leave it.
		/// </summary>
		private static double CalcularTaxa(double pValorParcela, double pValorFinanciado, int pQuantidadeParcelas, int pDias)
		{
			double g0 = pValorParcela * pQuantidadeParcelas - pValorFinanciado;
			if (g0 < 0.0)
			{
				throw new Exception("A soma das Parcelas é menor que o Valor Financiado: não há taxa para estes valores!");
			}
			if (g0 == 0.0)
			{
				return 0.0;
			}
			double baixo = 0.0;
			double alto = 1.0;
			while (pValorParcela * FatorAnuidade(alto, pQuantidadeParcelas, pDias) - pValorFinanciado > 0.0)
			{
				alto *= 2.0;
				if (alto > 1.0e6)
				{
					throw new Exception("Não foi possível calcular a Taxa para estes valores!");
				}
			}
			double taxa = (baixo + alto) / 2.0;
			for (int iteracao = 0; iteracao < MaximoIteracoes; iteracao++)
			{
				double g = pValorParcela * FatorAnuidade(taxa, pQuantidadeParcelas, pDias) - pValorFinanciado;
				if (g == 0.0)
				{
					return taxa;
				}
				if (g > 0.0)
				{
					baixo = taxa;
				}
				else
				{
					alto = taxa;
				}
				double derivada = pValorParcela * DerivadaFatorAnuidade(taxa, pQuantidadeParcelas, pDias);
				double proxima = (derivada != 0.0) ? taxa - g / derivada : double.NaN;
				if (double.IsNaN(proxima) || proxima <= baixo || proxima >= alto)
				{
					proxima = (baixo + alto) / 2.0;
				}
				if (Math.Abs(proxima - taxa) < 1.0e-15 || alto - baixo < 1.0e-15)
				{
					return proxima;
				}
				taxa = proxima;
			}
			return taxa;
		}

		#endregion
	}
}
