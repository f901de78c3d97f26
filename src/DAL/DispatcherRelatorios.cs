/*
 * Fetches report data for the card proposal area by calling one fixed stored procedure per report
 * and returning the resulting DataSet unchanged. Each public method packs its arguments into an
 * object array and passes it, with the procedure name, to AcessoTabelasJD.ObterRegistros. No
 * method keeps state between calls. Filtering, shaping and totals all happen inside the
 * procedures, so the C# side only decides which values are sent and in what order.
 */
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOAcesso.DML;
using System;
using System.Data;
using TELVOVIO.Dados;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using static TELVOVIO.BPOAcesso.DML.TiposAcesso;
using TELVOVIO.Util;
using Newtonsoft.Json;


namespace TELVOVIO.BPOCartao.DAL
{
    class DispatcherRelatorios : DispatcherBaseJD, IDispatcherRelatorios
    {
        #region Propriedades da Classe
        /// <summary>
        /// Each constant names the procedure that one method calls. If a name is pointed at a
        /// procedure with a different parameter list, the array built by the matching method must
        /// change with it.
        /// </summary>
        private const string PROC_DEMONSTRATIVOPROPOSTA = "JD_SP_RDL_DEMONSTRATIVOPROPOSTA_V12";
        private const string PROC_PROPOSTASCADASTRADAS = "JD_SP_RDL_PROPOSTASCADASTRADAS_V5";
        private const string PROC_ORIGENSCADASTRADAS = "JD_SP_RL_ORIGENSCADASTRADAS";
        private const string PROC_PRODUCAO = "JD_SP_RL_PRODUCAO_V13";
        private const string PROC_PRODUCAOATIVIDADES = "JD_SP_RL_PRODUCAOATIVIDADE_V5";
        private const string PROC_PRODUCAOANALITICO = "JD_SP_RL_PRODUCAOANALITICO_V22";
        private const string PROC_PRODUCAOANALITICO_CSV = "JD_SP_RL_PRODUCAOANALITICO_CSV_V24";
        private const string PROC_COMISSOES = "JD_SP_RL_COMISSOES_V16";
        private const string PROC_RELATORIO_TABELA_FINANCIAMENTO = "JD_SP_RL_TABELA_FINANCIAMENTO_V5";
        private const string PROC_ATUALIZACAOCADASTRAL_CSV = "JD_SP_RL_ATUALIZACAOCADASTRAL_CSV";
        private const string PROC_RL_LESTE_ANALITICO = "JD_SP_RL_LESTE_ANALITICO_V19";
        private const string PROC_RELATORIO_GESTORA_MARGEM = "JD_SP_RL_GESTORA_MARGEM_CONSULTAR_V2";
        #endregion

        #region Métodos de Interface
        public DataSet ObterDemonstrativoProposta(int pNumeroProposta, string pLogin, string pSiglaCliente)
        {
            // The array carries no parameter names, so each value is matched by position. Here the
            // proposal number, login and client code must stay in this order.
            object[] vParam = new object[3] { pNumeroProposta, pLogin, pSiglaCliente };
            return AcessoTabelasJD.ObterRegistros(PROC_DEMONSTRATIVOPROPOSTA, ref vParam);
        }

        public DataSet ObterPropostasCadastradas(string pLoginUsuario, DateTime pDataIni, DateTime pDataFim)
        {
            object[] vParam = new object[3] { pLoginUsuario, pDataIni, pDataFim };
            return AcessoTabelasJD.ObterRegistros(PROC_PROPOSTASCADASTRADAS, ref vParam);
        }

        public DataSet ObterOrigensCadastradas(string pLoginUsuario, TipoOrigem pTipoOrigem, int pCodigoOrigem)
        {
            // The origin type enum is turned into its stored value by
            // TiposAcesso.ConverterTipoOrigem before it is placed in the array, instead of passing
            // the enum itself. The production and analytic reports below use the same conversion.
            object[] vParam = new object[] { pLoginUsuario, TiposAcesso.ConverterTipoOrigem(pTipoOrigem), pCodigoOrigem };
            return AcessoTabelasJD.ObterRegistros(PROC_ORIGENSCADASTRADAS, ref vParam);
        }

        public DataSet ObterRelatorioDeProducao(string pLoginUsuario, TipoOrigem pTipoOrigem, int pCodigoOrigem, int pStatusOrigem, DateTime pDataIni, DateTime pDataFim, int pTpData, int pValorLiquidoSolicitado)
        {
            // Eight positional values: login, converted origin type, origin code, origin status,
            // the start and end dates, the date-kind selector pTpData and the requested net value
            // filter.
            object[] vParam = new object[] { pLoginUsuario, TiposAcesso.ConverterTipoOrigem(pTipoOrigem), pCodigoOrigem, pStatusOrigem, pDataIni, pDataFim, pTpData, pValorLiquidoSolicitado};
            return AcessoTabelasJD.ObterRegistros(PROC_PRODUCAO, ref vParam);
        }

