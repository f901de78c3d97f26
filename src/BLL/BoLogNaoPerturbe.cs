using System;
using System.Data;
using TELVOVIO.BPOCartao.DAL;

namespace TELVOVIO.BPOCartao.BLL
{
    /// <summary>
    /// Business layer for the log of do-not-disturb queries.
    /// </summary>
    public class BoLogNaoPerturbe
    {
        /// <summary>
        /// Inclui as informações da consulta realizada ao ConsultarNaoPerturbe para designar para o BD para realizar registro
        /// </summary>
        public void IncluirLogConsultaNaoPerturbe(string pTelefone, string pOrigem, string pDDD, string pCPF, string pTipoConsulta, string pLogin, int pCodigoPromotora)
        {
            var dsp = new DispatcherNaoPerturbe();

            dsp.IncluirLogConsultaNaoPerturbe(pTelefone, pOrigem, pDDD, pCPF, pTipoConsulta, pLogin, pCodigoPromotora);
        }

        /// <summary>
        /// Consulta os logs
        /// </summary>
        public DataSet ConsultarRelatorioDeConsultas(int pCodigoPromotora, DateTime pDataIni, DateTime pDataFim, string pTipoConsulta)
        {
            var dsp = new DispatcherNaoPerturbe();

            return dsp.ConsultarRelatorioDeConsultas(pCodigoPromotora, pDataIni, pDataFim, pTipoConsulta);
        }
    }
}
