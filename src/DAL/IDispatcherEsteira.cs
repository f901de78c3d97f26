using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Data-access contract for workflows (esteiras) and their activities.
    /// </summary>
    interface IDispatcherEsteira
    {
        /// <summary>
        /// Updates the workflow.
        /// </summary>
        void AlterarEsteira(Esteira pEsteira);
        /// <summary>
        /// An activity is identified by workflow code and activity number.
        /// </summary>
        AtividadeEsteira ConsultarAtividadeEsteira(int pCodigoEsteira, int pNumeroAtividade);

        /// <summary>
        /// Traz a atividade atual da esteira onde se encontra a proposta
        /// </summary>
        /// <param name="pNumeroProposta">Número da proposta</param>
        /// <returns>Atividade de esteira</returns>
        AtividadeEsteira ConsultarAtividadeEsteiraProposta(int pNumeroProposta);

        /// <summary>
        /// Lists all activities of a workflow.
        /// </summary>
        AtividadesEsteira ConsultarAtividadesEsteira(int pCodigoEsteira);
        /// <summary>
        /// Returns the workflow diagram as a string.
        /// </summary>
        string ConsultarDiagramaEsteira(int pCodigoEsteira);
        /// <summary>
        /// Looks up a workflow by its code.
        /// </summary>
        Esteira ConsultarEsteira(int pCodigoEsteira);

        /// <summary>
        /// Obter as Esteiras do paginado do Sistema.
        /// </summary>
        /// <param name="pCodigoEsteira">Código da Esteira.</param>
        /// <param name="pNomeEsteira">Nome da Esteira.</param>
        /// <param name="pStartRow">Linha inicial a ser consultada.</param>
        /// <param name="pMaxRows">Máximo de Linhas para consultar.</param>
        /// <returns>Lista de Esteiras do Sistema para o Paginado.</returns>
        Esteiras ConsultarEsteira_ListaPaginada(int pCodigoEsteira, string pNomeEsteira, int pStartRow, int pMaxRows);

        /// <summary>
        /// Consultar quantidade de registros que será utilizado no paginado de Esteira.
        /// </summary>
        /// <param name="pCodigoEsteira">Código da Esteira</param>
        /// <param name="pNomeEsteira">Nome da Esteira</param>
        /// <returns>Quantidade de Registros.</returns>
        int ConsultarEsteira_QtdListaPaginada(int pCodigoEsteira, string pNomeEsteira);

        /// <summary>
        /// Consultar a lista de esteiras cadastradas.
        /// </summary>
        /// <returns>Retorna todas as esteiras cadastradas em uma lista.</returns>
        Esteiras ConsultarListaEsteiras();

        /// <summary>
        /// Deletes all activities of the workflow, recording who did it, before they are
        /// reinserted.
        /// </summary>
        void ExcluirAtividadesEsteira(int pCodigoEsteira, string pLoginUsuario);

        /// <summary>
        /// Método para obter os dados para gerar o CSV.
        /// </summary>
        /// <param name="pLoginUsuario">Usuário que está validando o retorno dos dados.</param>
        /// <returns>Dataset com os dados para geração de CSV.</returns>
        System.Data.DataSet GetDataSetToCSV(string pLoginUsuario);
        /// <summary>
        /// Inserts one activity at a time.
        /// </summary>
        void IncluirAtividadeEsteira(int pCodigoEsteira, AtividadeEsteira pAtividadeEsteira);

        /// <summary>
        /// Incluir Esteira
        /// </summary>
        /// <param name="pEsteira">Esteira Preenchida.</param>
        /// <returns>Código da Esteira incluída.</returns>
        int IncluirEsteira(Esteira pEsteira);

        /// <summary>
        /// Consultar se a promotora e o empregador possui esteira cadastrada.
        /// </summary>
        /// <param name="pCodigoPromotora">Código da Promotora.</param>
        /// <param name="pCodigoEmpregador">Código do Empregador.</param>
        System.Data.DataSet ObterAtividadesEsteiraPorOrigem(int pCodigoPromotora, int pCodigoEmpregador);
    }
}
