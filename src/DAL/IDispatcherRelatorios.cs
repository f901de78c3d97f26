using static TELVOVIO.BPOAcesso.DML.TiposAcesso;
using System;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Contract for reports; each returns a DataSet scoped by the login passed.
    /// </summary>
    internal interface IDispatcherRelatorios
    {
        DataSet ObterDemonstrativoProposta(int pNumeroProposta, string pLogin, string pSiglaCliente);
        DataSet ObterOrigensCadastradas(string pLoginUsuario, TipoOrigem pTipoOrigem, int pCodigoOrigem);
        DataSet ObterPropostasCadastradas(string pLoginUsuario, DateTime pDataIni, DateTime pDataFim);
        DataSet ObterRelatorioDeAtualizacaoCadastralCSV(string pLoginUsuario, DateTime pDataIni, DateTime pDataFim);
        /// <summary>
        /// Commission report; the employer filter is optional and defaults to an empty string.
        /// </summary>
        DataSet ObterRelatorioDeComissoes(string pLoginUsuario, DateTime pDataIni, DateTime pDataFim, int pCodigoMatriz, int pCodigoPromotora, int pUsuarioCadastro, string pTipoRelatorio, string pEmpregadores = "");
        /// <summary>
        /// Procedimento que carrega o Relatrorio de Produção Eletrônica, baseado na origem informada e do status apresentado.
        /// </summary>
        /// <param name="pTipoOrigem">Recebe do tipo de origem.</param>
        /// <param name="pCodigoOrigem">Recebe o código da origem.</param>
        /// <param name="pDataIni">Recebe a data de pesquisa de relatório.</param>
        /// <param name="pDataFim">Recebe a data final do relatório.</param>
        /// <param name="pLoginUsuario">Recebe o login do usuário.</param>
        DataSet ObterRelatorioDeProducao(string pLoginUsuario, TipoOrigem pTipoOrigem, int pCodigoOrigem, int pStatusOrigem, DateTime pDataIni, DateTime pDataFim, int pTpData, Int32 pValorLiquidoSolicitado);
        /// <summary>
        /// Detail form of the production report, adding an employer filter; the date type picks
        /// which date the range applies to.
        /// </summary>
        DataSet ObterRelatorioDeProducaoAnalitico(string pLoginUsuario, TipoOrigem pTipoOrigem, int pCodigoOrigem, int pStatusOrigem, int pCodigoEmpregador, DateTime pDataIni, DateTime pDataFim, int pTpData);
        /// <summary>
        /// CSV form scoped by head office instead of origin type and code.
        /// </summary>
        DataSet ObterRelatorioDeProducaoAnaliticoCSV(string pLoginUsuario, int pCodigoMatriz, int pStatusOrigem, int pCodigoEmpregador, DateTime pDataIni, DateTime pDataFim, int pTpData);
        /// <summary>
        /// Procedimento que carrega o Relatrorio de Produção Atividade
        /// </summary>
        /// <param name="pCodigoEmpregador">Recebe o código do empregador</param>
        /// <param name="pCodigoPromotora">Recebe o código da promotora</param>
        /// <param name="pEsteira">Recebe a esteira a ser pesquisada</param>
        /// <param name="pAtividade">Recebe a atividade a ser pesquisada</param>
        /// <param name="pDataIni">Recebe a data de pesquisa de relatório.</param>
        /// <param name="pDataFim">Recebe a data final do relatório.</param>
        /// <param name="pLogin">Recebe o login do usuário.</param>
        DataSet ObterRelatorioDeProducaoAtividade(string pLogin, int pCodigoEmpregador, int pCodigoPromotora, int pEsteira, string pAtividade, DateTime pDataIni, DateTime pDataFim, Int32 pValorLiquidoSolicitado);
        /// <summary>
        /// Detail report for one reference date, filtered by situation and agreement codes.
        /// </summary>
        DataSet ObterRelatorioLesteAnalitico(DateTime pDataReferencia, string pSitProp, string pCodConv);
        /// <summary>
        /// Financing tables in use for an agent and employer at the reference date.
        /// </summary>
        DataSet ObterRelatorioTabelaFinanciamento(DateTime pDataReferencia, int pCodigoPromotora, int pCodigoEmpregador);
    }
}
