/*
 * Declares SAA access keyed by proposal number: one write that records an averbação situation with
 * login, averaged value, message and SAA ID, and three reads.
 */
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherSAA
    {
        void IncluirSituacaoPropostaSAA(int pNumeroProposta,
                                        string pLogin,
                                        SAASituacaoAverbacao pSituacaoAverbacao,
                                        double pValorAverbado,
                                        string pMensagem,
                                        string pIDSaa);


        /// <summary>
        /// The history read returns the PropostasSAA collection type, while the ID and situation
        /// reads each return a single PropostaSAA.
        /// </summary>
        PropostasSAA ConsultarHistoricoPropostaSAA(int pNumeroProposta);

        PropostaSAA ConsultarIDPropostaSAA(int pNumeroProposta);

        PropostaSAA ConsultarSituacaoPropostaSAA(int pNumeroProposta);
    }
}
