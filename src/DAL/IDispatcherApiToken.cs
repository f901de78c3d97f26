/*
 * Declares reading and saving API tokens per system name, including type, lifetime and refresh
 * token.
 */
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    public interface IDispatcherApiToken
    {
        APIToken ConsultarToken(string pSistema);
        void IncluirToken(string pSistema, string pTokenType, int pExpiresIn, string pAccessToken, string pRefreshToken, string pLoginUsuario);
    }
}
