// Stand-in for the maker's TELVOVIO.CalcOper pricing library: the loan conditions and the simulation result (written from this project's callers).
using System;

namespace TELVOVIO.CalcOper.DML
{
    #region [ CondicoesFinanciamentoBase ]

    /// <summary>
    /// The terms of a loan: base date, first due date, number of monthly installments, installment,
    /// financed amount and the client's monthly rate. The calculator reads them and fills in the one
    /// named by <see cref="ValorMeta"/>.
    /// </summary>
    public class CondicoesFinanciamentoBase
    {
        /// <summary>Date the money is released; interest runs from it.</summary>
        public DateTime DataBase { get; set; }

        /// <summary>How the first due date is given.</summary>
        public Tipo1oVencimento Vencimento1oTipo { get; set; }

        /// <summary>First due date; the next ones follow monthly.</summary>
        public DateTime Vencimento1oData { get; set; }

        /// <summary>Number of equal monthly installments.</summary>
        public int QuantidadeParcelas { get; set; }

        /// <summary>Installment value.</summary>
        public double ValorParcela { get; set; }

        /// <summary>Financed amount (present value of the installments at the base date).</summary>
        public double ValorFinanciado { get; set; }

        /// <summary>Client's monthly rate in percent (2.0 means 2% a month).</summary>
        public double TaxaCliente { get; set; }

        /// <summary>Days from the base date to the first due date.</summary>
        public int Carencia { get; set; }
    }

    #endregion

    #region [ CondicoesFinanciamento ]

    /// <summary>The terms handed to the calculator.</summary>
    public class CondicoesFinanciamento : CondicoesFinanciamentoBase
    {
    }

    #endregion

    #region [ Simulacao ]

    /// <summary>
    /// The priced loan: the input terms with the solved value filled in, and
    /// <see cref="CondicoesFinanciamentoBase.Carencia"/> set to the days the first period was priced with.
    /// </summary>
    public class Simulacao : CondicoesFinanciamentoBase
    {
    }

    #endregion
}