        public DataSet ObterRelatorioDeProducaoAnalitico(string pLoginUsuario, TipoOrigem pTipoOrigem, int pCodigoOrigem, int pStatusOrigem, int pCodigoEmpregador, DateTime pDataIni, DateTime pDataFim, int pTpData)
        {
            object[] vParam = new object[] { pLoginUsuario, TiposAcesso.ConverterTipoOrigem(pTipoOrigem), pCodigoOrigem, pStatusOrigem, pCodigoEmpregador, pDataIni, pDataFim, pTpData };
            return AcessoTabelasJD.ObterRegistros(PROC_PRODUCAOANALITICO, ref vParam);
        }

        public DataSet ObterRelatorioDeProducaoAnaliticoCSV(string pLoginUsuario, int pCodigoMatriz, int pStatusOrigem, int pCodigoEmpregador, DateTime pDataIni, DateTime pDataFim, int pTpData)
        {
            // Unlike the analytic report above, the CSV variant sends a matriz code in place of
            // the origin type and origin code pair. The two methods therefore take different
            // arguments and cannot be swapped for each other.
            object[] vParam = new object[] { pLoginUsuario, pCodigoMatriz, pStatusOrigem, pCodigoEmpregador, pDataIni, pDataFim, pTpData };
            return AcessoTabelasJD.ObterRegistros(PROC_PRODUCAOANALITICO_CSV, ref vParam);
        }

        public DataSet ObterRelatorioDeProducaoAtividade(string pLogin, int pCodigoEmpregador, int pCodigoPromotora, int pEsteira, string pAtividade, DateTime pDataIni, DateTime pDataFim, int pValorLiquidoSolicitado)
        {
            object[] vParam = new object[] { pLogin, pCodigoEmpregador, pCodigoPromotora, pEsteira, pAtividade, pDataIni, pDataFim, pValorLiquidoSolicitado };
            return AcessoTabelasJD.ObterRegistros(PROC_PRODUCAOATIVIDADES, ref vParam);
        }

        public DataSet ObterRelatorioDeComissoes(string pLoginUsuario, DateTime pDataIni, DateTime pDataFim, int pCodigoMatriz, int pCodigoPromotora, int pUsuarioCadastro, string pTipoRelatorio, string pEmpregadores = "")
        {
            // A blank or whitespace-only employer list is replaced by null, so "" and "   " both
            // go into the array as null. Any other text is passed through unchanged.
            if (string.IsNullOrWhiteSpace(pEmpregadores))
            {
                pEmpregadores = null;
            }
            object[] vParam = new object[] { pLoginUsuario, pDataIni, pDataFim, pCodigoMatriz, pCodigoPromotora, pUsuarioCadastro, pTipoRelatorio, pEmpregadores };
            return AcessoTabelasJD.ObterRegistros(PROC_COMISSOES, ref vParam);
        }

        public DataSet ObterRelatorioTabelaFinanciamento(DateTime pDataReferencia, int pCodigoPromotora, int pCodigoEmpregador)
        {
            object[] vParam = new object[] { pDataReferencia, pCodigoPromotora, pCodigoEmpregador };
            return AcessoTabelasJD.ObterRegistros(PROC_RELATORIO_TABELA_FINANCIAMENTO, ref vParam);
        }

        public DataSet ObterRelatorioDeAtualizacaoCadastralCSV(string pLoginUsuario, DateTime pDataIni, DateTime pDataFim)
        {
            object[] vParam = new object[] { pLoginUsuario, pDataIni, pDataFim };
            return AcessoTabelasJD.ObterRegistros(PROC_ATUALIZACAOCADASTRAL_CSV, ref vParam);
        }

        public DataSet ObterRelatorioLesteAnalitico(DateTime pDataReferencia, string pSitProp, string pCodConv)
        {
            object[] vParam = new object[] { pDataReferencia, pSitProp, pCodConv };
            return AcessoTabelasJD.ObterRegistros(PROC_RL_LESTE_ANALITICO, ref vParam);
        }

        public DataSet ObterRelatorioGestoraMargem(DateTime pDataInic, DateTime pDataFim, ProcessadoraMargem? gestora, int pCodProm, TipoServicoGestora? pTipoServico)
        {
            // The gestora and service-type arguments are nullable and go into the array as they
            // are, so a null stays null. Unlike the origin types above, these enums are not run
            // through a converter.
            object[] vParam = new object[] { pDataInic, pDataFim, gestora, pCodProm, pTipoServico };
            return AcessoTabelasJD.ObterRegistros(PROC_RELATORIO_GESTORA_MARGEM, ref vParam);
        }
        #endregion
    }
}
