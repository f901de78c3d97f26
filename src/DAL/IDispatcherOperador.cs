/*
 * Declares the data-access contract for Operador records: insert returning an int, update, status
 * change, lookups by code, gerente and login, or CPF, a text description, paginated listing with a
 * count, and a DataSet export.
 */
using TELVOVIO.BPOCartao.DML;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherOperador
    {
        int IncluirOperador(Operador pOpe);

        void AlterarOperador(Operador pOpe);

        void AlterarStatus(int pCodigoOperador, TiposCartao.TipoSituacao pStatus);

        Operador ConsultarOperador_Codigo(int pCodigoOperador);

        Operadores ConsultarOperador_Usuario(int pCodigoGerente, string pLoginUsuario, TiposCartao.TipoSituacao pSituacao);
        Operadores ConsultarOperador_CPF(string pCPF);

        string ConsultarDescricaoOperador(int pCodigoOperador);

        /// <summary>
        /// The matriz, promotora and gerente codes and pStatus arrive as strings while pCodigo is
        /// an int; the count method below takes the same filters without pStartRow and pMaxRows.
        /// </summary>
        Operadores ConsultarOperador_ListaPaginada(string pLoginUsuario, int pCodigo, string pCpf, string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pCodigoPromotora, string pCodigoGerente, string pStatus, int pStartRow, int pMaxRows);

        int ConsultarOperador_QtdListaPaginada(string pLoginUsuario, int pCodigo, string pCpf, string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pCodigoPromotora, string pCodigoGerente, string pStatus);

        DataSet GetDataSetToCSV(string pLoginUsuario);
    }
}
