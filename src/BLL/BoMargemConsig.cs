/*
 * Looks up a consigned-margin result for a CPF under a given layout by passing both strings to a
 * new DispatcherMargemConsig.
 */
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOPadrao.Util;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoMargemConsig
    {
        /// <summary>
        /// Consultar Margem
        /// </summary>
        public MargemConsig ConsultarMargem(string pLayout, string pCPF)
        {
            DispatcherMargemConsig dsp = new DispatcherMargemConsig();
            return dsp.ConsultarMargem(pLayout, pCPF);
        }
    }
}
