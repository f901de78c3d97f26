/*
 * Manages campaigns shown to users. It creates and edits them, logs when a user views or confirms
 * one, lists them per user, per promotora or page by page, and maintains campaign types. Every
 * method builds a new DispatcherCampanhas for its single call, so instances hold no state and
 * calls may come in any order. The insert and update methods copy their many arguments into a
 * Campanha object before handing it over.
 */
using System;
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoCampanha
    {

        /// <summary>
        /// Fills every Campanha field except ID and returns the int that the dispatcher reports for
        /// the insert.
        /// </summary>
        public int IncluirCampanha(int pCodigoPromotora, string pNome, int pIntervaloExibicao, string pExtensaoArquivo, string pAcessoCampanha,
                    DateTime pDataVigenciaIni, DateTime pDataVigenciaFim, int pCodigoTipoCampanha, Boolean pObrigatorio, Boolean pApenasDownload, string pNomeArquivoOriginal,
                    string pLoginCadastro, string pDescricao)
        {

            Campanha dto = new Campanha();
            dto.CodigoPromotora = pCodigoPromotora;
            dto.Nome = pNome;
            dto.IntervaloExibicao = pIntervaloExibicao;
            dto.ExtensaoArquivo = pExtensaoArquivo;
            dto.AcessoCampanha = pAcessoCampanha;
            dto.DataVigenciaIni = pDataVigenciaIni;
            dto.DataVigenciaFim = pDataVigenciaFim;
            dto.CodigoTipoCampanha = pCodigoTipoCampanha;
            dto.Obrigatorio = pObrigatorio;
            dto.ApenasDownload = pApenasDownload;
            dto.NomeArquivoOriginal = pNomeArquivoOriginal;
            dto.LoginCadastro = pLoginCadastro;
            dto.Descricao = pDescricao;

            DispatcherCampanhas dal = new DispatcherCampanhas();
            return dal.IncluirCampanha(dto);
        }

        /// <summary>
        /// Logs that the user saw the campaign; IncluirConfirmacaoCampanha below logs a separate
        /// confirmation, so viewing and confirming are recorded apart.
        /// </summary>
        public void IncluirVisualizacaoCampanha(int pIDCampanha, string pLoginUsuario)
        {

            DispatcherCampanhas dal = new DispatcherCampanhas();
            dal.IncluirVisualizacaoCampanha(pIDCampanha, pLoginUsuario);

        }

        public void IncluirConfirmacaoCampanha(int pIDCampanha, string pLoginUsuario)
        {
            DispatcherCampanhas dal = new DispatcherCampanhas();
            dal.IncluirConfirmacaoCampanha(pIDCampanha, pLoginUsuario);
        }

        /// <summary>
        /// Copies the same fields as IncluirCampanha plus ID, which tells the dispatcher which
        /// campaign to change; every field is sent on each call, so the caller must pass all of
        /// them.
        /// </summary>
        public void AlterarCampanha(int pIDCampanha, int pCodigoPromotora, string pNome, int pIntervaloExibicao, string pExtensaoArquivo, string pAcessoCampanha,
                                    DateTime pDataVigenciaIni, DateTime pDataVigenciaFim, int pCodigoTipoCampanha, Boolean pObrigatorio, Boolean pApenasDownload, string pNomeArquivoOriginal,
                                    string pLoginCadastro, string pDescricao)
        {

            Campanha dto = new Campanha();
            dto.ID = pIDCampanha;
            dto.CodigoPromotora = pCodigoPromotora;
            dto.Nome = pNome;
            dto.IntervaloExibicao = pIntervaloExibicao;
            dto.ExtensaoArquivo = pExtensaoArquivo;
            dto.AcessoCampanha = pAcessoCampanha;
            dto.DataVigenciaIni = pDataVigenciaIni;
            dto.DataVigenciaFim = pDataVigenciaFim;
            dto.CodigoTipoCampanha = pCodigoTipoCampanha;
            dto.Obrigatorio = pObrigatorio;
            dto.ApenasDownload = pApenasDownload;
            dto.NomeArquivoOriginal = pNomeArquivoOriginal;
            dto.LoginCadastro = pLoginCadastro;
            dto.Descricao = pDescricao;

            DispatcherCampanhas dal = new DispatcherCampanhas();
            dal.AlterarCampanha(dto);
        }

        public Campanhas ConsultarCampanhaVigente(string pLoginUsuario)
        {
            DispatcherCampanhas dal = new DispatcherCampanhas();
            return dal.ConsultarCampanhaVigente(pLoginUsuario);
        }

        public Campanha ConsultarCampanhaCodigo(int pIDCampanha)
        {
            DispatcherCampanhas dal = new DispatcherCampanhas();
            return dal.ConsultarCampanhaCodigo(pIDCampanha);
        }

        public Campanhas ConsultarCampanhasUsuario(string pLoginUsuario)
        {
            DispatcherCampanhas dal = new DispatcherCampanhas();
            return dal.ConsultarCampanhasUsuario(pLoginUsuario);
        }

        /// <summary>
        /// Returns the page the dispatcher selects from pStartRow and pMaxRows. Pair it with
        /// ConsultarCampanha_QtdListaPaginada using the same promotora and situation filters so the
        /// total matches the pages.
        /// </summary>
        public Campanhas ConsultarCampanha_ListaPaginada(int pCodigoPromotora, int pSituacaoCampanha, int pStartRow, int pMaxRows)
        {
            DispatcherCampanhas dal = new DispatcherCampanhas();
            return dal.ConsultarCampanha_ListaPaginada(pCodigoPromotora, pSituacaoCampanha, pStartRow, pMaxRows);
        }

        public int ConsultarCampanha_QtdListaPaginada(int pCodigoPromotora, int pSituacaoCampanha)
        {
            DispatcherCampanhas dal = new DispatcherCampanhas();
            return dal.ConsultarCampanha_QtdListaPaginada(pCodigoPromotora, pSituacaoCampanha);
        }

        public CampanhasTipo ConsultarTiposCampanha()
        {
            DispatcherCampanhas dal = new DispatcherCampanhas();
            return dal.ConsultarTiposCampanha();
        }

        /// <summary>
        /// Returns the dispatcher's DataSet as is, with no mapping to DML types, filtered by
        /// campaign type, name and user, with pQtdRegistros passed along.
        /// </summary>
        public System.Data.DataSet ConsultarConfirmacaoDeLeitura(int pCodigoTipoCampanha, string pNomeCampanha, string pLoginUsuario, int pQtdRegistros)
        {

            DispatcherCampanhas dal = new DispatcherCampanhas();
            return dal.ConsultarConfirmacaoDeLeitura(pCodigoTipoCampanha, pNomeCampanha, pLoginUsuario, pQtdRegistros);
        }

        /// <summary>
        /// Adds a campaign type by its description alone; ExcluirTiposCampanha removes one by its
        /// code, and ConsultarTiposCampanha lists the current ones.
        /// </summary>
        public void IncluirTiposCampanha(string pDescricao)
        {
            DispatcherCampanhas dal = new DispatcherCampanhas();
            dal.IncluirTiposCampanha(pDescricao);
        }

        public void ExcluirTiposCampanha(int pCodigoTipoCampanha)
        {
            DispatcherCampanhas dal = new DispatcherCampanhas();
            dal.ExcluirTiposCampanha(pCodigoTipoCampanha);
        }
    }
}
