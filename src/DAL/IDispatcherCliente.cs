/*
 * Declares client maintenance: creating clients, keeping history copies, and recording cadastral
 * updates with a status that can later be changed or approved. It also covers addresses with
 * coordinates, bank details, documents keyed by CPF, professions, and external keys. Clients can
 * be looked up by code, CPF, benefit number, proposal number or login.
 */
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOPadrao.DML.Tipos;

namespace TELVOVIO.BPOCartao.DAL
{
    interface IDispatcherCliente
    {
        void AlterarCliente(Cliente pCli);
        /// <summary>
        /// Identifies the address by client code, CEP and number, then sets latitude and longitude,
        /// which are passed as strings.
        /// </summary>
        void AlterarEnderecoLatLgn(int pCodigoCliente, string pCep, string pNumero, string pLatitude, string pLongitude);

        /// <summary>
        /// Altera uma atualizacão de cadastro.
        /// </summary>
        /// <param name="pID">ID da atualização de cadastro.</param>
        /// <param name="pStatusCadastro">Status Cadastro</param>
        /// <param name="pLoginUsuario">Líberado por</param>
        void AlterarStatusAtualizacaoCadastral(int pID, TiposCartao.TipoSituacaoProposta pStatusCadastro, string pLoginUsuario);

        /// <summary>
        /// Approval uses only the update ID and the approving login. Unlike
        /// AlterarStatusAtualizacaoCadastral, it takes no status.
        /// </summary>
        void AprovarAtualizacaoCadastral(int pID, string pLoginUsuario);
        void AtualizarClienteChaveExterna(int pCodigoCliente, string pChaveExterna);
        void AtualizarClienteDadosBasicos(int pCodigoCliente, string pNomeCliente, System.DateTime pDataNascimento, Sexo pSexo, string pNomePai, string pNomeMae, string pUsuario);
        void AtualizarClienteIDExterno(int pCodigoCliente, string pIDExterno);
        void AtualizarDadosBancarios(int pCodigoCliente, TipoConta pTipoConta, string pNrBanco, string pAgencia, string pConta, string pContaDV, string pLoginUsuario);
        ClientesAtualizacao ConsultarAtualizacoesCliente(string pCPF, TiposCartao.TipoSituacaoProposta pStatusCadastro);
        Cliente ConsultarClienteHistorico_Codigo(int pCodigoHistoricoCliente);
        Cliente ConsultarCliente_Beneficio(string pNumeroBeneficio);
        Cliente ConsultarCliente_Codigo(int pCodigoCliente);
        /// <summary>
        /// Returns a Clientes collection instead of a single Cliente, so a CPF lookup can yield
        /// several entries.
        /// </summary>
        DML.Clientes ConsultarCliente_CPF(string pCPF);
        Cliente ConsultarCliente_Proposta(int pNumeroProposta);
        PropostaDocumentos ConsultarDocumentosCliente(string pCPF);
        /// <summary>
        /// This overload narrows the CPF's documents to one TiposCartao.TipoDocumento.
        /// </summary>
        PropostaDocumentos ConsultarDocumentosCliente(string pCPF, TiposCartao.TipoDocumento pTipoDocumento);
        Profissao ConsultarProfissao(int pCodigoProfissao);
        void ExcluirDocumento(int pIDArquivo, int pCodigoUsuario);
        /// <summary>
        /// The client can hold one address per TipoEndereco, and deletion takes both the client
        /// code and the address type.
        /// </summary>
        void ExcluirEnderecoCliente(int pCodigoCliente, TipoEndereco pTipoEndereco);
        void GravarIdEnderecoBMP(int pCodigoCLiente, string pIDEndereco);
        /// <summary>
        /// Stores a pending update with an initial TipoSituacaoProposta and a login, and returns an
        /// int.
        /// </summary>
        int IncluirAtualizacaoCliente(Cliente pCli, TiposCartao.TipoSituacaoProposta pStatusCadastro, string pLoginUsuario);
        int IncluirCliente(Cliente pCli);
        void IncluirDocumento(string pCPF, string pNomeArquivo, TiposCartao.TipoDocumento pTipoDocumento, string pExtensao, int pTamanho, int pCodigoUsuario);
        void IncluirEnderecoCliente(int pCodigoCliente, TipoEndereco pTipoEndereco, string pCEP, string pLogradouro, string pNumero, string pComplemento, string pBairro, string pCidade, string pUF, string pLatitude, string pLongitude);
        int IncluirHistoricoCliente(Cliente pCli);
        int IncluirProfissao(int pCodigoClasse, string pDescricao);
        DML.Clientes ObterListaClientes_Login(string pLogin);
        void ValidarCadastroCliente(int pCodigoCliente, int pNumeroProposta, int pCodigoUsuario);
    }
}
