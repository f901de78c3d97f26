/*
 * Writes one log row for each "não perturbe" consultation and reads those rows back as a report,
 * through two stored procedures run by AcessoTabelasJD.
 */
using System;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    class DispatcherNaoPerturbe : DispatcherBaseJD, IDispatcherNaoPerturbe
    {
        private const string PROC_LOGNAOPERTURBE_INCLUIR = "JD_SP_LOGNAOPERTURBE_INCLUIR";
        private const string PROC_LOGNAOPERTURBE_RELATORIO_CONSULTA = "JD_SP_NAOPERTURBE_RELATORIO_CONSULTA";

        public void IncluirLogConsultaNaoPerturbe(string pTelefone, string pOrigem, string pDDD, string pCPF, string pTipoConsulta, string pLogin, int pCodigoPromotora)
        {
            // Order is telephone, origin, DDD, CPF, consultation type, login, promoter code and
            // then the local timestamp, so the DDD sits after the origin rather than beside the
            // telephone.
            object[] parametros = new object[] { 
                    pTelefone, 
                    pOrigem,
                    pDDD,
                    pCPF,
                    pTipoConsulta,
                    pLogin,
                    pCodigoPromotora,
                    System.DateTime.Now
             };

            AcessoTabelasJD.ExecutarRequisicao(PROC_LOGNAOPERTURBE_INCLUIR, ref parametros);
        }

        public DataSet ConsultarRelatorioDeConsultas(int pCodigoPromotora, DateTime pDataIni, DateTime pDataFim, string pTipoConsulta)
        {
            object[] parametros = new object[] { pCodigoPromotora, pDataIni, pDataFim, pTipoConsulta};
            // Filters by promoter, date range and consultation type, in that order, and returns
            // the DataSet unmapped.
            return AcessoTabelasJD.ObterRegistros(PROC_LOGNAOPERTURBE_RELATORIO_CONSULTA, ref parametros);
        }
    }
}
