using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Data-access contract for campaigns and their read receipts.
    /// </summary>
    interface IDispatcherCampanhas
    {
        /// <summary>
        /// Updates an existing campaign.
        /// </summary>
        void AlterarCampanha(Campanha pCampanha);
        /// <summary>
        /// Looks up a campaign by its ID.
        /// </summary>
        Campanha ConsultarCampanhaCodigo(int pIDCampanha);
        /// <summary>
        /// Lists the campaigns for a user login.
        /// </summary>
        Campanhas ConsultarCampanhasUsuario(string pLoginUsuario);
        /// <summary>
        /// Lists the campaigns currently in effect for a user login.
        /// </summary>
        Campanhas ConsultarCampanhaVigente(string pLoginUsuario);

        /// <summary>
        /// Consulta todas as Campanhas com Paginação do Banco.
        /// </summary>
        /// <param name="pCodigoPromotora">Código da Promotora</param>
        /// <param name="pTipoFiltro">Tipo de Filtro: 0 - Exibe Vigentes | 1- Exibe Inativas | 2 - Exibe Todas</param>
        /// <param name="pStartRow">Linha inicial.</param>
        /// <param name="pMaxRows">Número máximo de Linhas a serem retornadas.</param>
        /// <returns>Campanhas do Sistema filtradas por Página.</returns>
        Campanhas ConsultarCampanha_ListaPaginada(int pCodigoPromotora, int pTipoFiltro, int pStartRow, int pMaxRows);

        /// <summary>
        /// Consulta a quantidade de registros para a pesquisa paginada de Campanha.
        /// </summary>
        /// <param name="pCodigoPromotora">Código da Promotora</param>
        /// <param name="pTipoFiltro">Tipo de Filtro: 0 - Exibe Vigentes | 1- Exibe Inativas | 2 - Exibe Todas</param>
        /// <returns>Quantidade de Campanhas na Pesquisa Paginada.</returns>
        int ConsultarCampanha_QtdListaPaginada(int pCodigoPromotora, int pTipoFiltro);
        
        /// <summary>
        /// Consultar a confirmação de leitura de acordo com os filtros informados.
        /// </summary>
        /// <param name="pCodigoTipoCampanha">Código do Tipo da Campanha.</param>
        /// <param name="pNomeCampanha">Nome da Campanha.</param>
        /// <param name="pLoginUsuario">Login do Usuário.</param>
        /// <param name="pQtdRegistros">Quantidade de Registros a ser Retornada.</param>
        /// <returns>Confirmações de Leitura.</returns>
        System.Data.DataSet ConsultarConfirmacaoDeLeitura(int pCodigoTipoCampanha, string pNomeCampanha, string pLoginUsuario, int pQtdRegistros);

        /// <summary>
        /// Lists the campaign types.
        /// </summary>
        CampanhasTipo ConsultarTiposCampanha();
        /// <summary>
        /// Deletes a campaign type by its code.
        /// </summary>
        void ExcluirTiposCampanha(int pCodigoTipoCampanha);
        /// <summary>
        /// Returns the ID of the new campaign.
        /// </summary>
        int IncluirCampanha(Campanha pCampanha);
        /// <summary>
        /// Confirmation is recorded per campaign and user login.
        /// </summary>
        void IncluirConfirmacaoCampanha(int pIDCampanha, string pLoginUsuario);
        /// <summary>
        /// New campaign types take only a description.
        /// </summary>
        void IncluirTiposCampanha(string pDescricao);
        /// <summary>
        /// A view is recorded separately from a confirmation.
        /// </summary>
        void IncluirVisualizacaoCampanha(int pIDCampanha, string pLoginUsuario);
    }
}
