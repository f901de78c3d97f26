/*
 * Forwards SAA operations for a proposal to DispatcherSAA, using a new dispatcher on each call and
 * keeping no state of its own. One method records a situation entry made of status, averbated
 * value, message and SAA ID. Three others read by proposal number: the current situation, the full
 * history as a PropostasSAA collection, and the SAA ID record.
 */
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;


namespace TELVOVIO.BPOCartao.BLL
{
    public class BoSAA
    {
        public void IncluirSituacaoPropostaSAA(int pNumeroProposta, string pLogin, TiposCartao.SAASituacaoAverbacao pSituacaoAverbacao, double pValorAverbado,
                                               string pMensagem, string pIDSaa)
        {
            DispatcherSAA oDispSAA = new DispatcherSAA();
            oDispSAA.IncluirSituacaoPropostaSAA(pNumeroProposta, pLogin, pSituacaoAverbacao, pValorAverbado, pMensagem, pIDSaa);
        }

        public PropostaSAA ConsultarSituacaoPropostaSAA(int pNumeroProposta)
        {
            DispatcherSAA oDispSAA = new DispatcherSAA();
            return oDispSAA.ConsultarSituacaoPropostaSAA(pNumeroProposta);
        }

        public PropostasSAA ConsultarHistoricoPropostaSAA(int pNumeroProposta)
        {
            DispatcherSAA oDispSAA = new DispatcherSAA();
            return oDispSAA.ConsultarHistoricoPropostaSAA(pNumeroProposta);
        }

        public PropostaSAA ConsultarIDPropostaSAA(int pNumeroProposta)
        {
            DispatcherSAA oDispSAA = new DispatcherSAA();
            return oDispSAA.ConsultarIDPropostaSAA(pNumeroProposta);
        }
    }
}
