/*
 * Store business operations: lookups by code, CNPJ, operator, promotora or user scope, insert and
 * update from loose field values, status changes, a paged list with its count, and a CSV export
 * for IExtrairDadosCSV. One DispatcherLoja, created in the constructor, serves every method except
 * the export, which makes its own. Insert and update build a Loja, upper-casing name, address text
 * and beneficiary name. They then call the dispatcher and turn any failure into an Exception with
 * a Portuguese prefix.
 */
using System;
using System.Data;
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using TELVOVIO.BPOPadrao.Interfaces;
using TELVOVIO.Util;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoLoja : IExtrairDadosCSV
    {
        #region Dispatchers

        /// <summary>
        /// Shared by all calls on one BoLoja instance; it is assigned only in the constructor.
        /// </summary>
        private DispatcherLoja dspLoja;

        #endregion

        #region Construtor
        
        /// <summary>
        /// Construtor da classe
        /// </summary>
        public BoLoja()
        {
            // Created once here, so an instance keeps a single dispatcher for its lifetime.
            dspLoja = new DispatcherLoja();
        }
        #endregion

        #region Consultas

        /// <summary>
        /// Consultar dados de uma loja
        /// </summary>
        public Loja ConsultarLoja_Codigo(int pCodigoLoja)
        {
            // These lookups pass their arguments straight to the shared dispatcher without checks.
            return dspLoja.ConsultarLoja_Codigo(pCodigoLoja);
        }

        /// <summary>
        /// Função retornar string com nome da Loja baseado no Código da Loja
        /// </summary>
        public string ConsultarDescricaoLoja(int pCodigoLoja)
        {
            return dspLoja.ConsultarDescricaoLoja(pCodigoLoja);
        }

        /// <summary>
        /// Consultar loja pelo CPNJ
        /// </summary>
        public Lojas ConsultarLoja_CNPJ(string pCNPJ)
        {
            return dspLoja.ConsultarLoja_CNPJ(pCNPJ);
        }

        /// <summary>
        /// Consultar as lojas que o usuário tenha acesso
        /// </summary>
        public Lojas ConsultarLoja_Usuario(int pCodigoOperador, string pLoginUsuario, TipoSituacao pSituacao)
        {
            // pSituacao is forwarded as given; this layer applies no filtering of its own.
            return dspLoja.ConsultarLoja_Usuario(pCodigoOperador, pLoginUsuario, pSituacao);
        }

        /// <summary>
        /// Consultar as lojas que estão associadas ao operador e o usuário tenha acesso
        /// </summary>
        public Lojas ConsultarLojaProdutos_Operador(int pCodigoOperador, string pLoginUsuario)
        {
            return dspLoja.ConsultarLojaProdutos_Operador(pCodigoOperador, pLoginUsuario);
        }

        /// <summary>
        /// Consultar as lojas que o usuário tenha acesso, para inclusão de produtos.
        /// </summary>
        public Lojas ConsultarLojaProdutos_Usuario(string pLoginUsuario, int pCodigoPromotora)
        {
            return dspLoja.ConsultarLojaProdutos_Usuario(pLoginUsuario, pCodigoPromotora);
        }

        /// <summary>
        /// Lists the stores for one promotora code, with no login argument in this call.
        /// </summary>
        public Lojas ConsultarLojasPromotora(int pCodigoPromotora)
        {
            return dspLoja.ConsultarLojasPromotora(pCodigoPromotora);
        }

        #endregion

        #region Operações

        /// <summary>
        /// Inclui uma nova loja.
        /// </summary>
        public Int32 IncluirLoja(string pCodigoOperador, string pNomeLoja, TELVOVIO.BPOPadrao.DML.Tipos.TipoPessoa pTipoPessoa,
            string pCNPJ, string pPorte, string pSituacaoCadastral, string pObservacao,
            string pCEP, string pLogradouro, string pNumeroLogradouro, string pComplemento,
            string pBairro, string pCidade, string pUF, string pDDDCom, string pTelefoneCOM,
            string pDDDCel, string pTelefoneCEL, string pEmail, string pNomeBeneficiario,
            string pCGCBeneficiario, string pNumeroBanco, string pNumeroAgencia, string pNumeroDVAgencia,
            string pNumeroConta, string pNumeroDVConta, bool pLojaBalcao, bool pBloqueiaNaoPerturbe, string pLoginCadastro)
        {
            // No Codigo is set, because the identifier comes back from the dispatcher's insert.
            Loja pLoja = new Loja();

            pLoja.OperadorLoja.Codigo = pCodigoOperador;
            // Name, street, complement, district, city and beneficiary name are upper-cased with
            // the current culture, so all six parameters must be non-null; e.g. "loja centro" is
            // stored as "LOJA CENTRO". CNPJ, bank data, phones and e-mail keep the form they
            // arrive in.
            pLoja.NomeLoja = pNomeLoja.ToUpper();
            // Person type and CNPJ are set only on insert; the update path takes neither.
            pLoja.TipoPessoa = pTipoPessoa;
            pLoja.CNPJ = pCNPJ;
            pLoja.Porte = pPorte;
            pLoja.SituacaoCadastral = pSituacaoCadastral;
            pLoja.Observacao = pObservacao;
            pLoja.EnderecoComercial.CEP = pCEP;
            pLoja.EnderecoComercial.Logradouro = pLogradouro.ToUpper();
            pLoja.EnderecoComercial.Numero = pNumeroLogradouro;
            pLoja.EnderecoComercial.Complemento = pComplemento.ToUpper();
            pLoja.EnderecoComercial.Bairro = pBairro.ToUpper();
            pLoja.EnderecoComercial.Cidade = pCidade.ToUpper();
            pLoja.EnderecoComercial.UF = pUF;
            pLoja.TelefoneComercial.DDD = pDDDCom;
            pLoja.TelefoneComercial.NumeroTelefone = pTelefoneCOM;
            pLoja.TelefoneCelular.DDD = pDDDCel;
            pLoja.TelefoneCelular.NumeroTelefone = pTelefoneCEL;
            pLoja.Email = pEmail;
            pLoja.NomeBeneficiario = pNomeBeneficiario.ToUpper();
            pLoja.CGCBeneficiario = pCGCBeneficiario;
            pLoja.NumeroBanco = pNumeroBanco;
            pLoja.NumeroAgencia = pNumeroAgencia;
            pLoja.NumeroDVAgencia = pNumeroDVAgencia;
            pLoja.NumeroConta = pNumeroConta;
            pLoja.NumeroDVConta = pNumeroDVConta;
            // Records the inclusion login; LojaBalcao and BloqueiaNaoPerturbe are copied as given.
            pLoja.DadosCadastro.UsuarioInclusao = pLoginCadastro;
            pLoja.LojaBalcao = pLojaBalcao;
            pLoja.BloqueiaNaoPerturbe = pBloqueiaNaoPerturbe;

            try
            {
                // Returning from inside try means the int reaches the caller only when the insert
                // succeeds.
                return dspLoja.IncluirLoja(pLoja);
            }
            catch (Exception excecao)
            {
                // Any dispatcher failure becomes a plain Exception whose message is "Erro na
                // inclusão da Loja. " plus the original message; the original is not kept as
                // InnerException.
                throw new Exception("Erro na inclusão da Loja. " + excecao.Message);
            }
        }

        /// <summary>
        /// Altera uma loja
        /// </summary>
        public void AlterarLoja(string pCodigoLoja, string pCodigoOperador, string pNomeLoja, string pPorte, string pSituacaoCadastral, string pObservacao, string pCEP,
                              string pLogradouro, string pNumeroLogradouro, string pComplemento, string pBairro, string pCidade,
                              string pUF, string pDDDCom, string pTelefoneCOM, string pDDDCel, string pTelefoneCEL, string pEmail,
                              string pNomeBeneficiario, string pCGCBeneficiario, string pNumeroBanco, string pNumeroAgencia,
                              string pNumeroDVAgencia, string pNumeroConta, string pNumeroDVConta,
                              bool pConsultaScore, int pCodigoPlano, bool pLojaBalcao, bool pBloqueiaNaoPerturbe, string pLoginAlteracao)
        {
            Loja pLoja = new Loja();

            // The string code selects the store to change; the operator code is sent along with
            // the other fields.
            pLoja.Codigo = pCodigoLoja;
            pLoja.OperadorLoja.Codigo = pCodigoOperador;
            pLoja.NomeLoja = pNomeLoja.ToUpper();
            pLoja.Porte = pPorte;
            pLoja.SituacaoCadastral = pSituacaoCadastral;
            pLoja.Observacao = pObservacao;
            pLoja.EnderecoComercial.CEP = pCEP;
            pLoja.EnderecoComercial.Logradouro = pLogradouro.ToUpper();
            pLoja.EnderecoComercial.Numero = pNumeroLogradouro;
            pLoja.EnderecoComercial.Complemento = pComplemento.ToUpper();
            pLoja.EnderecoComercial.Bairro = pBairro.ToUpper();
            pLoja.EnderecoComercial.Cidade = pCidade.ToUpper();
            pLoja.EnderecoComercial.UF = pUF;
            pLoja.TelefoneComercial.DDD = pDDDCom;
            pLoja.TelefoneComercial.NumeroTelefone = pTelefoneCOM;
            pLoja.TelefoneCelular.DDD = pDDDCel;
            pLoja.TelefoneCelular.NumeroTelefone = pTelefoneCEL;
            pLoja.Email = pEmail;
            pLoja.NomeBeneficiario = pNomeBeneficiario.ToUpper();
            pLoja.CGCBeneficiario = pCGCBeneficiario;
            pLoja.NumeroBanco = pNumeroBanco;
            pLoja.NumeroAgencia = pNumeroAgencia;
            pLoja.NumeroDVAgencia = pNumeroDVAgencia;
            pLoja.NumeroConta = pNumeroConta;
            pLoja.NumeroDVConta = pNumeroDVConta;
            // Score access and plan are set only on this update path, not on insert.
            pLoja.PossuiAcessoScore = pConsultaScore;
            pLoja.CodigoPlano = pCodigoPlano;
            // Records the altering login instead of the inclusion one.
            pLoja.DadosCadastro.UsuarioAlteracao = pLoginAlteracao;
            pLoja.LojaBalcao = pLojaBalcao;
            pLoja.BloqueiaNaoPerturbe = pBloqueiaNaoPerturbe;

            try
            {
                dspLoja.AlterarLoja(pLoja);
            }
            catch (Exception excecao)
            {
                // Same wrapping as insert, with the update prefix and no inner exception.
                throw new Exception("Erro na alteração da Loja. " + excecao.Message);
            }
        }

        /// <summary>
        /// Alterar o Status da Loja
        /// </summary> 
        public void AlterarStatus(int pCodigoLoja, TipoSituacao pStatus)
        {
            // Status changes by code alone, separately from the full update.
            dspLoja.AlterarStatus(pCodigoLoja, pStatus);
        }

        #endregion

        #region Consulta com paginação
        /// <summary>
        /// Lista os Loja que o operador tem acesso e qual a situação delas para o Login.
        /// </summary>
        public Lojas ConsultarLoja_ListaPaginada(string pLoginUsuario, int pCodigo, string pCpfCnpj, string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pCodigoPromotora, string pCodigoGerente,
                                                 string pCodigoOperador, string pStatus, int pStartRow, int pMaxRows)
        {
            // pStartRow and pMaxRows select the page; the count method takes the same ten filters
            // without them.
            return dspLoja.ConsultarLoja_ListaPaginada(pLoginUsuario, pCodigo, pCpfCnpj, pFiltroNome, pFiltroCidade, pCodigoMatriz, pCodigoPromotora,
                                                       pCodigoGerente, pCodigoOperador, pStatus, pStartRow, pMaxRows);
        }

        /// <summary>
        /// Lista a quantidade de Loja que o operador tem acesso.
        /// </summary>
        public Int32 ConsultarLoja_QtdListaPaginada(string pLoginUsuario, int pCodigo, string pCpfCnpj, string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pCodigoPromotora,
                                                    string pCodigoGerente, string pCodigoOperador, string pStatus)
        {
            // Gives the total for the same filters; e.g. 45 with pMaxRows 20 means three pages of
            // the list.
            return dspLoja.ConsultarLoja_QtdListaPaginada(pLoginUsuario, pCodigo, pCpfCnpj, pFiltroNome, pFiltroCidade, pCodigoMatriz, pCodigoPromotora,
                pCodigoGerente, pCodigoOperador, pStatus);
        }
        #endregion

        #region Extrair para CSV

        /// <summary>
        /// Interface para extrar os dados em CSV
        /// </summary>
        public DataSet GetDataSetToCSV(String pLoginUsuario)
        {
            // Uses its own dispatcher rather than the shared field; the login is passed on
            // unchanged.
            DispatcherLoja dsp = new DispatcherLoja();

            return dsp.GetDataSetToCSV(pLoginUsuario);
        }
        #endregion
    }
}
