/*
 * Declares the data-access contract for Produto records: insert and update that both take the
 * acting user code, single and list lookups, product types per promotora, a description, paginated
 * listing with a count, and a DataSet export.
 */
using TELVOVIO.BPOCartao.DML;
using System.Collections.Generic;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherProdutos
    {
        void IncluirProduto(Produto pProduto, int pCodUsuario);
        void AlterarProduto(Produto pProduto, int pCodUsuario);
        Produto ConsultarProduto(int pCodigoProduto);
        Produto ConsultarProdutoProposta(int pNumeroProposta);
        Produtos ObterListaProdutos();
        List<int> ConsultarTipoProdutoPromotora(int pCodigoPromotora);

        string ConsultarDescricaoProduto(int pCodigoProduto);

        /// <summary>
        /// Unlike the Loja and Operador lists, every filter here except pNomeProduto is an int; the
        /// count method below takes the same four filters.
        /// </summary>
        Produtos ConsultarProduto_ListaPaginada(int pCodigoProduto, string pNomeProduto, int pTipoProduto, int pCodigoEsteira, int pStartRow, int pMaxRows);

        int ConsultarProduto_QtdListaPaginada(int pCodigoProduto, string pNomeProduto, int pTipoProduto, int pCodigoEsteira);

        DataSet GetDataSetToCSV(string pLoginUsuario);
    }
}
