/*
 * Exposes report queries as thin pass-throughs: each public method creates its own
 * DispatcherRelatorios and returns that dispatcher's DataSet unchanged, with no filtering,
 * validation or caching here. No state is kept between calls and no call order is needed, so any
 * method can be used alone. Filters such as origin type, status, employer, promoter and date
 * ranges are forwarded exactly as received, and the dispatcher decides the DataSet's shape.
 */
using System;
using System.Data;

using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.DAL;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using static TELVOVIO.BPOAcesso.DML.TiposAcesso;

namespace TELVOVIO.BPOCartao.BLL
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of report calls, and each call builds
    /// a fresh dispatcher.
    /// </summary>
    public class BoRelatorios
    {
        /// <summary>
        /// The login and client acronym travel with the proposal number to the dispatcher
        /// unchanged.
        /// </summary>
        public DataSet ObterDemonstrativoProposta(int pNumeroProposta, string pLogin, string pSiglaCliente)
        {
            DispatcherRelatorios oDispRel = new DispatcherRelatorios();
            return oDispRel.ObterDemonstrativoProposta(pNumeroProposta, pLogin, pSiglaCliente);
        }

        public DataSet ObterPropostasCadastradas(string pLoginUsuario, DateTime pDataIni, DateTime pDataFim)
        {
            DispatcherRelatorios oDispRel = new DispatcherRelatorios();
            return oDispRel.ObterPropostasCadastradas(pLoginUsuario, pDataIni, pDataFim);
        }

        public DataSet ObterOrigensCadastradas(string pLoginUsuario, TipoOrigem pTipoOrigem, int pCodigoOrigem)
        {
            DispatcherRelatorios oDispRel = new DispatcherRelatorios();
            return oDispRel.ObterOrigensCadastradas(pLoginUsuario, pTipoOrigem, pCodigoOrigem);
        }

        /// <summary>
        /// The date range is paired with pTpData, an integer passed through as-is, and
        /// pValorLiquidoSolicitado is also forwarded as an int; neither is checked or converted
        /// here.
        /// </summary>
        public DataSet ObterRelatorioDeProducao(string pLoginUsuario, TipoOrigem pTipoOrigem,
                                                int pCodigoOrigem, int pStatusOrigem,
                                                DateTime pDataIni, DateTime pDataFim,
                                                int pTpData, int pValorLiquidoSolicitado)
        {
            return new DispatcherRelatorios().ObterRelatorioDeProducao(pLoginUsuario, pTipoOrigem, pCodigoOrigem, pStatusOrigem, pDataIni, pDataFim, pTpData, pValorLiquidoSolicitado);
        }

        public DataSet ObterRelatorioDeProducaoAnalitico(string pLoginUsuario, TipoOrigem pTipoOrigem, int pCodigoOrigem,
                                                         int pStatusOrigem,  int pCodigoEmpregador,
                                                         DateTime pDataIni, DateTime pDataFim, int pTpData)
        {
            return new DispatcherRelatorios().ObterRelatorioDeProducaoAnalitico(pLoginUsuario, pTipoOrigem, pCodigoOrigem, pStatusOrigem, pCodigoEmpregador, pDataIni, pDataFim, pTpData);
        }

        /// <summary>
        /// Unlike the analytic version above, this takes a matrix code in place of the origin type
        /// and origin code, and has no TipoOrigem argument.
        /// </summary>
        public DataSet ObterRelatorioDeProducaoAnaliticoCSV(string pLoginUsuario, int pCodigoMatriz, int pStatusOrigem,
                                                     int pCodigoEmpregador, DateTime pDataIni, DateTime pDataFim, int pTpData)
        {
            return new DispatcherRelatorios().ObterRelatorioDeProducaoAnaliticoCSV(pLoginUsuario, pCodigoMatriz, pStatusOrigem, pCodigoEmpregador, pDataIni, pDataFim, pTpData);
        }

        /// <summary>
        /// Filters by employer, promoter, pEsteira and an activity string rather than by origin;
        /// the requested net value goes through as an int.
        /// </summary>
        public DataSet ObterRelatorioDeProducaoAtividade(string pLogin, int pCodigoEmpregador, int pCodigoPromotora,
                                                         int pEsteira, string pAtividade,
                                                         DateTime pDataIni, DateTime pDataFim,
                                                         int pValorLiquidoSolicitado)
        {
            return new DispatcherRelatorios().ObterRelatorioDeProducaoAtividade(pLogin, pCodigoEmpregador, pCodigoPromotora, pEsteira, pAtividade, pDataIni, pDataFim, pValorLiquidoSolicitado);
        }

        /// <summary>
        /// When pEmpregadores is omitted it defaults to an empty string, and that empty string is
        /// what reaches the dispatcher; pTipoRelatorio is a plain string and gets no value check
        /// here.
        /// </summary>
        public DataSet ObterRelatorioDeComissoes(string pLoginUsuario, DateTime pDataIni, DateTime pDataFim,
                                                 int pCodigoMatriz, int pCodigoPromotora, int pUsuarioCadastro,
                                                 string pTipoRelatorio, string pEmpregadores = "")
        {
            return new DispatcherRelatorios().ObterRelatorioDeComissoes(pLoginUsuario, pDataIni, pDataFim, pCodigoMatriz, pCodigoPromotora, pUsuarioCadastro, pTipoRelatorio, pEmpregadores);
        }

        public DataSet ObterRelatorioDeAtualizacaoCadastralCSV(string pLoginUsuario, DateTime pDataIni, DateTime pDataFim)
        {
            DispatcherRelatorios oDispRel = new DispatcherRelatorios();
            return oDispRel.ObterRelatorioDeAtualizacaoCadastralCSV(pLoginUsuario, pDataIni, pDataFim);
        }

        /// <summary>
        /// Takes no login, unlike most reports in this class; rows are selected by reference date,
        /// promoter and employer alone.
        /// </summary>
        public DataSet ObterRelatorioTabelaFinanciamento(DateTime pDataReferencia,
                                                         int pCodigoPromotora,
                                                         int pCodigoEmpregador)
        {
            DispatcherRelatorios oDispRel = new DispatcherRelatorios();
            return oDispRel.ObterRelatorioTabelaFinanciamento(pDataReferencia, pCodigoPromotora, pCodigoEmpregador);
        }

        /// <summary>
        /// Also takes no login; pSitProp and pCodConv arrive as strings and are not parsed here.
        /// </summary>
        public DataSet ObterRelatorioLesteAnalitico(DateTime pDataReferencia, string pSitProp, string pCodConv)
        {
                return (new DispatcherRelatorios().ObterRelatorioLesteAnalitico(pDataReferencia, pSitProp, pCodConv));
        }

        /// <summary>
        /// Both gestora and pTipoServico are nullable, and nulls are forwarded as null. The
        /// dispatcher takes its arguments in a different order, with pCodProm passed before
        /// pTipoServico, so a change to either signature must keep that mapping.
        /// </summary>
        public DataSet ObterRelatorioGestoraMargem(DateTime pDataInic, DateTime pDataFim, ProcessadoraMargem? gestora, TipoServicoGestora? pTipoServico,int pCodProm)
        {
            return (new DispatcherRelatorios().ObterRelatorioGestoraMargem(pDataInic, pDataFim, gestora, pCodProm, pTipoServico));
        }
    }
}
