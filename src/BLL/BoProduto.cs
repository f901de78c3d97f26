using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOPadrao.DML;
using TELVOVIO.BPOPadrao.Interfaces;
using System.Collections.Generic;
using System.Data;

namespace TELVOVIO.BPOCartao.BLL
{
    /// <summary>
    /// Business facade for products: each method creates a new DispatcherProdutos per call and
    /// forwards to it, so no state is kept between calls. It implements IExtrairDadosCSV so the
    /// generic CSV export can use it.
    /// </summary>
    public class BoProduto : IExtrairDadosCSV
    {
        /// <summary>
        /// Consulta e retorna uma lista com todos os produtos
        /// </summary>
        /// <returns></returns>
        public Produtos ObterListaProdutos()
        {
            // A fresh dispatcher per call means no connection or transaction is shared with other
            // methods of this class.
            DispatcherProdutos dispatcher = new DispatcherProdutos();
            return dispatcher.ObterListaProdutos();
        }

        /// <summary>
        /// Consulta a descrição de um produto a partir do seu código
        /// </summary>
        /// <param name="pCodigoProduto"></param>
        /// <returns></returns>
        public string ConsultarDescricaoProduto(int pCodigoProduto)
        {
            DispatcherProdutos dispatcher = new DispatcherProdutos();
            return dispatcher.ConsultarDescricaoProduto(pCodigoProduto);
        }

        /// <summary>
        /// Consulta um produto a partir do seu código
        /// </summary>
        /// <param name="pCodigoProduto"></param>
        /// <returns></returns>
        public Produto ConsultarProduto(int pCodigoProduto)
        {
            // Whatever the dispatcher returns when no product matches this code is passed straight
            // to the caller unchanged.
            DispatcherProdutos dispatcher = new DispatcherProdutos();
            return dispatcher.ConsultarProduto(pCodigoProduto);
        }

        /// <summary>
        /// Consulta um produto a partir do número da proposta
        /// </summary>
        /// <param name="pNumeroProposta"></param>
        /// <returns></returns>
        public Produto ConsultarProdutoProposta(int pNumeroProposta)
        {
            // Looks the product up through the proposal number rather than the product code; the
            // result is passed through unchanged.
            DispatcherProdutos dispatcher = new DispatcherProdutos();
            return dispatcher.ConsultarProdutoProposta(pNumeroProposta);
        }

        /// <summary>
        /// Incluir um novo produto no banco de dados
        /// </summary>
        /// <param name="pProduto"></param>
        public void IncluirProduto(Produto pProduto, int pCodUsuario)
        {
            // pCodUsuario goes with the product to the dispatcher. This layer does no validation,
            // so checks on pProduto happen below or not at all.
            DispatcherProdutos dispatcher = new DispatcherProdutos();
            dispatcher.IncluirProduto(pProduto, pCodUsuario);
        }

        /// <summary>
        /// Alterar um produto 
        /// </summary>
        /// <param name="pProduto"></param>
        public void AlterarProduto(Produto pProduto, int pCodUsuario)
        {
            DispatcherProdutos dispatcher = new DispatcherProdutos();
            dispatcher.AlterarProduto(pProduto, pCodUsuario);
        }

        /// <summary>
        /// Consulta uma lista paginada de produtos
        /// </summary>
        /// <param name="pCodigoProduto"></param>
        /// <param name="pNomeProduto"></param>
        /// <param name="pTipoProduto"></param>
        /// <param name="pCodigoEsteira"></param>
        /// <param name="pStartRow"></param>
        /// <param name="pMaxRows"></param>
        /// <returns></returns>
        public Produtos ConsultarProduto_ListaPaginada(int pCodigoProduto, string pNomeProduto, int pTipoProduto, int pCodigoEsteira, int pStartRow, int pMaxRows)
        {
            // Pair this with ConsultarProduto_QtdListaPaginada using the same filters so the total
            // count matches the pages. pStartRow and pMaxRows go to the dispatcher unchanged.
            DispatcherProdutos dispatcher = new DispatcherProdutos();
            return dispatcher.ConsultarProduto_ListaPaginada(pCodigoProduto, pNomeProduto, pTipoProduto, pCodigoEsteira, pStartRow, pMaxRows);
        }

        /// <summary>
        /// Consulta quantidade de produtos 
        /// </summary>
        /// <param name="pCodigoProduto"></param>
        /// <param name="pNomeProduto"></param>
        /// <param name="pTipoProduto"></param>
        /// <param name="pCodigoEsteira"></param>
        /// <returns></returns>
        public int ConsultarProduto_QtdListaPaginada(int pCodigoProduto, string pNomeProduto, int pTipoProduto, int pCodigoEsteira)
        {
            // Takes the same filters as the paged query but no paging arguments, so it returns the
            // total for all pages.
            DispatcherProdutos dispatcher = new DispatcherProdutos();
            return dispatcher.ConsultarProduto_QtdListaPaginada(pCodigoProduto, pNomeProduto, pTipoProduto, pCodigoEsteira);
        }

        /// <summary>
        /// Consulta os tipos de produto da Promotora
        /// </summary>
        /// <param name="pCodigoPromotora"></param>
        /// <returns></returns>
        public List<int> ConsultarTipoProdutoPromotora(int pCodigoPromotora)
        {
            DispatcherProdutos dispatcher = new DispatcherProdutos();
            return dispatcher.ConsultarTipoProdutoPromotora(pCodigoPromotora);
        }

        #region [ EXPORTAR TO CSV ]  

        /// <summary>
        /// Interface member used for CSV export. The login is passed so the dispatcher can scope
        /// the data set to that user.
        /// </summary>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            DispatcherProdutos dispatcher = new DispatcherProdutos();
            return dispatcher.GetDataSetToCSV(pLoginUsuario);
        }
        #endregion
    }
}
