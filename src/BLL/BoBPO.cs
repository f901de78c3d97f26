/*
 * Records a proposal's BPO averbação situation with value, message, loan code and ADE, and reads
 * back both its current situation and its history. Every method creates its own DispatcherBPO and
 * forwards the arguments unchanged.
 */
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.Util.Tipos;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoBPO
    {
        public BoBPO()
        {
        }

        public void IncluirSituacaoPropostaBPO(int pNumeroProposta, string pLogin, BPOSituacaoAverbacao pSituacaoAverbacao, double pValorAverbado, string pMensagem, string pCodigoEmprestimo, string pADE)
        {
            DispatcherBPO dspBPO = new DispatcherBPO();
            dspBPO.IncluirSituacaoPropostaBPO(pNumeroProposta, pLogin, pSituacaoAverbacao, pValorAverbado, pMensagem, pCodigoEmprestimo, pADE);
        }

        /// <summary>
        /// Returns a single PropostaBPO for the proposal, while ConsultarHistoricoPropostaBPO
        /// returns the PropostasBPO collection for the same number.
        /// </summary>
        public PropostaBPO ConsultarSituacaoPropostaBPO(int pNumeroProposta)
        {
            DispatcherBPO dspBPO = new DispatcherBPO();
            return dspBPO.ConsultarSituacaoPropostaBPO(pNumeroProposta);
        }

        public PropostasBPO ConsultarHistoricoPropostaBPO(int pNumeroProposta)
        {
            DispatcherBPO dspBPO = new DispatcherBPO();
            return dspBPO.ConsultarHistoricoPropostaBPO(pNumeroProposta);
        }
    }
}
