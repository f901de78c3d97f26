/*
 * Lets several dispatchers share one data provider so that BeginTrans, Commit and Rollback here
 * act on the provider they all use. It opens its own provider for the "BPOCARTAO" name.
 */
using TELVOVIO.Util;
using TELVOVIO.Dados;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Utilidade Geral para ser usado na Automação dos Procedimentos BD
    /// </summary>
    internal class DispatcherTransacionalJD : DispatcherBaseJD
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public DispatcherTransacionalJD()
            : base()
        {
            DALDados = FactoryDados.CreateDALDados("BPOCARTAO");
        }

        #region => Métodos de Apoio ao Manuseio do Provedor de Dados
        
        public void AddDispatcher(IDispatcherBase pDsp)
        {
            // Call this before pDsp first uses AcessoTabelasJD, because the table accessor is
            // cached with the provider it had at that moment.
            pDsp.DALDados = this.DALDados;
        }
               
        public void BeginTrans()
        {
            DALDados.BeginTrans();
        }

        public void Commit()
        {
            DALDados.Commit();
        }

        public void Rollback()
        {
            DALDados.Rollback();
        }
        #endregion

    }
}
