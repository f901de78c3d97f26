/*
 * Manager business operations: lookups by code, CPF or user scope, insert and update from loose
 * field values, status changes, a paged list with its matching count, and a CSV export that
 * fulfils IExtrairDadosCSV. Each method creates its own DispatcherGerente, so no state is shared
 * between calls. Insert and update first assemble a Gerente, upper-casing name and address text.
 * They then hand it to the dispatcher and turn any failure into an Exception whose message carries
 * a Portuguese prefix.
 */
using System;
using System.Data;
using TELVOVIO.BPOPadrao.Interfaces;
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using TELVOVIO.Dados.Exceptions;
using TELVOVIO.Util;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoGerente : IExtrairDadosCSV
    {
        #region Consultar

        /// <summary>
        /// Consulta um Gerente pelo Código do Gerente
        /// </summary>
        /// <param name="pCodigoGerente">Código do Gerente</param>
        /// <returns>Objeto Gerente</returns>
        public Gerente ConsultarGerente_Codigo(int pCodigoGerente)
        {
            // Each lookup builds its own dispatcher and passes the argument on unchanged; nothing
            // is validated or caught here.
            DispatcherGerente dsp = new DispatcherGerente();

            return dsp.ConsultarGerente_Codigo(pCodigoGerente);
        }

        /// <summary>
        /// Função retornar string com nome do Gerente baseado no Código
        /// </summary>
        public string ConsultarDescricaoGerente(int pCodigoGerente)
        {
            DispatcherGerente dsp = new DispatcherGerente();

            return dsp.ConsultarDescricaoGerente(pCodigoGerente);
        }

        /// <summary>
        /// Consulta gerente pelo CPF
        /// </summary>
        public Gerentes ConsultarGerente_CPF(string pCPF)
        {
            DispatcherGerente dsp = new DispatcherGerente();

            return dsp.ConsultarGerente_CPF(pCPF);
        }

        /// <summary>
        /// Consulta Listagem com os Gerentes ativos
        /// </summary>
        public Gerentes ConsultarGerente_Usuario(int pCodigoPromotora, string pLoginUsuario, TipoSituacao pSituacao)
        {
            DispatcherGerente dsp = new DispatcherGerente();

            return dsp.ConsultarGerente_Usuario(pCodigoPromotora, pLoginUsuario, pSituacao);
        }
        #endregion

        #region Operação

        /// <summary>
        /// Inclui um novo Gerente
        /// </summary>
        public Int32 IncluirGerente(string pCodigoPromotora, string pNomeGerente, string pCPF, bool pAtuaNaProposta, string pNumeroCertificacao,
                                  string pCEP, string pLogradouro, string pNumeroLogradouro, string pComplemento, string pBairro,
                                  string pCidade, string pUF, string pDDDCom, string pTelefoneCOM,
                                  string pDDDCel, string pTelefoneCEL, string pEmail, string pLoginCadastro)
        {
            DispatcherGerente dsp = new DispatcherGerente();

            // Builds the entity that the dispatcher receives; no Codigo is set, because the insert
            // returns the new code.
            Gerente pGerente = new Gerente();

            pGerente.PromotoraGerente.Codigo = pCodigoPromotora;
            // Name, street, complement, district and city are upper-cased with the current
            // culture, e.g. "rua das flores" becomes "RUA DAS FLORES", so these five parameters
            // must be non-null or ToUpper throws. CEP, UF, phones and e-mail are stored as
            // received.
            pGerente.NomeGerente = pNomeGerente.ToUpper();
            pGerente.CPF = pCPF;
            pGerente.NumeroCertificacao = pNumeroCertificacao;
            pGerente.EnderecoComercial.CEP = pCEP;
            pGerente.EnderecoComercial.Logradouro = pLogradouro.ToUpper();
            pGerente.EnderecoComercial.Numero = pNumeroLogradouro;
            pGerente.EnderecoComercial.Complemento = pComplemento.ToUpper();
            pGerente.EnderecoComercial.Bairro = pBairro.ToUpper();
            pGerente.EnderecoComercial.Cidade = pCidade.ToUpper();
            pGerente.EnderecoComercial.UF = pUF;
            pGerente.TelefoneComercial.DDD = pDDDCom;
            pGerente.TelefoneComercial.NumeroTelefone = pTelefoneCOM;
            pGerente.TelefoneCelular.DDD = pDDDCel;
            pGerente.TelefoneCelular.NumeroTelefone = pTelefoneCEL;
            pGerente.Email = pEmail;
            // Only the inclusion login is recorded here; the update method fills UsuarioAlteracao
            // instead.
            pGerente.DadosCadastro.UsuarioInclusao = pLoginCadastro;

            // Stays 0 only if the call throws, and then the catch rethrows, so a returned value
            // always comes from the dispatcher.
            Int32 pCodigo = 0;

            try
            {
                pCodigo = dsp.IncluirGerente(pGerente);
            }
            catch (Exception ex)
            {
                // The dispatcher's exception is replaced by a plain Exception carrying "Erro na
                // inclusão do Gerente. " before the original message; the original is not attached
                // as InnerException, so callers can match only on the message text.
                throw new Exception("Erro na inclusão do Gerente. " + ex.Message);
            }

            return pCodigo;
        }

        /// <summary>
        /// Altera um Gerente
        /// </summary>
        public void AlterarGerente(string pCodigoGerente, string pCodigoPromotora, string pNomeGerente, bool pAtuaNaProposta, string pNumeroCertificacao,
                                  string pCEP, string pLogradouro, string pNumeroLogradouro, string pComplemento, string pBairro,
                                  string pCidade, string pUF, string pDDDCom, string pTelefoneCOM,
                                  string pDDDCel, string pTelefoneCEL, string pEmail, string pLoginAlteracao)
        {
            DispatcherGerente dsp = new DispatcherGerente();

            Gerente pGerente = new Gerente();

            // The code arrives as a string and selects the manager to change; unlike insert, CPF
            // is not part of the update.
            pGerente.Codigo = pCodigoGerente;
            pGerente.PromotoraGerente.Codigo = pCodigoPromotora;
            pGerente.NomeGerente = pNomeGerente.ToUpper();
            pGerente.NumeroCertificacao = pNumeroCertificacao;
            pGerente.EnderecoComercial.CEP = pCEP;
            pGerente.EnderecoComercial.Logradouro = pLogradouro.ToUpper();
            pGerente.EnderecoComercial.Numero = pNumeroLogradouro;
            pGerente.EnderecoComercial.Complemento = pComplemento.ToUpper();
            pGerente.EnderecoComercial.Bairro = pBairro.ToUpper();
            pGerente.EnderecoComercial.Cidade = pCidade.ToUpper();
            pGerente.EnderecoComercial.UF = pUF;
            pGerente.TelefoneComercial.DDD = pDDDCom;
            pGerente.TelefoneComercial.NumeroTelefone = pTelefoneCOM;
            pGerente.TelefoneCelular.DDD = pDDDCel;
            pGerente.TelefoneCelular.NumeroTelefone = pTelefoneCEL;
            pGerente.Email = pEmail;
            // Records the altering login, the counterpart of UsuarioInclusao on insert.
            pGerente.DadosCadastro.UsuarioAlteracao = pLoginAlteracao;

            try
            {
                dsp.AlterarGerente(pGerente);
            }
            catch (Exception ex)
            {
                // Same wrapping as insert, with the update prefix; the original exception type and
                // stack are not kept.
                throw new Exception("Erro na alteração do Gerente. " + ex.Message);
            }
        }

        /// <summary>
        /// Alterar o Status do Gerente
        /// </summary> 
        /// <param name="pCodigoGerente">Código identificador único do Gerente</param>
        /// <param name="pStatus">Status que será atribuído ao Gerente</param>
        public void AlterarStatus(int pCodigoGerente, TipoSituacao pStatus)
        {
            DispatcherGerente dsp = new DispatcherGerente();

            // Status is changed by code alone, separately from the full update.
            dsp.AlterarStatus(pCodigoGerente, pStatus);
        }
        #endregion

        #region Consulta com paginação

        /// <summary>
        /// Lista com paginação Gerentes
        /// </summary>
        public Gerentes ConsultarGerente_ListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade, int pCodigoMatriz, int pCodigoPromotora, string pStatus, int pStartRow, int pMaxRows)
        {
            DispatcherGerente dsp = new DispatcherGerente();
            // pStartRow and pMaxRows select the page. Pair this with the count method, called with
            // the same filters, to size the paging: for example, a count of 45 with pMaxRows 20
            // means three pages.
            return dsp.ConsultarGerente_ListaPaginada(pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade, pCodigoMatriz, pCodigoPromotora, pStatus, pStartRow, pMaxRows);
        }

        /// <summary>
        /// Quantidade Gerentes
        /// </summary>
        public int ConsultarGerente_QtdListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade, int pCodigoMatriz, int pCodigoPromotora, string pStatus)
        {
            DispatcherGerente dsp = new DispatcherGerente();
            // Takes the same seven filters as the paged list, without pStartRow and pMaxRows.
            return dsp.ConsultarGerente_QtdListaPaginada(pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade, pCodigoMatriz, pCodigoPromotora, pStatus);
        }
        #endregion

        #region Extrair para CSV

        /// <summary>
        /// Interface para extrar os dados em CSV
        /// </summary>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            DispatcherGerente dsp = new DispatcherGerente();

            // Fulfils IExtrairDadosCSV; the login is passed to the dispatcher unchanged.
            return dsp.GetDataSetToCSV(pLoginUsuario);
        }
        #endregion
    }
}
