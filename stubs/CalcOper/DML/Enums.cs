// Stand-in for the maker's TELVOVIO.CalcOper pricing library: its enums (written from this project's callers).
namespace TELVOVIO.CalcOper.DML
{
    // Only the members the callers name. Each enum starts at 1, so a field that was never set
    // (0) is told apart from every named member.

    #region [ ValorMeta ]

    /// <summary>
    /// The value that <see cref="TELVOVIO.CalcOper.BLL.BoCalcPropEmpr.Calcular"/> solves for.
    /// </summary>
    public enum ValorMeta
    {
        /// <summary>The installment, from the financed amount and the rate.</summary>
        ValorParcela = 1,
        /// <summary>The financed amount, from the installment and the rate.</summary>
        ValorFinanciado = 2,
        /// <summary>The client's monthly rate (% a.m.), from the installment and the financed amount.</summary>
        TaxaClienteAM = 3
    }

    #endregion

    #region [ TiposMetodoParaCalculo ]

    /// <summary>Which inputs a rule's calculation starts from.</summary>
    public enum TiposMetodoParaCalculo
    {
        /// <summary>Rate and installment.</summary>
        TaxaEValorParcela = 1,
        /// <summary>Rate, date and installment.</summary>
        TaxaDataParcela = 2,
        /// <summary>Rate and financed amount.</summary>
        TaxaEValorFinanciado = 3
    }

    #endregion

    #region [ TiposCalculoTxCetAm ]

    /// <summary>How the monthly total effective cost (CET a.m.) is taken.</summary>
    public enum TiposCalculoTxCetAm
    {
        /// <summary>Without the credit tax.</summary>
        SemIOC = 1
    }

    #endregion

    #region [ Tipo1oVencimento ]

    /// <summary>How the first due date is given.</summary>
    public enum Tipo1oVencimento
    {
        /// <summary>As a date (<see cref="CondicoesFinanciamentoBase.Vencimento1oData"/>).</summary>
        Data = 1
    }

    #endregion

    #region [ TiposMoraProduto ]

    /// <summary>How a product charges late interest.</summary>
    public enum TiposMoraProduto
    {
        /// <summary>By the interest method.</summary>
        MetodoJuros = 1
    }

    #endregion

    #region [ TiposPeriodicidadeVencimento ]

    /// <summary>Spacing of the due dates.</summary>
    public enum TiposPeriodicidadeVencimento
    {
        /// <summary>Monthly.</summary>
        Mensal = 1
    }

    #endregion

    #region [ TiposCalculoParaVencimento ]

    /// <summary>How the due dates are worked out.</summary>
    public enum TiposCalculoParaVencimento
    {
        /// <summary>The standard way.</summary>
        Padrao = 1
    }

    #endregion

    #region [ TiposFechamentoFolha ]

    /// <summary>How the payroll cut-off is set.</summary>
    public enum TiposFechamentoFolha
    {
        /// <summary>A fixed day of the payroll, the first due falling after it.</summary>
        DiaFixoFolhaPosterior = 1
    }

    #endregion

    #region [ TiposRegraCalculo ]

    /// <summary>How a rule computes the principal.</summary>
    public enum TiposRegraCalculo
    {
        /// <summary>Progressive.</summary>
        Progressiva = 1
    }

    #endregion
}
