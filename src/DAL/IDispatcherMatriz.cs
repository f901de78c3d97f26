/*
 * Declares the data-access contract for Matriz records: insert returning an int, update, status
 * change, lookups by code, operador, promotora, login or CNPJ, a text description, a paginated
 * list with its count, and a DataSet export.
 */
using TELVOVIO.BPOCartao.DML;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherMatriz
    {
        int IncluirMatriz(Matriz pMatr);

        void AlterarMatriz(Matriz pMatr);
        void AlterarStatus(int pCodigoMatriz, TiposCartao.TipoSituacao pStatus);
        Matriz ConsultarMatriz_Codigo(int pCodigoMatriz);
        Matriz ConsultarMatriz_Operador(int pCodigoOperador);
        Matriz ConsultarMatriz_Promotora(int pCodigoPromotora);
        Matrizes ConsultarMatriz_Usuario(string pLoginUsuario, TiposCartao.TipoSituacao pSituacao);
        Matrizes ConsultarMatriz_CNPJ(string pCNPJ);

        string ConsultarDescricaoMatriz(int pCodigoMatriz);

        /// <summary>
        /// Uses the same pLoginUsuario, pCodigo and name and city filters as the count method
        /// below, which lacks only the paging pair, so both should receive the same values.
        /// </summary>
        Matrizes ConsultarMatriz_ListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade, int pStartRow, int pMaxRows);

        int ConsultarMatriz_QtdListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade);

        DataSet GetDataSetToCSV(string pLoginUsuario);
    }
}
