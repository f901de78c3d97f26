using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Data-access contract for employers and their promotora and union links.
    /// </summary>
    interface IDispatcherEmpregador
    {
        /// <summary>
        /// Updates an employer, recording the user code.
        /// </summary>
        void AlterarEmpregador(Empregador pEmpr, int pUsuario);
        /// <summary>
        /// Changes only the status.
        /// </summary>
        void AlterarStatus(int pCodigoEmpregador, TiposCartao.TipoSituacao pStatus);
        /// <summary>
        /// Returns the employer's description.
        /// </summary>
        string ConsultarDescricaoEmpregador(int pCodigoEmpregador);
        /// <summary>
        /// Looks up an employer by its code.
        /// </summary>
        Empregador ConsultarEmpregador(int pCodigoEmpregador);

        /// <summary>
        /// Consultar Empregador pelo Código externo.
        /// </summary>
        /// <param name="pCodigoExterno">Código externo do empregador.</param>
        /// <returns>Dados do(s) Empregador(es)</returns>
        Empregadores ConsultarEmpregadorCodExterno(string pCodigoExterno);

        /// <summary>
        /// Consultar Lista de Empregador Paginada.
        /// </summary>
        /// <param name="pFiltroNome">Nome para realizar a busca.</param>
        /// <param name="pStartRow">Paginado: linha inicial.</param>
        /// <param name="pMaxRows">Paginado: quantidade de registros para retorno.</param>
        /// <returns>Dados do(s) Empregador(es)</returns>
        Empregadores ConsultarEmpregador_ListaPaginada(string pFiltroNome, int pStartRow, int pMaxRows);

        /// <summary>
        /// Consultar quantidade de registros na lista de Empregador para o paginado do sistema.
        /// </summary>
        /// <param name="pFiltroNome">Nome para realizar a busca.</param>
        /// <returns>Retorna a quantidade de registros encontrados.</returns>
        int ConsultarEmpregador_QtdListaPaginada(string pFiltroNome);

        /// <summary>
        /// Returns the available limit balance as a double.
        /// </summary>
        double ConsultarLimiteSaldo(int pCodigoEmpregador);
        /// <summary>
        /// Lists employers by status, as seen by a login.
        /// </summary>
        Empregadores ConsultarListaEmpregador(TiposCartao.TipoSituacao pSituacao, string pLoginUsuario);
        /// <summary>
        /// Lists the links between an employer and a promotora.
        /// </summary>
        EmpregadorPromotoras ConsultarPromotoraEmpregador(int pCodigoEmpregador, int pCodigoPromotora);
        /// <summary>
        /// The meaning of pCodigo depends on pTipoConsulta.
        /// </summary>
        EmpregadorPromotoras ConsultarPromotoraEmpregador(string pLoginUsuario, TiposCartao.TipoConsultaEmpregador pTipoConsulta, int pCodigo);

        /// <summary>
        /// Método responsável por consultar Empregador por Tipo, código e Status.
        /// </summary>
        /// <param name="pTipoConsulta">Tipo de Consulta para filtrar o Empregador.</param>
        /// <param name="pCodigo">Código de acordo com o tipo selecionado.</param>
        /// <param name="pStatus">Status selecionado.</param>
        /// <returns>Lista de Empregadores com os parametros informados.</returns>
        EmpregadorPromotoras ConsultarPromotoraEmpregador_Lista(TiposCartao.TipoConsultaEmpregador pTipoConsulta, int pCodigo, TiposCartao.TipoSituacao pStatus);

        /// <summary>
        /// Método responsável por consultar Sindicatos de Empregador por Tipo, código e Status.
        /// </summary>
        /// <param name="pTipoConsulta">Tipo de Consulta para filtrar o Empregador.</param>
        /// <param name="pCodigo">Código de acordo com o tipo selecionado.</param>
        /// <param name="pStatus">Status selecionado.</param>
        /// <returns>Lista de Sindicato do(s) Empregador(es).</returns>
        EmpregadorSindicatos ConsultarSindicatoEmpregador_Lista(TiposCartao.TipoConsultaEmpregador pTipoConsulta, int pCodigo, TiposCartao.TipoSituacao pStatus);

        /// <summary>
        /// Excluir os Empregadores de uma Promotora.
        /// </summary>
        /// <param name="pCodigoPromotora">Código da Promotora.</param>
        /// <param name="pIdTrans">ID da Transação</param>
        void ExcluirEmpregadoresDaPromotora(int pCodigoPromotora, int pIdTrans);

        /// <summary>
        /// Excluir os Empregadores de um Sindicato.
        /// </summary>
        /// <param name="pCodigoSindicato">Código da Sindicato do para excluir os registros.</param>
        void ExcluirEmpregadoresDoSindicato(int pCodigoSindicato);

        /// <summary>
        /// Excluir as Promotoras de um Empregador.
        /// </summary>
        /// <param name="pCodigoEmpregador">Código da Empregador para excluir os registros.</param>
        /// <param name="pIdTrans">ID da Transação</param>
        void ExcluirPromotorasDoEmpregador(int pCodigoEmpregador, int pIdTrans);

        /// <summary>
        /// Excluir os Sindicatos de um Empregador.
        /// </summary>
        /// <param name="pCodigoEmpregador">Código da Empregador para excluir os registros.</param>
        void ExcluirSindicatosDoEmpregador(int pCodigoEmpregador);

        /// <summary>
        /// Método para obter os dados para gerar o CSV.
        /// </summary>
        /// <param name="pLoginUsuario">Usuário que está validando o retorno dos dados.</param>
        /// <returns>Dataset com os dados para geração de CSV.</returns>
        System.Data.DataSet GetDataSetToCSV(string pLoginUsuario);
        /// <summary>
        /// Incluir Empregador
        /// </summary>
        /// <param name="pEmpr">Empregador Preenchido.</param>
        /// <param name="pUsuario">Código do Usuário.</param>
        /// <returns>Código do Empregador incluído.</returns>
        int IncluirEmpregador(Empregador pEmpr, int pUsuario);
        /// <summary>
        /// Card-specific employer data is inserted separately from the employer record.
        /// </summary>
        void IncluirEmpregadorCartao(EmpregadorCartao pEmpr);
        /// <summary>
        /// Each link carries its own margin query and margin reservation flags.
        /// </summary>
        void IncluirPromotoraEmpregador(int pCodigoPromotora, int pCodigoEmpregador, bool pConsultaMargem, bool pReservaMargem);

        /// <summary>
        /// Incluir Sindicato(s) para o(s) Empregador(es).
        /// </summary>
        /// <param name="pCodigoSindicato">Código do Sindicato.</param>
        /// <param name="pCodigoEmpregador">Código do Empregador</param>
        void IncluirSindicatoEmpregador(int pCodigoSindicato, int pCodigoEmpregador);
    }
}
