/*
 * Declares storage, cancellation and lookup of Aditivo records by proposal number and aditivo
 * type, plus a mapper from DataRow to Aditivo.
 */
using System;
using System.Data;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    interface IDispatcherAditivo
    {
        int IncluirAditivo(Aditivo pAditivo);
        /// <summary>
        /// Cancellation is keyed by the same proposal and type pair that the lookup uses.
        /// </summary>
        void CancelarAditivo(int pNumeroProposta, TiposCartao.TipoPropostaAditivo pTipoAditivo, int pCodUsuCancel, DateTime pDataCancelamento);
        Aditivo ConsultarAditivo(int pNumeroProposta, TiposCartao.TipoPropostaAditivo pTipoAditivo);

        // Helper para Preencher Dataset
        Aditivo PreencherDataSetAditivo(DataRow dr);
    }
}
