using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Data-access contract for managers (gerentes).
    /// </summary>
    interface IDispatcherGerente
    {
        /// <summary>
        /// Updates a manager.
        /// </summary>
        void AlterarGerente(Gerente pGer);
        /// <summary>
        /// Changes only the status.
        /// </summary>
        void AlterarStatus(int pCodigoGerente, TiposCartao.TipoSituacao pStatus);
        /// <summary>
        /// Returns the manager's description.
        /// </summary>
        string ConsultarDescricaoGerente(int pCodigoGerente);
        /// <summary>
        /// Looks up a manager by code.
        /// </summary>
        Gerente ConsultarGerente_Codigo(int pCodigoGerente);
        /// <summary>
        /// A CPF can return more than one manager.
        /// </summary>
        Gerentes ConsultarGerente_CPF(string pCPF);
        /// <summary>
        /// Here the status filter is a string, while ConsultarGerente_Usuario uses TipoSituacao.
        /// </summary>
        Gerentes ConsultarGerente_ListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade, int pCodigoMatriz, int pCodigoPromotora, string pStatus, int pStartRow, int pMaxRows);
        /// <summary>
        /// Must take the same filters as the paged list.
        /// </summary>
        int ConsultarGerente_QtdListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade, int pCodigoMatriz, int pCodigoPromotora, string pStatus);
        /// <summary>
        /// Lists the managers of a promotora that a login can see, by status.
        /// </summary>
        Gerentes ConsultarGerente_Usuario(int pCodigoPromotora, string pLoginUsuario, TiposCartao.TipoSituacao pSituacao);

        /// <summary>
        /// Método para obter os dados para gerar o CSV.
        /// </summary>
        /// <param name="pLoginUsuario">Usuário que está validando o retorno dos dados.</param>
        /// <returns>Dataset com os dados para geração de CSV.</returns>
        System.Data.DataSet GetDataSetToCSV(string pLoginUsuario);

        /// <summary>
        /// Returns the code of the new manager.
        /// </summary>
        int IncluirGerente(Gerente pGer);
    }
}
