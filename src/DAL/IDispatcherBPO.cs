using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Data-access contract for the BPO endorsement history of a proposal.
    /// </summary>
    interface IDispatcherBPO
    {
        /// <summary>
        /// Traz o histórico de averbações da proposta
        /// </summary>
        /// <param name="pNumeroProposta">Número da proposta</param>
        /// <returns>Histórico de averbações da proposta</returns>
        PropostasBPO ConsultarHistoricoPropostaBPO(int pNumeroProposta);

        /// <summary>
        /// Traz a averbação atual da proposta
        /// </summary>
        /// <param name="pNumeroProposta">Número da proposta</param>
        /// <returns>Situação atual da proposta</returns>
        PropostaBPO ConsultarSituacaoPropostaBPO(int pNumeroProposta);
        
        /// <summary>
        /// Metodo para incluir o historico da proposta no BPO
        /// </summary>
        /// <param name="pNumeroProposta">Número da proposta</param>
        /// <param name="pLogin">Login de quem está criando o histórico</param>
        /// <param name="pSituacaoAverbacao">Situação que será colocada no histórico</param>
        /// <param name="pValorAverbado">Valor Averbado.</param>
        /// <param name="pMensagem">Mensagem do Retorno do Banco.</param>
        void IncluirSituacaoPropostaBPO(int pNumeroProposta, string pLogin, TiposCartao.BPOSituacaoAverbacao pSituacaoAverbacao, double pValorAverbado, string pMensagem, string pCodigoEmprestimo, string pADE);
    }
}
