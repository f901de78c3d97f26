using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Dispatcher para manter os Detalhes dos Campos Obrigatórios.
    /// </summary>
    interface IDispatcherCamposObrigatorios
    {
        /// <summary>
        /// Obter Campo Obrigatório
        /// </summary>
        /// <param name="pID">Código do Campo Obrigatório.</param>
        /// <param name="pNumeroSequencial">Número Sequencial do Campo Obrigatório.</param>
        /// <returns>Retorna o Campo Obrigatório.</returns>
        CampoObrigatorio ConsultarCampoObrigatorio(int pID, int pNumeroSequencial);

        /// <summary>
        /// Obter Campo Detalhe Disponível.
        /// </summary>
        /// <param name="pID">Código do Campo Obrigatório.</param>
        /// <param name="pNumeroSequencial">Número Sequencial do Campo do Detalhe.</param>
        /// <returns>Detalhe do Campo Disponível.</returns>
        CamposDisponiveis ConsultarCamposDisponiveis(int pID, int pNumeroSequencial);


        /// <summary>
        /// Obter Detalhes do(s) Campos Disponíveis.
        /// </summary>
        /// <returns>Detalhes do(s) Campos Disponíveis.</returns>
        CamposDisponiveis ConsultarListaCamposDisponiveis();

        /// <summary>
        /// Obter a(s) Campo(s) Obrigatório(s) do Sistema.
        /// </summary>
        /// <returns>Lista com o(s) Campo(s) Obrigatório(s).</returns>
        CamposObrigatorios ConsultarListaCamposObrigatorios();

        /// <summary>
        /// Excluir Campo Obrigatório
        /// </summary>
        /// <param name="pID">Código do Campo Obrigatório.</param>
        /// <param name="pNumeroSequencial">Número Sequencial do Campo Obrigatório.</param>
        void ExcluirCamposObrigatoriosDetalhes(int pID, int pNumeroSequencial);

        /// <summary>
        /// Incluir Campo Obrigatório
        /// </summary>
        /// <param name="pNome">Nome do Campo Obrigatório.</param>
        /// <param name="pLoginUsuario">Usuário do Sistema.</param>
        int IncluirCamposObrigatorios(string pNome, string pLoginUsuario);

        /// <summary>
        /// Incluir Detalhe do(s) Campos Obrigatório
        /// </summary>
        /// <param name="pID">Código do Campo Obrigatório</param>
        /// <param name="pNumeroSequencial">Número Sequencial</param>
        /// <param name="pNomeCampo">Nome do Campo</param>
        /// <param name="pObrigatorio">Campo Obrigatório</param>
        /// <param name="pExibir">Campo Exibir</param>
        void IncluirCamposObrigatoriosDetalhes(int pID, int pNumeroSequencial, string pNomeCampo, bool pObrigatorio, bool pExibir);

        // Helper para Preencher Dataset
        CampoObrigatorio PreencherDataSetCampoObrigatorio(System.Data.DataRow dr);
        /// <summary>
        /// Two separate helpers build CampoCadCliente, one from detail rows and one from
        /// available-field rows.
        /// </summary>
        CampoCadCliente PreencherDataSetCamposDetalhesDisponiveis(System.Data.DataRow dr);
        /// <summary>
        /// Builds a CampoCadCliente from an available-field row.
        /// </summary>
        CampoCadCliente PreencherDataSetCamposDisponiveis(System.Data.DataRow dr);
    }
}
