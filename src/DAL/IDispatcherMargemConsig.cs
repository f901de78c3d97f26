/*
 * Declares one lookup that returns a MargemConsig for a layout string and a CPF string.
 */
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherMargemConsig
    {
        MargemConsig ConsultarMargem(string pLayout, string pCPF);
    }
}
