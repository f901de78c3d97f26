/*
 * Declares two void updates that each take a whole Parametros object.
 */
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherParametros
    {
        void AtualizarParametros(Parametros pParametros);
        void AtualizarParametrosTI(Parametros pParametros);
    }
}
