/*
 * Business layer for promotoras. Each public method creates a new DispatcherPromotora for its call
 * and keeps no state between calls. Lookups, status change, counting, paging and CSV export pass
 * their arguments straight to the dispatcher. Inclusion and alteration first build a Promotora
 * from loose parameters, uppercasing the free-text fields, and wrap dispatcher errors in a new
 * Exception with a Portuguese prefix. Updating a promotora's financing tables is the one
 * multi-step operation: after BeginTrans it writes a log entry, makes an exclusion call and does
 * one insert per table, committing only if all succeed and rolling back on any exception.
 */
using TELVOVIO.BPOAcesso.DML;
using TELVOVIO.BPOCartao.DAL;

using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOPadrao.DML;
using TELVOVIO.BPOPadrao.Interfaces;
using TELVOVIO.Modulos.BLL;
using TELVOVIO.Modulos.DML;
using TELVOVIO.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace TELVOVIO.BPOCartao.BLL
{
    /// <summary>
    /// Implements IBoCmssPromotora and IExtrairDadosCSV and has no fields, so every call is
    /// independent and nothing has to be called first.
    /// </summary>
    public class BoPromotora : IBoCmssPromotora, IExtrairDadosCSV
    {
        /// <summary>
        /// Consulta uma promotora por código
        /// </summary>
        /// <param name="pCodigoPromotora"></param>
        /// <returns></returns>
        public Promotora ConsultarPromotora_Codigo(int pCodigoPromotora)
        {
            // Lookups like this one create a dispatcher inline and return its result unchanged; no
            // null or not-found handling is done here, so callers get whatever the dispatcher
            // returns or throws.
            return new DispatcherPromotora().ConsultarPromotora_Codigo(pCodigoPromotora);
        }

        /// <summary>
        /// Consulta uma promotora por código externo
        /// </summary>
        /// <param name="pCodigoExterno"></param>
        /// <returns></returns>
        public Promotora ConsultarPromotora_CodExt(string pCodigoExterno)
        {
            return new DispatcherPromotora().ConsultarPromotora_CodExt(pCodigoExterno);
        }

        /// <summary>
        /// Consulta a descrição de uma promotora a partir do seu código
        /// </summary>
        /// <returns></returns>
        public string ConsultarDescricaoPromotora(int pCodigoPromotora)
        {
            return new DispatcherPromotora().ConsultarDescricaoPromotora(pCodigoPromotora);
        }

        /// <summary>
        /// Consulta as promotoras pelo CNPJ
        /// </summary>
        /// <param name="pCNPJ"></param>
        /// <returns></returns>
        public Promotoras ConsultarPromotora_CNPJ(string pCNPJ)
        {
            return new DispatcherPromotora().ConsultarPromotora_CNPJ(pCNPJ);
        }

        /// <summary>
        /// Consulta as promotoras por código e login de usuário   
        /// </summary>
        /// <param name="pCodigoMatriz"></param>
        /// <param name="pLoginUsuario"></param>
        /// <returns></returns>
        public Promotoras ConsultarPromotora_Usuario(int pCodigoMatriz, string pLoginUsuario, TELVOVIO.BPOCartao.DML.TiposCartao.TipoSituacao pSituacao)
        {
            return new DispatcherPromotora().ConsultarPromotora_Usuario(pCodigoMatriz, pLoginUsuario, pSituacao);
        }

        /// <summary>
        /// Consulta as promotoras por código de loja 
        /// </summary>
        /// <param name="pCodigoLoja"></param>
        /// <returns></returns>
        public Promotora ConsultarPromotora_Loja(int pCodigoLoja)
        {
            return new DispatcherPromotora().ConsultarPromotora_Loja(pCodigoLoja);
        }

        /// <summary>
        /// Incluir uma nova promotora no banco de dados
        /// </summary>
        /// <param name="pCodigoMatriz"></param>
        /// <param name="pNomePromotora"></param>
        /// <param name="pCNPJ"></param>
        /// <param name="pNomeFantasia"></param>
        /// <param name="pCEP"></param>
        /// <param name="pLogradouro"></param>
        /// <param name="pNumeroLogradouro"></param>
        /// <param name="pComplemento"></param>
        /// <param name="pBairro"></param>
        /// <param name="pCidade"></param>
        /// <param name="pUF"></param>
        /// <param name="pDDDCom"></param>
        /// <param name="pTelefoneCOM"></param>
        /// <param name="pDDDCel"></param>
        /// <param name="pTelefoneCEL"></param>
        /// <param name="pEmail"></param>
        /// <param name="pAcessoSomenteConsultas"></param>
        /// <param name="pPossuiConsultaInadimplencia"></param>
        /// <param name="pLoginCadastro"></param>
        /// <returns></returns>
        public int IncluirPromotora(string pCodigoMatriz, string pNomePromotora, string pCNPJ, string pNomeFantasia, string pCEP, string pLogradouro,
                                    string pNumeroLogradouro, string pComplemento, string pBairro, string pCidade, string pUF, string pDDDCom, string pTelefoneCOM,
                                    string pDDDCel, string pTelefoneCEL, List<string> pEmail, bool pAcessoSomenteConsultas, bool pPossuiConsultaInadimplencia, bool pControlaB1B2B3, bool pControlaDUT, int pDiasDUT, double pValorMeta, string pCodigoBanco, string pLoginCadastro,
                                    string pGerenteResponsavel, int pTipoConta, string pBanco, string pAgencia, string pContaCorrente, string pDVContaCorrente, string pNomeConta, string pCNPJConta)

        {
            // The entity is built from the parameters before the database is touched. Nested
            // members such as MatrizPromotora, EnderecoComercial, TelefoneComercial, Conta and
            // DadosCadastro are written through directly, so the Promotora constructor must have
            // created them or these lines throw NullReferenceException.
            Promotora promotora = new Promotora();

            promotora.MatrizPromotora.Codigo = pCodigoMatriz;
            // Names and free-text address fields are uppercased with the current culture, e.g.
            // "rua das flores" becomes "RUA DAS FLORES"; CEP, number, UF, phones, CNPJ and e-mails
            // are stored as given. A null in any uppercased parameter throws
            // NullReferenceException here, before the dispatcher is reached.
            promotora.NomePromotora = pNomePromotora.ToUpper();
            promotora.CNPJ = pCNPJ;
            promotora.NomeFantasia = pNomeFantasia.ToUpper();
            promotora.EnderecoComercial.CEP = pCEP;
            promotora.EnderecoComercial.Logradouro = pLogradouro.ToUpper();
            promotora.EnderecoComercial.Numero = pNumeroLogradouro;
            promotora.EnderecoComercial.Complemento = pComplemento.ToUpper();
            promotora.EnderecoComercial.Bairro = pBairro.ToUpper();
            promotora.EnderecoComercial.Cidade = pCidade.ToUpper();
            promotora.EnderecoComercial.UF = pUF;
            promotora.TelefoneComercial.DDD = pDDDCom;
            promotora.TelefoneComercial.NumeroTelefone = pTelefoneCOM;
            promotora.TelefoneCelular.DDD = pDDDCel;
            promotora.TelefoneCelular.NumeroTelefone = pTelefoneCEL;
            // The e-mail list reference is assigned, not copied, so later changes the caller makes
            // to pEmail are visible in the entity.
            promotora.Email = pEmail;
            promotora.AcessoSomenteConsultas = pAcessoSomenteConsultas;
            promotora.PossuiConsultaInadimplencia = pPossuiConsultaInadimplencia;
            promotora.ControlaB1B2B3 = pControlaB1B2B3;
            promotora.ControlaDUT = pControlaDUT;
            promotora.DiasDUT = pDiasDUT;
            promotora.ValorMeta = pValorMeta;

            promotora.CodigoBanco = pCodigoBanco;
            promotora.DadosCadastro.UsuarioInclusao = pLoginCadastro;
            promotora.GerenteResponsavel = pGerenteResponsavel;

            // The int is cast to TipoContaBancaria without validation; a number with no matching
            // enum member is still stored, since C# allows any underlying value.
            promotora.Conta.TipoConta = (TipoContaBancaria)pTipoConta;
            promotora.Conta.Banco = pBanco;
            promotora.Conta.Agencia = pAgencia;
            promotora.Conta.ContaCorrente = pContaCorrente;
            promotora.Conta.DVContaCorrente = pDVContaCorrente;
            promotora.Conta.NomeConta = pNomeConta;
            promotora.Conta.CNPJConta = pCNPJConta;               

            try
            {
                // Returns the integer produced by the dispatcher's insert without change.
                return new DispatcherPromotora().IncluirPromotora(promotora);
            }
            catch (Exception ex)
            {
                // Only the message text of the failure is kept: the new Exception has no inner
                // exception, so the original type and stack trace do not reach the caller. A
                // failure message "X" surfaces as "Erro na inclusão da Promotora. X".
                throw new Exception("Erro na inclusão da Promotora. " + ex.Message);
            }
        }

        /// <summary>
        /// Altera uma promotora 
        /// </summary>
        /// <param name="pCodigoPromotora"></param>
        public void AlterarPromotora(string pCodigoPromotora, string pCodigoMatriz, string pNomePromotora, string pCNPJ, string pNomeFantasia, string pCEP, string pLogradouro,
                                     string pNumeroLogradouro, string pComplemento, string pBairro, string pCidade, string pUF, string pDDDCom, string pTelefoneCOM,
                                     string pDDDCel, string pTelefoneCEL, List<string> pEmail, bool pAcessoSomenteConsultas, bool pPossuiConsultaInadimplencia, bool pControlaB1B2B3, bool pControlaDUT, int pDiasDUT, double pValorMeta, string pCodigoBanco,
                                     string pLoginAlteracao, string pGerenteResponsavel, int pTipoConta, string pBanco, string pAgencia, string pContaCorrente, string pDVContaCorrente, string pNomeConta, string pCNPJConta)
        {
            // Uses the same mapping as IncluirPromotora plus Codigo, which identifies the record
            // to change; the string code is passed as given, and the audit login goes to
            // UsuarioAlteracao instead of UsuarioInclusao.
            Promotora promotora = new Promotora();

            promotora.Codigo = pCodigoPromotora;
            promotora.MatrizPromotora.Codigo = pCodigoMatriz;
            promotora.CNPJ = pCNPJ;
            promotora.NomeFantasia = pNomeFantasia.ToUpper();
            promotora.NomePromotora = pNomePromotora.ToUpper();
            promotora.EnderecoComercial.CEP = pCEP;
            promotora.EnderecoComercial.Logradouro = pLogradouro.ToUpper();
            promotora.EnderecoComercial.Numero = pNumeroLogradouro;
            promotora.EnderecoComercial.Complemento = pComplemento.ToUpper();
            promotora.EnderecoComercial.Bairro = pBairro.ToUpper();
            promotora.EnderecoComercial.Cidade = pCidade.ToUpper();
            promotora.EnderecoComercial.UF = pUF;
            promotora.TelefoneComercial.DDD = pDDDCom;
            promotora.TelefoneComercial.NumeroTelefone = pTelefoneCOM;
            promotora.TelefoneCelular.DDD = pDDDCel;
            promotora.TelefoneCelular.NumeroTelefone = pTelefoneCEL;
            promotora.Email = pEmail;
            promotora.AcessoSomenteConsultas = pAcessoSomenteConsultas;
            promotora.PossuiConsultaInadimplencia = pPossuiConsultaInadimplencia;
            promotora.ControlaB1B2B3 = pControlaB1B2B3;
            promotora.ControlaDUT = pControlaDUT;
            promotora.DiasDUT = pDiasDUT;
            promotora.ValorMeta = pValorMeta;

            promotora.CodigoBanco = pCodigoBanco;
            promotora.DadosCadastro.UsuarioAlteracao = pLoginAlteracao;
            promotora.GerenteResponsavel = pGerenteResponsavel;
            promotora.GerenteResponsavel = pGerenteResponsavel;
            promotora.DadosCadastro.UsuarioAlteracao = pLoginAlteracao;

            promotora.Conta.TipoConta = (TipoContaBancaria)pTipoConta;
            promotora.Conta.Banco = pBanco;
            promotora.Conta.Agencia = pAgencia;
            promotora.Conta.ContaCorrente = pContaCorrente;
            promotora.Conta.DVContaCorrente = pDVContaCorrente;
            promotora.Conta.NomeConta = pNomeConta;
            promotora.Conta.CNPJConta = pCNPJConta;

            try
            {
                new DispatcherPromotora().AlterarPromotora(promotora);
            }
            catch (Exception ex)
            {
                // Errors are wrapped the same way as in inclusion, with the alteration prefix;
                // nothing is returned on success.
                throw new Exception("Erro na alteração da Promotora. " + ex.Message);
            }
        }

        /// <summary>
        /// Altera o status da Promotora
        /// </summary>
        /// <param name="pCodigoPromotora"></param>
        /// <param name="pStatus"></param>
        public void AlterarStatus(int pCodigoPromotora, TELVOVIO.BPOCartao.DML.TiposCartao.TipoSituacao pStatus)
        {
            // Passes the code and the new TipoSituacao straight through; no check that the
            // promotora exists is done here.
            DispatcherPromotora dispatcher = new DispatcherPromotora();
            dispatcher.AlterarStatus(pCodigoPromotora, pStatus);
        }

        /// <summary>
        /// Consulta uma lista paginada das promotoras
        /// </summary>
        /// <param name="pCodigo"></param>        
        /// <param name="pStartRow"></param>
        /// <param name="pMaxRows"></param>
        /// <returns></returns>
        public Promotoras ConsultarPromotora_ListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pFiltroCNPJ, string pNomeFantasia, string pStatus, int pStartRow, int pMaxRows)
        {
            // pStartRow and pMaxRows are forwarded unchanged to select the page. The filters
            // should match those given to ConsultarPromotora_QtdListaPaginada so the count and the
            // pages agree, e.g. a count of 45 with 10 rows per page gives 5 pages.
            DispatcherPromotora dispatcher = new DispatcherPromotora();
            return dispatcher.ConsultarPromotora_ListaPaginada(pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade, pCodigoMatriz, pFiltroCNPJ, pNomeFantasia, pStatus, pStartRow, pMaxRows);
        }

        #region [ EXPORTAR TO CSV ]  

        /// <summary>
        /// Export entry required by IExtrairDadosCSV; the user's login is passed to the dispatcher,
        /// which builds the DataSet.
        /// </summary>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            DispatcherPromotora dispatcher = new DispatcherPromotora();
            return dispatcher.GetDataSetToCSV(pLoginUsuario);
        }

        #endregion

        /// <summary>
        /// Consulta quantidade das promotoras
        /// </summary>
        /// <param name="pCodigo"></param>        
        /// <returns></returns>
        public int ConsultarPromotora_QtdListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pFiltroCNPJ, string pNomeFantasia, string pStatus)
        {
            // Takes the same filters as the paginated query, without the paging values, and
            // returns the total row count so callers can size pages.
            DispatcherPromotora dispatcher = new DispatcherPromotora();
            return dispatcher.ConsultarPromotora_QtdListaPaginada(pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade, pCodigoMatriz, pFiltroCNPJ, pNomeFantasia, pStatus);
        }

       
        /// <summary>
        /// Returns the CmssPromotoras collection type rather than Promotoras and takes no filter
        /// parameters.
        /// </summary>
        public CmssPromotoras ConsultarListaPromotoras()
        {
            DispatcherPromotora dispatcher = new DispatcherPromotora();
            return dispatcher.ConsultarListaPromotoras();
        }

        /// <summary>
        /// Incluir nova versão de tabelas da promotora...!
        /// </summary>
        /// <param name="pCodigoPromotora"></param>
        /// <param name="pTabelasPromotora"></param>
        /// <param name="pIPlogado"></param>
        /// <param name="pCodigoUsuario"></param>
        public void AtualizarListaFinanciamentos(int pCodigoPromotora, List<TabFinPromotoras> pTabelasPromotora, string pIPlogado, int pCodigoUsuario)
        {
            // Both dispatchers are created per call. Registering the promotora dispatcher with the
            // transactional one before BeginTrans lets the transaction cover the exclusion and
            // inserts made through it.
            DispatcherPromotora dispatcherPromotora = new DispatcherPromotora();
            DispatcherTransacionalJD dispatcherTransacionalJD = new DispatcherTransacionalJD();
            dispatcherTransacionalJD.AddDispatcher(dispatcherPromotora);

            dispatcherTransacionalJD.BeginTrans();
            try
            {
                // A transaction-extract entry for the card product's CADASTRO routine is created
                // first, recording the caller's IP and user code. Its returned ID is passed to the
                // exclusion call below, so this step must come before it.
                int ID_LogAtualizacao = new BPOAcesso.BLL.BoExtratoTransacao(TELVOVIO.BPOAcesso.DML.TiposAcesso.TipoProduto.CARTAOCONSIGNADO).IncluirExtratoTransacao(pIPlogado, pCodigoUsuario, TELVOVIO.BPOAcesso.DML.TiposAcesso.RotinaTransacao.CADASTRO);

                // The exclusion call runs before any insert. With an empty pTabelasPromotora it
                // still runs, and no IncluirTabFin call follows.
                dispatcherPromotora.ExcluirTabFin(pCodigoPromotora, 0, ID_LogAtualizacao);

                foreach (TabFinPromotoras pTabela in pTabelasPromotora)
                {
                    // Makes one insert per list item using only its IDTabela; a duplicate ID in
                    // the list is sent twice, with whatever result the dispatcher gives.
                    dispatcherPromotora.IncluirTabFin(pCodigoPromotora, pTabela.IDTabela);
                }

                // Commit is reached only if the log entry, the exclusion and every insert
                // succeeded.
                dispatcherTransacionalJD.Commit();
            }
            catch (Exception ex)
            {
                // Any failure rolls back before rethrowing, including a null pTabelasPromotora
                // failing in the foreach. The rethrown Exception keeps only the message, with the
                // update prefix.
                dispatcherTransacionalJD.Rollback();

                throw new Exception("Erro na atualização das Promotoras: " + ex.Message);
            }
        }
    }
}
