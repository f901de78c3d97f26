/*
 * Declares two calls: one writes a log entry for a NaoPerturbe consultation, and one returns a
 * DataSet report filtered by promotora, a DateTime range and the same kind of consultation-type
 * string.
 */
using System;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherNaoPerturbe
    {
        void IncluirLogConsultaNaoPerturbe(string pTelefone, string pOrigem, string pDDD, string pCPF, string pTipoConsulta, string pLogin, int pCodigoPromotora);
        DataSet ConsultarRelatorioDeConsultas(int pCodigoPromotora, DateTime pDataIni, DateTime pDataFim, string pTipoConsulta);
    }
}
