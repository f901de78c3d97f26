/*
 * Declares listing, adding and removing e-mail domains, each identified by its string.
 */
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    interface IDispatcherEmailDominios
    {
        EmailDominios ConsultarDominios(string pDominio);
        void ExcluirDominio(string pDominio);
        void IncluirDominio(string pDominio);
    }
}
