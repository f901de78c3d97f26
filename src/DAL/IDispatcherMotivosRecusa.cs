/*
 * Declares writes and one filtered read for MotivosRecusa, each grouped by TipoMotivo.
 */
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherMotivosRecusa
    {
        void AlterarMotivo(int pCodigoMotivo, string pDescricao);
        void AlterarStatus(int pCodigoMotivo, TiposCartao.TipoSituacao pStatus);

        /// <summary>
        /// Takes no motivo code, and its void return gives the caller no key for the new entry.
        /// </summary>
        void IncluirMotivo(TiposCartao.TipoMotivo pTipoMotivo, string pDescricao);
        MotivosRecusa ObterMotivosRecusa(TiposCartao.TipoMotivo pTipoMotivo, TiposCartao.TipoSituacao pTipoSituacao);
    }
}
