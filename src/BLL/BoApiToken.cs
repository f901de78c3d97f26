/*
 * Stores and reads back API tokens per system name by forwarding each call to a dispatcher held in
 * a readonly field.
 */
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoApiToken
    {
        private readonly IDispatcherApiToken dspApiToken;

        public BoApiToken()
        {
            dspApiToken = new DispatcherApiToken();
        }
        /// <summary>
        /// Lets a caller supply any IDispatcherApiToken in place of the DispatcherApiToken that the
        /// parameterless constructor creates; that instance serves every later call.
        /// </summary>
        public BoApiToken(IDispatcherApiToken pDspApiToken)
        {
            dspApiToken = pDspApiToken;
        }

        public void IncluirToken(string pSistema, string pTokenType, int pExpiresIn, string pAccessToken, string pRefreshToken, string pLoginUsuario)
        {
            dspApiToken.IncluirToken(pSistema, pTokenType, pExpiresIn, pAccessToken, pRefreshToken, pLoginUsuario);
        }

        public APIToken ConsultarToken(string pSistema)
        {
            return dspApiToken.ConsultarToken(pSistema);
        }
    }
}
