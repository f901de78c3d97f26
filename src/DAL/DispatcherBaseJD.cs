using System;
using TELVOVIO.BPOCartao.DAL.Factory;
using TELVOVIO.Dados;
using TELVOVIO.Util;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Descrição resumida de DispatcherBase.
    /// </summary>
    public abstract class DispatcherBaseJD : IDispatcherBase
    {
        private IDALDados fDALDados;

        /// <summary>
        /// Propriedade para os dados das operações da classe de dados.
        /// </summary>
        public IDALDados DALDados
        {
            get
            {
                return fDALDados;
            }
            set { fDALDados = value; }
        }    
         
        /// <summary>
        /// Garante que a propriedade seja preenchida corretamente
        /// para o banco de dados
        /// </summary>
        public object TratarValoresNulos(object obj)
        {
            if (obj != null)
                return obj;

            return DBNull.Value;
        }

        internal BaseTabelas AcessoTabelasJD
        {
            get
            {                
                return RetornaAcesso(Ambiente.SISTEMA_BPO);
            }
        }

        #region => DispatcherBase Members

        BaseTabelas acessoTabela;

        /// <summary>
        /// Created once and cached, so changing DALDados or CodigoInstalacao after first use has no
        /// effect on this dispatcher.
        /// </summary>
        private BaseTabelas RetornaAcesso(string pAmbiente)
        {
            if (acessoTabela == null)
            {
                // An installation code takes priority over the environment name in choosing the
                // constructor.
                if(!String.IsNullOrEmpty(codInstalacao))
                    acessoTabela = new BaseTabelas(this.DALDados, pAmbiente, codInstalacao);
                else if (pAmbiente == String.Empty)
                    acessoTabela = new BaseTabelas(DALDados);
                else
                    acessoTabela = new BaseTabelas(DALDados, pAmbiente);
            }

            return acessoTabela;
        }

        #endregion

        /// <summary>
        /// Construtor
        /// </summary>
        internal DispatcherBaseJD()
        {
        }

        /// <summary>
        /// Construtor
        /// </summary>
        internal DispatcherBaseJD(string pCodInstalacao)
        {
            this.codInstalacao = pCodInstalacao;
        }

        string codInstalacao;

        /// <summary>
        /// Código da Instalação
        /// </summary>
        internal string CodigoInstalacao
        {
            get { return codInstalacao; }
            set { codInstalacao = value; }
        }
    }
}
