// Stand-in for the maker's TELVOVIO.CalcOper pricing library: product, client, expense policy and auxiliary sources handed to the calculator (written from this project's callers).
using System.Collections.Generic;

namespace TELVOVIO.CalcOper.DML
{
    #region [ Produto ]

    /// <summary>The calculator's view of a product (not TELVOVIO.BPOCartao.DML.Produto).</summary>
    public class Produto
    {
        public ProdutoCondicoes Condicoes { get; set; }
    }

    /// <summary>Conditions of a product.</summary>
    public class ProdutoCondicoes
    {
        /// <summary>How late interest is charged.</summary>
        public TiposMoraProduto MoraTipo { get; set; }
    }

    #endregion

    #region [ Cliente ]

    /// <summary>The calculator's view of a client (not TELVOVIO.BPOCartao.DML.Cliente). The callers set nothing on it.</summary>
    public class Cliente
    {
    }

    #endregion

    #region [ OrigensAuxiliares ]

    /// <summary>Auxiliary sources of a calculation. The callers set nothing on it.</summary>
    public class OrigensAuxiliares
    {
    }

    #endregion

    #region [ PoliticaDespesa ]

    /// <summary>An expense policy: the fees charged on a loan.</summary>
    public class PoliticaDespesa
    {
        public PoliticaDespesa()
        {
            Itens = new ItensPoliticaDespesa();
        }

        public int Codigo { get; set; }

        public string Descricao { get; set; }

        public ItensPoliticaDespesa Itens { get; set; }
    }

    /// <summary>The fees of an expense policy.</summary>
    public class ItensPoliticaDespesa : List<ItemPoliticaDespesa>
    {
    }

    /// <summary>A fee: whether it is debited, financed or may be waived, how it is computed and its value.</summary>
    public class ItemPoliticaDespesa
    {
        public bool Debita { get; set; }

        public bool Financia { get; set; }

        /// <summary>A fixed value, or a percentage of the gross amount.</summary>
        public TELVOVIO.Modulos.DML.JDEnum.TipoCalculoDespesa TipoCalculo { get; set; }

        public bool PermiteIsentar { get; set; }

        public double Valor { get; set; }
    }

    #endregion
}
