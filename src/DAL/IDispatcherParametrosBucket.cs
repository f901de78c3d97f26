/*
 * Declares list, insert, update and delete for bucket parameters; insert returns the int pId that
 * update and delete take.
 */
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherParametrosBucket
    {
        DataSet ConsultarParametrosBucket();
        void AtualizarParametrosBucket(int pId, string pCodConv, string pBucket);
        int IncluirParametrosBucket(string pCodConv, string pBucket);
        void ExcluirParametrosBucket(int pId);
    }
}
