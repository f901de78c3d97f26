/*
 * Declares a data-access contract for saving API tokens and reading them back per system.
 */
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    public interface IDspApiToken
    {
        void IncluirToken(string pSistema, string pTokenType, int pExpiresIn, string pAccessToken, string pRefreshToken, string pLoginUsuario);
        /// <summary>
        /// Returns the stored token for the given system name.
        /// </summary>
        APIToken ConsultarToken(string sistema);
    }
}
