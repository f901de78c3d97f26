using System;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// CRUD > Parâmetros Bucket
    /// </summary>
    internal class DispatcherParametrosBucket : DispatcherBaseJD, IDispatcherParametrosBucket
    {
        #region Constantes

        private const string PROC_CONSULTAR = "JD_SP_PARAM_BUCKET_CONSULTAR_V1";
        private const string PROC_INCLUIR = "JD_SP_PARAM_BUCKET_INCLUIR_V1";
        private const string PROC_ALTERAR = "JD_SP_PARAM_BUCKET_ATUALIZAR_V1";
        private const string PROC_EXCLUIR = "JD_SP_PARAM_BUCKET_EXCLUIR_V1";

        #endregion

        #region Interface

        /// <summary>
        /// CRUD > Parâmetros Bucket > READ (Consulta)
        /// </summary>
        /// <returns>Lista Parâmetros Bucket</returns>
        public DataSet ConsultarParametrosBucket()
        {
            // The empty array still has to be passed by ref to match the access method's
            // signature.
            object[] mParameters = { };
            return AcessoTabelasJD.ObterRegistros(PROC_CONSULTAR, ref mParameters);
        }

        /// <summary>
        /// CRUD > Parâmetros Bucket > CREATE (Inserção)
        /// </summary>
        /// <param name="pCodConv">Cód. da Instituição Financeira ou Convênio</param>
        /// <param name="pBucket">Caminho do Bucket no Storage</param>
        /// <returns>Código do item inserido</returns>
        public int IncluirParametrosBucket(string pCodConv, string pBucket)
        {
            // Two inputs are sent, followed by a placeholder slot for the output.
            object[] mParameters = { pCodConv, pBucket, 0 };
            AcessoTabelasJD.ExecutarRequisicao(PROC_INCLUIR, ref mParameters);
            // The id is read from the last element, which is the output slot.
            return Convert.ToInt32(mParameters[mParameters.Length - 1]);
        }

        /// <summary>
        /// CRUD > Parâmetros Bucket > UPDATE (Atualização)
        /// </summary>
        /// <param name="pId">Id do Item</param>
        /// <param name="pCodConv">Cód. da Instituição Financeira ou Convênio</param>
        /// <param name="pBucket">Caminho do Bucket no Storage</param>
        public void AtualizarParametrosBucket(int pId, string pCodConv, string pBucket)
        {
            object[] mParameters = { pId, pCodConv, pBucket };
            AcessoTabelasJD.ExecutarRequisicao(PROC_ALTERAR, ref mParameters);
        }

        /// <summary>
        /// CRUD > Parâmetros Bucket > DELET (Exclusão)
        /// </summary>
        /// <param name="pId">Id do Item</param>
        public void ExcluirParametrosBucket(int pId)
        {
            object[] mParameters = { pId };
            AcessoTabelasJD.ExecutarRequisicao(PROC_EXCLUIR, ref mParameters);
        }

        #endregion
    }
}
