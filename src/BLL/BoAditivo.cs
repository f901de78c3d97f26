/*
 * Records, cancels and looks up an addendum (Aditivo) on a proposal, identified by proposal number
 * and addendum type. Each method builds a new DispatcherAditivo, hands it the data and stamps the
 * current date where one is needed.
 */
using System;
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoAditivo
    {
        /// <summary>
        /// Builds the Aditivo from the arguments with DataAdesao set to DateTime.Today, which keeps
        /// the date and drops the time of day, then returns the int the dispatcher gives back.
        /// </summary>
        public int IncluirAditivo(int pNumeroProposta, TipoPropostaAditivo pTipoAditivo, int pCodigoUsuarioAdesao)
        {
            Aditivo dto = new Aditivo();
            dto.NumeroProposta = pNumeroProposta;
            dto.TipoAditivo = pTipoAditivo;
            dto.CodigoUsuarioAdesao = pCodigoUsuarioAdesao;
            dto.DataAdesao = DateTime.Today;
            DispatcherAditivo dspAditivo = new DispatcherAditivo();
            return dspAditivo.IncluirAditivo(dto);
        }

        public void CancelarAditivo(int pNumeroProposta, TipoPropostaAditivo pTipoAditivo, int pCodUsuCancel)
        {
            DispatcherAditivo dspAditivo = new DispatcherAditivo();
            dspAditivo.CancelarAditivo(pNumeroProposta, pTipoAditivo, pCodUsuCancel, DateTime.Today);
        }

        public Aditivo ConsultarAditivo(int pNumeroProposta, TipoPropostaAditivo pTipoAditivo)
        {
            DispatcherAditivo dspAditivo = new DispatcherAditivo();
            return dspAditivo.ConsultarAditivo(pNumeroProposta, pTipoAditivo);
        }
    }
}
