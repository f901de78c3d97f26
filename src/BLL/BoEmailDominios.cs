/*
 * Adds, removes and looks up e-mail domains; each call creates its own DispatcherEmailDominios and
 * passes the domain string through unchanged.
 */
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoEmailDominios
    {

        public void IncluirDominio(string pDominio)
        {
            var dao = new DispatcherEmailDominios();
            dao.IncluirDominio(pDominio);
        }

        public void ExcluirDominio(string pDominio)
        {
            var dao = new DispatcherEmailDominios();
            dao.ExcluirDominio(pDominio);
        }

        /// <summary>
        /// Returns the EmailDominios collection the dispatcher finds for pDominio; how the text is
        /// matched is decided in the DAL.
        /// </summary>
        public EmailDominios ConsultarDominios(string pDominio)
        {
           var dao = new DispatcherEmailDominios();
            return dao.ConsultarDominios(pDominio);
        }
    }
}
