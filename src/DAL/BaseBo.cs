namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Classe base que define as propriedades mínimas que devem ser definidas para cada DataSlot
    /// -CodigoInstalacao, DSPTransacional
    /// </summary>
    internal class BaseBo
    {
        //Atribuição de propriedade para execução dos procedimentos de transação no provedor de dados.
        DispatcherTransacionalJD dspTransacional;

        //Código da Instalação
        string codInstalacao;
        
        /// <summary>
        /// Código da Instalação Local
        /// </summary>
        public string CodigoInstalacao
        {
            get { return codInstalacao; }
            set { codInstalacao = value; }
        }
              
        /// <summary>
        /// Propriedade de execução dos procedimentos de automação no provedor de dados
        /// </summary>
        public DispatcherTransacionalJD DSPTransacional
        {
            get { return dspTransacional; }
            set { dspTransacional = value; }
        }
    }
}
