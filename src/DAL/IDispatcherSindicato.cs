/*
 * Declares Sindicato persistence: an insert returning an int, an update, lookups by code, CNPJ or
 * status, a status change, and a paged list with its count.
 */
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherSindicato
    {
        int IncluirSindicato(DML.Sindicato pSind);

        void AlterarSindicato(DML.Sindicato pSind);

        DML.Sindicato ConsultarSindicato_Codigo(int pCodigoSindicato);

        DML.Sindicatos ConsultarSindicato_CNPJ(string pCNPJ);

        void AlterarStatus(int pCodigoSindicato, TipoSituacao pStatus);

        /// <summary>
        /// Pairs with ConsultarSindicato_QtdListaPaginada, which takes the same login and name
        /// filter but no pStartRow or pMaxRows.
        /// </summary>
        DML.Sindicatos ConsultarSindicato_ListaPaginada(string pLoginUsuario, string pFiltroNome, int pStartRow, int pMaxRows);

        int ConsultarSindicato_QtdListaPaginada(string pLoginUsuario, string pFiltroNome);

        DML.Sindicatos ConsultarListaSindicatos(TipoSituacao pSituacao);

    }
}
