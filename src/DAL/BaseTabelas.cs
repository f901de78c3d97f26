/*
 * Wraps an IDALDados data provider behind IBaseTabelas so dispatchers can run named stored
 * procedures with positional object arrays. Each constructor keeps the provider it is given or
 * asks FactoryDados for one, using the connection name, installation code or system settings
 * passed in. Every later call goes to that one provider. Reads return the provider's DataSet, and
 * writes return its integer result or turn it into a bool by comparing it with zero.
 */
using System.Data;

using TELVOVIO.Util.Excecoes;
using TELVOVIO.Dados;

namespace TELVOVIO.BPOCartao.DAL
{
    internal class BaseTabelas : IBaseTabelas
    {
        /// <summary>
        /// Set only by the constructors; it is internal, so other types in this assembly can reach
        /// the provider directly.
        /// </summary>
        internal IDALDados dados;

        public BaseTabelas()
        {
            this.dados = FactoryDados.CreateDALDados("BPOCARTAO");
        }

        public BaseTabelas(string pNomeUDL)
        {
            this.dados = FactoryDados.CreateDALDados(pNomeUDL);
        }

        public BaseTabelas(IDALDados pDados)
        {
            // A null provider falls back to the factory with the default connection name, so
            // passing null works like the parameterless constructor.
            this.dados = pDados != null ? pDados : FactoryDados.CreateDALDados("BPOCARTAO");
        }

        public BaseTabelas(IDALDados pDados, string pNomeUDL)
        {
            this.dados = pDados != null ? pDados : FactoryDados.CreateDALDados(pNomeUDL);
        }

        public BaseTabelas(IDALDados pDados, string uDL, string pCodInstalacao)
        {
            this.dados = pDados != null ? pDados : FactoryDados.CreateDALDados(uDL, pCodInstalacao);
        }

        public BaseTabelas(IDALDados pDados, string pNomeSistema, string pTipoDeRecuperacaoUsuarioSenhaBase, string pCodigoBackOffice, tpBaseConexao pTpBase)
        {
            this.dados = pDados != null ? pDados : FactoryDados.CreateDALDados(pNomeSistema, pTipoDeRecuperacaoUsuarioSenhaBase, pCodigoBackOffice, pTpBase);
        }

        #region => IBaseTabelas Members
       
        /// <summary>
        /// Returns true only when ExecuteCmd returns zero; any other value gives false.
        /// </summary>
        public bool GravarRegistro(string pRequisicao, ref object[] pChave)
        {
            return this.dados.ExecuteCmd(pRequisicao, ref pChave) == 0;
        }

        public System.Data.DataSet ObterRegistros(string pRequisicao, ref object[] pChave)
        {
            return dados.GetDataSet(pRequisicao, ref pChave);
        }

        public System.Data.DataSet ObterRegistros2(string pRequisicao, string[] pParamName, ref object[] pValor, DbType[] pTipos, ParameterDirection[] pDirection)
        {
            return dados.GetDataSetSemValidacao(pRequisicao, pParamName, ref pValor, pTipos, pDirection);
        }

        public int ExecutarRequisicao(string pRequisicao, ref object[] pChave)
        {
            return dados.ExecuteCmd(pRequisicao, ref pChave);
        }

        public void ExecutarRequisicao(string pRequisicao, string[] pParamName, ref object[] pValor, DbType[] pTipos, ParameterDirection[] pDirection)
        {
            this.dados.ExecuteCmdSemValidacao(pRequisicao, pParamName, ref pValor, pTipos, pDirection);
        }

        /// <summary>
        /// Uses the same zero test as GravarRegistro, so true here only means that ExecuteCmd
        /// returned zero.
        /// </summary>
        public bool VerificarExistenciaDeRegistro(string pRequisicao, ref object[] pChave)
        {
            return this.dados.ExecuteCmd(pRequisicao, ref pChave) == 0;
        }

        public bool ExcluirRegistro(string pRequisicao, object[] pChave)
        {
            // pChave is passed by value, so if ExecuteCmd assigns a new array to the ref argument,
            // the caller keeps its original array; writes into existing elements are still visible
            // to the caller.
            return this.dados.ExecuteCmd(pRequisicao, ref pChave) == 0;
        }

        public int AlterarRegistro(string pRequisicao, ref object[] pChave)
        {
            return this.dados.ExecuteCmd(pRequisicao, ref pChave);
        }
        #endregion

    }
}
