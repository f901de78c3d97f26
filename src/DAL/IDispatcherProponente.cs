/*
 * Declares an insert returning an int for a Cliente and a lookup of one Cliente by proponente
 * code.
 */
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherProponente
    {
        int IncluirProponente(Cliente pCli);
        Cliente ConsultarProponente_Codigo(int pCodigoProponente);
    }
}
