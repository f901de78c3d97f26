/*
 * Declares the data-access contract for Loja records: insert, update, status change, single and
 * collection lookups, a text description, a paginated list with its matching count, and a DataSet
 * export keyed by login.
 */
using TELVOVIO.BPOCartao.DML;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherLoja
    {
        int IncluirLoja(Loja pLoja);

        void AlterarLoja(Loja pLoja);

        void AlterarStatus(int pCodigoLoja, TiposCartao.TipoSituacao pStatus);

        Loja ConsultarLoja_Codigo(int pCodigoLoja);

        Lojas ConsultarLojasPromotora(int pCodigoPromotora);

        string ConsultarDescricaoLoja(int pCodigoLoja);

        Lojas ConsultarLoja_Usuario(int pCodigoOperador, string pLoginUsuario, TiposCartao.TipoSituacao pSituacao);
        /// <summary>
        /// Returns a Lojas collection rather than one Loja, so callers must handle a CNPJ that
        /// matches several entries or none.
        /// </summary>
        Lojas ConsultarLoja_CNPJ(string pCNPJ);

        Lojas ConsultarLojaProdutos_Operador(int pCodigoOperador, string pLoginUsuario);
        Lojas ConsultarLojaProdutos_Usuario(string pLoginUsuario, int pCodigoPromotora);

        /// <summary>
        /// The count method on the next line takes the same filters without pStartRow and pMaxRows,
        /// so pass identical filter values to both to keep the page and the total consistent.
        /// </summary>
        Lojas ConsultarLoja_ListaPaginada(string pLoginUsuario, int pCodigo, string pCpfCnpj, string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pCodigoPromotora, string pCodigoGerente, string pCodigoOperador, string pStatus, int pStartRow, int pMaxRows);
        int ConsultarLoja_QtdListaPaginada(string pLoginUsuario, int pCodigo, string pCpfCnpj, string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pCodigoPromotora, string pCodigoGerente, string pCodigoOperador, string pStatus);

        DataSet GetDataSetToCSV(string pLoginUsuario);
    }
}
