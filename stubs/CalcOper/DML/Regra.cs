// Stand-in for the maker's TELVOVIO.CalcOper pricing library: the pricing rule and its parts (written from this project's callers).
using System;
using System.Collections.Generic;

namespace TELVOVIO.CalcOper.DML
{
    #region [ Regra ]

    /// <summary>
    /// A pricing rule. A new rule has every part built, so callers can set
    /// <c>regra.TaxaPrazos.Vencimento.DiaDebito</c> and the like straight away.
    /// </summary>
    public class Regra
    {
        public Regra()
        {
            TaxaPrazos = new RegraTaxaPrazos();
            Principal = new RegraPrincipal();
        }

        /// <summary>Rates, terms, due dates and credit tax.</summary>
        public RegraTaxaPrazos TaxaPrazos { get; set; }

        /// <summary>How the principal is computed.</summary>
        public RegraPrincipal Principal { get; set; }
    }

    /// <summary>Rates, terms, due dates and credit tax of a rule.</summary>
    public class RegraTaxaPrazos
    {
        public RegraTaxaPrazos()
        {
            Vencimento = new RegraVencimento();
            Taxas = new TaxasRegra();
        }

        /// <summary>Credit tax (IOF) of the rule.</summary>
        public RegraIOF Iof { get; set; }

        /// <summary>Which inputs the calculation starts from.</summary>
        public TiposMetodoParaCalculo MetodoCalculo { get; set; }

        /// <summary>
        /// When above 0, the first period is priced as this many days whatever the first due date is.
        /// </summary>
        public int DiasPrimeiroVencimentoCarenciaFixa { get; set; }

        /// <summary>Whether the rate must fall in a rate range of <see cref="Taxas"/>.</summary>
        public bool ValidaTaxaAPFaixaTaxa { get; set; }

        /// <summary>Whether the client's own rate is used.</summary>
        public bool UtilizarPropriaTaxaCL { get; set; }

        /// <summary>Due date settings.</summary>
        public RegraVencimento Vencimento { get; set; }

        /// <summary>Rate table of the rule.</summary>
        public TaxasRegra Taxas { get; set; }
    }

    /// <summary>Due date settings of a rule.</summary>
    public class RegraVencimento
    {
        /// <summary>Spacing of the due dates.</summary>
        public TiposPeriodicidadeVencimento PeriodicidadeVencimento { get; set; }

        /// <summary>Decimal places kept in the calculation.</summary>
        public int NumeroDecimais { get; set; }

        /// <summary>How the due dates are worked out.</summary>
        public TiposCalculoParaVencimento CalculoParaVencimento { get; set; }

        /// <summary>Day of the month the installment is debited.</summary>
        public byte DiaDebito { get; set; }

        /// <summary>Payroll cut-off.</summary>
        public ParametroFechamentoFolha FechamentoFolha { get; set; }

        /// <summary>Business ("DU") or calendar ("DC") days for the cut-off.</summary>
        public string DuDcFechamento { get; set; }

        /// <summary>Grace ranges, in months, after the payroll cut-off.</summary>
        public FaixasCarencia FaixaCarenciaFolhaPagamento { get; set; }

        /// <summary>Business ("DU") or calendar ("DC") days for the payroll cut-off.</summary>
        public string DuDcFechamentoFolha { get; set; }
    }

    /// <summary>How a rule computes the principal.</summary>
    public class RegraPrincipal
    {
        /// <summary>Principal calculation type.</summary>
        public TiposRegraCalculo TipoCalculo { get; set; }
    }

    #endregion

    #region [ IOF ]

    /// <summary>Credit tax (IOF) of a rule.</summary>
    public class RegraIOF
    {
        /// <summary>The tax itself.</summary>
        public IOC IocRegra { get; set; }

        /// <summary>Tax regime.</summary>
        public TELVOVIO.Modulos.DML.TipoIOC Tipo { get; set; }
    }

    /// <summary>Credit tax: whether it is financed or debited, its regime and its value.</summary>
    public class IOC
    {
        /// <summary>Whether the tax is added to the financed amount.</summary>
        public bool Financia { get; set; }

        /// <summary>Whether the tax is debited.</summary>
        public bool Debita { get; set; }

        /// <summary>Tax regime.</summary>
        public TELVOVIO.Modulos.DML.TipoIOC TipoIOC { get; set; }

        /// <summary>Tax value.</summary>
        public double Valor { get; set; }
    }

    #endregion

    #region [ Taxas ]

    /// <summary>Rate table of a rule: rate lines, and rates by validity date.</summary>
    public class TaxasRegra : List<TaxaRegra>
    {
        public TaxasRegra()
        {
            FaixasValidade = new List<TaxasPorValidade>();
        }

        /// <summary>Rates by validity date.</summary>
        public List<TaxasPorValidade> FaixasValidade { get; set; }
    }

    /// <summary>One rate line: the installment range and rate range it covers, and its rate.</summary>
    public class TaxaRegra
    {
        /// <summary>Installment counts covered.</summary>
        public FaixaParcelas FaixaParcela { get; set; }

        /// <summary>Rates accepted.</summary>
        public FaixaTaxas FaixaTaxas { get; set; }

        /// <summary>Table rate, % a month.</summary>
        public double TaxaTabelao { get; set; }
    }

    /// <summary>Installment count ranges.</summary>
    public class FaixaParcelas : List<FaixaParcela>
    {
    }

    /// <summary>An installment count range, both ends included.</summary>
    public class FaixaParcela
    {
        public int Inicial { get; set; }

        public int Final { get; set; }
    }

    /// <summary>Rate ranges.</summary>
    public class FaixaTaxas : List<FaixaTaxa>
    {
    }

    /// <summary>A rate range (% a month), both ends included.</summary>
    public class FaixaTaxa
    {
        public double Inicial { get; set; }

        public double Final { get; set; }
    }

    /// <summary>Rates by validity date.</summary>
    public class TaxasPorValidade : List<TaxaPorValidade>
    {
    }

    /// <summary>A rate valid until a date, for a rate range written as "0,01-999,00".</summary>
    public class TaxaPorValidade
    {
        public string FaixaTaxa { get; set; }

        public DateTime Validade { get; set; }

        public double Taxa { get; set; }
    }

    #endregion

    #region [ Vencimento ]

    /// <summary>Payroll cut-off: how it is set and its fixed day.</summary>
    public class ParametroFechamentoFolha
    {
        public TiposFechamentoFolha FechamentoFolha { get; set; }

        public byte DiaFechamentoFixoFolha { get; set; }
    }

    /// <summary>Grace ranges.</summary>
    public class FaixasCarencia : List<FaixaCarencia>
    {
    }

    /// <summary>A grace range, both ends included.</summary>
    public class FaixaCarencia
    {
        public short Inicial { get; set; }

        public short Final { get; set; }
    }

    #endregion
}
