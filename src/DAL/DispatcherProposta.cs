/*
 * Maps card-proposal operations onto stored procedures. Each method packs its arguments into a
 * parameter array and passes it to AcessoTabelasJD: ExecutarRequisicao for writes, ObterRegistros
 * or ObterRegistros2 for reads. Query methods turn DataSet rows into BPOCD objects through private
 * mappers that depend on exact column names, so a procedure and its mapper have to change
 * together. Proposal lookups chain further reads chosen by TipoProposta (parcelado, transfer,
 * refin, insurance), and the transfer read also calls the back-office financial history once per
 * row. Counts and new numbers are read from the last slot of the ref array after the call.
 */
using System;
using System.Data;
using TELVOVIO.Dados.DAL;
using System.Collections.Generic;
using TELVOVIO.Util.Tipos;
using BPOCD = TELVOVIO.BPOCartao.DML;
using BPOP = TELVOVIO.BPOPadrao.DML;
using BPOT = TELVOVIO.BPOCartao.DML.TiposCartao;
using BPOTP = TELVOVIO.BPOPadrao.DML.Tipos;
using JDCDal = TELVOVIO.BPOCartao.DAL;
using JDCBLL = TELVOVIO.BPOCartao.BLL;
using DataRowExtensions = TELVOVIO.Util.UtilExtensions;
using JDUtil = TELVOVIO.Util;
using TELVOVIO.Modulos.DAL;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Declares no fields besides the constants below, so an instance carries no data from one call
    /// to the next and every result is built fresh from what the procedures return. Write methods
    /// keyed by pNumeroProposta expect a proposal number such as the one IncluirProposta returns.
    /// </summary>
    internal class DispatcherProposta : DispatcherBaseJD, IDispatcherProposta
    {
        #region Constantes
        
        /// <summary>
        /// Each constant holds the full procedure name, suffix included. The plain
        /// ExecutarRequisicao and ObterRegistros overloads receive no parameter names, so array
        /// order is the only thing tying a value to a procedure parameter. Pointing a constant at a
        /// different procedure therefore means checking the array built by every method that uses
        /// it.
        /// </summary>
        private const string PROC_PROPOSTA_INCLUIR = "JD_SP_PROPOSTA_INCLUIR_V14";
        private const string PROC_PROPOSTA_SEGURO_INCLUIR = "JD_SP_PROPOSTA_SEGURO_INCLUIR_V1";
        private const string PROC_PROPOSTA_PARCELADO_INCLUIR = "JD_SP_PROPOSTA_PARCELADO_INCLUIR_V5";
        
        private const string PROC_PROPOSTA_ATUALIZAR_LIMITES = "JD_SP_PROPOSTA_ATUALIZAR_LIMITES_V1";
        
        private const string PROC_PROPOSTA_ATUALIZAR_ORIGENS = "JD_SP_PROPOSTA_ATUALIZAR_ORIGENS";
        
        private const string PROC_PROPOSTA_ATUALIZAR_FORMALIZACAO = "JD_SP_PROPOSTA_ATUALIZAR_FORMALIZACAO";

        private const string PROC_PROPOSTA_ATUALIZAR_KAPMUG = "JD_SP_PROPOSTA_ATUALIZAR_KAPMUG_V2";
        
        private const string PROC_PROPOSTA_ATUALIZAR_IDCERQ = "JD_SP_PROPOSTA_ATUALIZAR_IDCERQ";

        private const string PROC_PROPOSTA_ATUALIZAR_NRCARTAO = "JD_SP_PROPOSTA_ATUALIZAR_NRCARTAO";

        private const string PROC_PROPOSTA_ATUALIZAR_IDEXT = "JD_SP_PROPOSTA_ATUALIZAR_IDEXT";
        
        private const string PROC_PROPOSTA_DTBASE_ATUALIZAR = "JD_SP_PROPOSTA_DTBASE_ATUALIZAR";
        
        private const string PROC_PROPOSTA_PARCELADO_ATUALIZAR = "JD_SP_PROPOSTA_PARCELADO_ATUALIZAR_V6";
        
        private const string PROC_PROPOSTA_CONSULTAR_AJUDA = "JD_SP_PROPOSTA_CONSULTAR_AJUDA_V1";

        /// <summary>
        /// One procedure serves both the paged esteira list and its count. The two callers switch
        /// between them with an "N" or "S" flag placed at the same position in otherwise
        /// identically shaped arrays.
        /// </summary>
        private const string PROC_PROPOSTA_CONSULTAR_ESTEIRA_CARTAO = "JD_SP_PROPOSTA_CONSULTAR_ESTEIRA_CARTAO_V13";
        
        private const string PROC_PROPOSTA_VINCULARCLIENTE = "JD_SP_PROPOSTA_VINCULAR_CLIENTE";

        private const string PROC_PROPOSTA_ATUALIZAR_NROPER = "JD_SP_PROPOSTA_ATUALIZAR_NROPER";
        private const string PROC_PROPOSTA_ATUALIZAR_NROPEREXT = "JD_SP_PROPOSTA_ATUALIZAR_NROPEREXT";

        private const string PROC_PROPOSTA_ATUALIZAR_NRLOTE = "JD_SP_PROPOSTA_ATUALIZAR_NRLOTE";

        private const string PROC_PROPOSTA_ATUALIZAR_OPERCONS = "JD_SP_PROPOSTA_ATUALIZAR_OPERCONS_V2";
        
        private const string PROC_PROPOSTA_ATUALIZAR_URLCCB = "JD_SP_PROPOSTA_ATUALIZAR_URLCCB_V3";
        private const string PROC_PROPOSTA_ATUALIZAR_URLCCB2 = "JD_SP_PROPOSTA_ATUALIZAR_URLCCB2_V2";

        private const string PROC_PROPOSTA_ATUALIZAR_ADE = "JD_SP_PROPOSTA_ATUALIZAR_ADE_V2";

        private const string PROC_PROPOSTA_ATUALIZAR_SEGURO = "JD_SP_PROPOSTA_ATUALIZAR_SEGURO";

        private const string PROC_PROPOSTA_ATUALIZAR_CODCONVEMPR = "JD_SP_PROPOSTA_ATUALIZAR_CODCONVEMPR";

        private const string PROC_PROPOSTA_ATUALIZAR_IDCCB = "JD_SP_PROPOSTA_ATUALIZAR_IDCCB_V1";

        private const string PROC_PROPOSTA_CARTAO_INCLUIR = "JD_SP_PROPOSTA_CARTAO_INCLUIR";
        
        private const string PROC_PROPOSTA_CARTAO_CONSULTAR = "JD_SP_PROPOSTA_CARTAO_CONSULTAR";
        
        private const string PROC_PROPOSTA_OBSERVACAO_INCLUIR = "JD_SP_PROPOSTA_OBSERVACAO_INCLUIR";
        private const string PROC_PROPOSTA_OBSERVACAO_CONSULTAR = "JD_SP_PROPOSTA_OBSERVACAO_CONSULTAR";
        
        private const string PROC_PROPOSTA_ESTEIRA_INCLUIR = "JD_SP_PROPOSTA_ESTEIRA_INCLUIR_V5";
        private const string PROC_PROPOSTA_ESTEIRA_CONSULTAR = "JD_SP_PROPOSTA_ESTEIRA_CONSULTAR_V4";
        private const string PROC_PROPOSTA_ESTEIRA_RETORNARFLUXO = "JD_SP_PROPOSTA_ESTEIRA_RETORNARFLUXO_V4";
        private const string PROC_PROPOSTA_ESTEIRA_APROVAR = "JD_SP_PROPOSTA_ESTEIRA_APROVAR_V4";

        /// <summary>
        /// The nine constants in this group are lookups of a proposal by different keys. Every one
        /// except the ESTEIRA procedure feeds PreencherDataSetProposta, so each of those must
        /// return every column that mapper reads. ESTEIRA rows are mapped by hand in
        /// ConsultarPropostaEsteira instead.
        /// </summary>
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA = "JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_V17";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_KAPMUG = "JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_KAPMUG_V17";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_ESTEIRA = "JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_ESTEIRA_V10";
        private const string PROC_PROPOSTA_CONSULTAR_USUARIO = "JD_SP_PROPOSTA_CONSULTAR_USUARIO_V21";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_CONTRATO = "JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_CONTRATO_V18";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_IDEXT = "JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_IDEXT_V15";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_CPF = "JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_CPF_V16";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_NRLOTE = "JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_NRLOTE_V12";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_NRCARTAO = "JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_NRCARTAO_V7";

        private const string PROC_PROPOSTA_SEGURO_CONSULTAR = "JD_SP_PROPOSTA_SEGURO_CONSULTAR_V1";

        private const string PROC_PROPOSTA_PARCELADO_CONSULTAR = "JD_SP_PROPOSTA_PARCELADO_CONSULTAR_V3";
        
        private const string PROC_PROPOSTA_DOCUMENTOS_CONSULTAR = "JD_SP_PROPOSTA_DOCUMENTOS_CONSULTAR_V2";
        private const string PROC_PROPOSTA_DOCUMENTOS_CONSULTAR_TIPO = "JD_SP_PROPOSTA_DOCUMENTOS_CONSULTAR_TIPO_V2";
        private const string PROC_PROPOSTA_DOCUMENTOS_INCLUIR = "JD_SP_PROPOSTA_DOCUMENTOS_INCLUIR";
        private const string PROC_PROPOSTA_DOCUMENTOS_EXCLUIR = "JD_SP_PROPOSTA_DOCUMENTOS_EXCLUIR";
        
        /// <summary>
        /// Used by ConsultarDocumentosPropostas. Its rows go through the same
        /// PreencherDataSetPropostaDocumento mapper as the two per-proposal document queries above,
        /// so it must return that mapper's required columns.
        /// </summary>
        private const string PROC_PROPOSTA_DOCUMENTOS_CONSULTAR_PARAMETROS = "JD_SP_PROPOSTA_DOCUMENTOS_CONSULTAR_PARAMETROS_V6";

        private const string PROC_PROPOSTA_ENDERECO_INCLUIR = "JD_SP_PROPOSTA_ENDERECOINCLUIR";
        private const string PROC_PROPOSTA_ENDERECO_CONSULTAR = "JD_SP_PROPOSTA_ENDERECO_CONSULTAR";
        private const string PROC_PROPOSTA_ENDERECO_ALTERAR = "JD_SP_PROPOSTA_ENDERECO_ALTERAR";

        /// <summary>
        /// Beneficiary lookups by proposal number and by NSU. They are read by
        /// ConsultarBeneficiarioProposta and ConsultarBeneficiarioPropostaNSU, which map the same
        /// PB columns; only the first method also reads PBQTDRET.
        /// </summary>
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_BENEFICIARIO = "JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_BENEFICIARIO_V5";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_BENEFICIARIO_NSU = "JD_SP_PROPOSTA_BENEFICIARIO_CONSULTAR_NSU_V3";
        
        private const string PROC_PROPOSTA_BENEFICIARIO_ALTERAR = "JD_SP_PROPOSTA_BENEFICIARIO_ALTERAR_V3";
        private const string PROC_PROPOSTA_BENEFICIARIO_ATUALIZAR_NSU = "JD_SP_PROPOSTA_BENEFICIARIO_ATUALIZAR_NSU_V2";
        private const string PROC_PROPOSTA_BENEFICIARIO_ATUALIZAR_DTLIB = "JD_SP_PROPOSTA_BENEFICIARIO_ATUALIZAR_DTLIB_V3";
        private const string PROC_PROPOSTA_BENEFICIARIO_ATUALIZAR_IDEXT = "JD_SP_PROPOSTA_BENEFICIARIO_ATUALIZAR_IDEXT_V1";
        
        private const string PROC_PROPOSTA_TRANSF_CONSULTAR = "JD_SP_PROPOSTA_TRANSFER_CONSULTAR_V4";
        private const string PROC_PROPOSTA_TRANSF_INCLUIR = "JD_SP_PROPOSTA_TRANSFER_INCLUIR_V3";
        private const string PROC_PROPOSTA_TRANSF_ALTERAR = "JD_SP_PROPOSTA_TRANSFER_ALTERAR_V1";
        private const string PROC_PROPOSTA_TRANSF_EXCLUIR = "JD_SP_PROPOSTA_TRANSFER_EXCLUIR_V3";
        
        private const string PROC_PROPOSTA_BLOQUEIO_CONSULTAR = "JD_SP_PROPOSTA_BLOQUEIO_CONSULTAR";
        private const string PROC_PROPOSTA_BLOQUEIO_INCLUIR = "JD_SP_PROPOSTA_BLOQUEIO_INCLUIR";
        private const string PROC_PROPOSTA_BLOQUEIO_EXCLUIR = "JD_SP_PROPOSTA_BLOQUEIO_EXCLUIR_V2";

        private const string PROC_PROPOSTA_REFIN_INCLUIR = "JD_SP_PROPOSTA_REFIN_INCLUIR";
        private const string PROC_PROPOSTA_REFIN_CONSULTAR = "JD_SP_PROPOSTA_REFIN_CONSULTAR";
        private const string PROC_PROPOSTA_PARCELAS_CONSULTAR = "JD_SP_PROPOSTA_PARCELAS_CONSULTAR_V2";
        private const string PROC_PROPOSTA_REFIN_PARCELAS_INCLUIR = "JD_SP_PROPOSTA_REFIN_PARCELAS_INCLUIR";
        private const string PROC_PROPOSTA_REFIN_PARCELAS_CONSULTAR = "JD_SP_PROPOSTA_REFIN_PARCELAS_CONSULTAR";

        private const string PROC_PROPOSTA_HISTORICO_CONSULTAR = "JD_SP_PROPOSTA_HISTORICO_CONSULTAR_V2";

        /// <summary>
        /// The three integration procedures receive the same three values in the same order:
        /// proposal number, user code and the current time.
        /// </summary>
        private const string PROC_PROPOSTA_INTEGRACAO_BACKOFFICE = "JD_SP_PROPOSTA_INTEGRACAO_BACKOFFICE_V23";
        private const string PROC_PROPOSTA_INTEGRACAO_SEGURO_BACKOFFICE = "JD_SP_PROPOSTA_INTEGRACAO_SEGURO_BACKOFFICE_V5";
        private const string PROC_PROPOSTA_INTEGRACAO_SEGURO_PRESTAMISTA_BACKOFFICE = "JD_SP_PROPOSTA_INTEGRACAO_PRESTAMISTA_BACKOFFICE_V9";

        private const string PROC_PROPOSTA_PARCELAS_INCLUIR = "JD_SP_PROPOSTA_PARCELAS_INCLUIR_V2";
        private const string PROC_PROPOSTA_PARCELAS_EXCLUIR = "JD_SP_PROPOSTA_PARCELAS_EXCLUIR";

        private const string PROC_PROPOSTA_LIBERACAO_INCLUIR = "JD_SP_PROPOSTA_LIBERACAO_INCLUIR";
        private const string PROC_PROPOSTA_LIBERACAO_ATUALIZAR = "JD_SP_PROPOSTA_LIBERACAO_ATUALIZAR";


        private const string PROC_PROPOSTA_SPLIT_INCLUIR = "JD_SP_PROPOSTA_SPLIT_INCLUIR_V4";
        private const string PROC_PROPOSTA_SPLIT_CONSULTAR = "JD_SP_PROPOSTA_SPLIT_CONSULTAR";

        /// <summary>
        /// Like the esteira card query, one procedure returns both the risk rows and their count,
        /// selected by an "N" or "S" flag in the second slot.
        /// </summary>
        private const string PROC_PROPOSTA_PROPOSTA_RISCO = "JD_SP_PROPOSTA_RISCO_V1";

        #endregion //Constantes
        
        #region Proposta Formalização

        /// <summary>
        /// Procedures for the formalization step. They cover the formalization URL update, the
        /// document-record insert, a document query by proposal, a document query by document key,
        /// and the update of the received flag. All are used by the methods near the end of the
        /// class.
        /// </summary>
        private const string PROC_PROPOSTA_ATUALIZAR_URLFORMALIZ = "JD_SP_PROPOSTA_ATUALIZAR_URLFORMALIZ";

        private const string PROC_PROPOSTA_INCLUIR_FORMALIZACAO_DOCUMENTOS = "JD_SP_PROPOSTA_INC_FORMALIZACAO_DOCS";

        private const string PROC_PROPOSTA_CONSULTAR_FORMALIZACAO_DOCUMENTOS = "JD_SP_PROPOSTA_CONSULTAR_FORMALIZACAO_DOCUMENTOS_V1";

        private const string PROC_PROPOSTA_CONSULTAR_FORMALIZACAO_DOCUMENTOS_PELA_CHAVE = "JD_SP_PROP_UPD_RECEIVE_DOCS_FORMALIZACAO";

        private const string PROC_PROPOSTA_ATUALIZA_DOCUMENTOS_FORMALIZACAO_RECEBIDOS = "JD_SP_PROPOSTA_ATUALIZAR_FORMALIZACAO_RECEBIDOS";

        #endregion

        #region Proposta em Andamento

        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_ANDAMENTO_CPF = "JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_ANDAMENTO_CPF_V4";

        #endregion

        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_INTEGRADA = "JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_INTEGRADA_V1";

        private const string PROC_PROPOSTA_CONSULTAR_SEGURO_PROPINTEGRADA = "JD_SP_PROPOSTA_CONSULTAR_SEGURO_PROPINTEGRADA_V1";

        #region Cartão Dock

        /// <summary>
        /// Used only by the methods in the Cartão Dock region further down: one query mapped by
        /// PreencherDataSetPropostaCartaoDock, one insert, and one update.
        /// </summary>
        private const string PROC_PROPOSTA_CARTAO_DOCK_CONSULTAR = "JD_SP_PROPOSTA_CARTAO_DOCK_CONSULTAR_V1";
        private const string PROC_PROPOSTA_CARTAO_DOCK_INCLUIR = "JD_SP_PROPOSTA_CARTAO_DOCK_INCLUIR_V1";
        private const string PROC_PROPOSTA_CARTAO_DOCK_ATUALIZAR = "JD_SP_PROPOSTA_CARTAO_DOCK_ATUALIZAR_V1";

        #endregion

        #region Proposta

        /// <summary>
        /// Inserts a proposal and returns the number the procedure produces. The two enum arguments
        /// are converted by BPOT.ConverterTipoProposta and BPOTP.ConverterTipoBeneficiarioProposta
        /// before they enter the array. The returned number is what the other write methods here
        /// expect as pNumeroProposta.
        /// </summary>
        public int IncluirProposta(BPOT.TipoProposta pTipoProposta, int pCodigoCliente, BPOTP.TipoBeneficiarioProposta pTipoBeneficiarioProposta, DateTime pDataBase, double pValorSolicitado, double pValorIOF, double pValorFinanciado, int pQtdParcelas, double pValorParcela, double pValorBruto, double pValorLiquidoCliente, double pValorCompra, double pValorRefin, double pValorAnuidade, double pValorSaqueComplementar, double pValorSaqueRotativo, double pValorTarifa, double pValorLimiteSaqueRotativo, double pValorLimiteSaqueComplementar, double pValorLimiteCompra, double pTaxaCLAM, double pTaxaCLAA, double pTaxaAPAM, double pTaxaAPAA, double pTaxaNOMAM, double pTaxaNOMAA, double pTaxaCETAM, double pTaxaCETAA, string pCodigoMatriz, string pCodigoPromotora, string pCodigoGerente, string pCodigoOperador, string pCodigoLoja, int pCodigoEmpregador, int pCodigoOrgao, int pCodigoSindicato, int pCodigoTabelaFinanciamento, DateTime pData1Vcto, DateTime pDataUltVcto, string pNumeroContrato, int pCodigoProponente, string pNumeroCartao, int pNumeroLote, string pOrigemProposta, bool pContratouSeguro, double pValorSegurado, double pValorSeguro, double pIOFSeguro, double pValorMargem, int pCodigoUsuario)
        {
            // The array does not follow the signature order: after the insurance values come
            // pCodigoUsuario, the current time and then pValorMargem, and a trailing 0 reserves
            // the slot read back after the call. The code, contract, card and origin strings are
            // trimmed with ?. so a null stays null instead of throwing. pContratouSeguro goes in
            // as "S" or "N", the same letters PreencherDataSetProposta compares PRSEGURO against.
            var parametros = new object[] { BPOT.ConverterTipoProposta(pTipoProposta), pCodigoCliente, BPOTP.ConverterTipoBeneficiarioProposta(pTipoBeneficiarioProposta), pDataBase, pValorSolicitado, pValorIOF, pValorFinanciado, pQtdParcelas, pValorParcela, pValorBruto, pValorLiquidoCliente, pValorCompra, pValorRefin, pValorAnuidade, pValorSaqueComplementar, pValorSaqueRotativo, pValorTarifa, pValorLimiteSaqueRotativo, pValorLimiteSaqueComplementar, pValorLimiteCompra, pTaxaCLAM, pTaxaCLAA, pTaxaAPAM, pTaxaAPAA, pTaxaNOMAM, pTaxaNOMAA, pTaxaCETAM, pTaxaCETAA, pCodigoMatriz?.Trim(), pCodigoPromotora?.Trim(), pCodigoGerente?.Trim(), pCodigoOperador?.Trim(), pCodigoLoja?.Trim(), pCodigoEmpregador, pCodigoOrgao, pCodigoSindicato, pCodigoTabelaFinanciamento, pData1Vcto, pDataUltVcto, pNumeroContrato?.Trim(), pCodigoProponente, pNumeroCartao?.Trim(), pNumeroLote, pOrigemProposta?.Trim(), pContratouSeguro ? "S" : "N", pValorSegurado, pValorSeguro, pIOFSeguro, pCodigoUsuario, DateTime.Now, pValorMargem, 0 };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_INCLUIR, ref parametros);

            // Reads the last slot, which started as 0. If nothing is written there the method
            // returns 0, and a DBNull left in that slot makes Convert.ToInt32 throw
            // InvalidCastException.
            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }
        
        /// <summary>
        /// Writes the parcelado data for a proposal that already has a number, typically the one
        /// IncluirProposta returned. Unlike the main insert it carries pValorTC and the financing
        /// table id, and it sends no user code or timestamp. ConsultarPropostaParcelado reads this
        /// data back, and PreencherDataSetPropostaParcelado maps PPVLRTC to ValorTC.
        /// </summary>
        public void IncluirPropostaParcelado(int pNumeroProposta, double pValorSolicitado, double pValorIOF, double pValorFinanciado, int pQtdParcelas, double pValorParcela, double pValorBruto, double pValorTC, double pValorLiquidoCliente, DateTime pData1Vcto, DateTime pDataUltVcto, double pTaxaCLAM, double pTaxaCLAA, double pTaxaAPAM, double pTaxaAPAA, double pTaxaNOMAM, double pTaxaNOMAA, double pTaxaCETAM, double pTaxaCETAA, int pCodigoTabelaFinanciamento)
        {
            var parametros = new object[] { pNumeroProposta, pValorSolicitado, pValorIOF, pValorFinanciado, pQtdParcelas, pValorParcela, pValorBruto, pValorTC, pValorLiquidoCliente, pData1Vcto, pDataUltVcto, pTaxaCLAM, pTaxaCLAA, pTaxaAPAM, pTaxaAPAA, pTaxaNOMAM, pTaxaNOMAA, pTaxaCETAM, pTaxaCETAA, pCodigoTabelaFinanciamento };
            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_PARCELADO_INCLUIR, ref parametros);
        }
        
        /// <summary>
        /// Sends three members of pProdutoSeguro. A null pProdutoSeguro throws
        /// NullReferenceException while the array is built, before any procedure runs.
        /// ConsultarProdutoSeguro reads the same three values back from PSVALOR, PSRECORRENCIA and
        /// PSABATIMENTO.
        /// </summary>
        public void IncluirPropostaSeguro(int pNumeroProposta, BPOCD.ProdutoSeguro pProdutoSeguro)
        {
            var parametros = new object[] { pNumeroProposta, pProdutoSeguro.ValorSeguro, pProdutoSeguro.Recorrencia, pProdutoSeguro.Abatimento };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_SEGURO_INCLUIR, ref parametros);
        }
        
        /// <summary>
        /// Update counterpart of IncluirPropostaParcelado with a narrower set of values. It puts
        /// pIDTabela second and sends only the four ...AA rates (the ones the mappers place in the
        /// ...Ano properties), with no ...AM rates. The current time is appended last.
        /// </summary>
        public void AtualizarPropostaParcelado(int pNumeroProposta, int pIDTabela, double pValorSolicitado, double pValorIOF, double pValorFinanciado, double pValorLiquidoCliente, int pQuantidadeParcelas, double pValorParcela, double pValorBruto, double pValorTC, double pTaxaCLAA, double pTaxaAPAA, double pTaxaNOMAA, double pTaxaCETAA, DateTime pData1Vcto, DateTime pDataUltVcto)
        {
            var parametros = new object[] { pNumeroProposta, pIDTabela, pValorSolicitado, pValorIOF, pValorFinanciado, pValorLiquidoCliente, pQuantidadeParcelas, pValorParcela, pValorBruto, pValorTC, pTaxaCLAA, pTaxaAPAA, pTaxaNOMAA, pTaxaCETAA, pData1Vcto, pDataUltVcto, DateTime.Now };
            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_PARCELADO_ATUALIZAR, ref parametros);
        }
        
        /// <summary>
        /// Sends nothing but the proposal number to the card insert procedure. Card rows are read
        /// back by CPF through ConsultarPropostaCartao and PreencherDataSetPropostaCartao.
        /// </summary>
        public void IncluirCartaoProposta(int pNumeroProposta)
        {
            var parametros = new object[] { pNumeroProposta };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_CARTAO_INCLUIR, ref parametros);
        }

        /// <summary>
        /// Rewrites the value and limit fields of an existing proposal. The user code and the
        /// current time close the array, after the three limit values.
        /// </summary>
        public void AtualizarLimitesProposta(int pNumeroProposta, double pValorSolicitado, double pValorParcela, double pValorAnuidade, double pValorSaqueComplementar, double pValorSaqueRotativo, double pValorTarifa, double pValorLimiteSaqueRotativo, double pValorLimiteSaqueComplementar, double pValorLimiteCompra, int pCodigoUsuario)
        {
            var parametros = new object[] { pNumeroProposta, pValorSolicitado, pValorParcela, pValorAnuidade, pValorSaqueComplementar, pValorSaqueRotativo, pValorTarifa, pValorLimiteSaqueRotativo, pValorLimiteSaqueComplementar, pValorLimiteCompra, pCodigoUsuario, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_LIMITES, ref parametros);
        }

        /// <summary>
        /// Changes only the base date. PreencherDataSetProposta reads it back from PRDTBASE into
        /// DataBase.
        /// </summary>
        public void AtualizarPropostaDataBase(int pNumeroProposta, DateTime pDataBase)
        {
            var parametros = new object[] { pNumeroProposta, pDataBase };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_DTBASE_ATUALIZAR, ref parametros);
        }
        
        /// <summary>
        /// Uses the named overload, where the name, value, DbType and direction arrays are matched
        /// index by index, so all four must keep the same length and order. pObservacaoInterna goes
        /// in as 1 or 0. PreencherDataSetPropostaObservacao turns OBVISUOBS back into a bool with a
        /// greater-than-zero test.
        /// </summary>
        public void IncluirObservacaoProposta(int pNumeroProposta, string pObservacao, int pCodigoUsuario, bool pObservacaoInterna)
        {
            var parametrosNomes = new string[] { "@NRPROP", "@OBS", "@USUCAD", "@VISUOBS", "@DATAEHORA" };
            var parametroValor = new object[] { pNumeroProposta, pObservacao, pCodigoUsuario, pObservacaoInterna ? 1 : 0, DateTime.Now };           
            var parametroTipo = new DbType[] { DbType.Int32, DbType.String, DbType.Int32, DbType.Int32, DbType.Date };
            var parametroDirecao = new ParameterDirection[] { ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input };
            
            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_OBSERVACAO_INCLUIR, parametrosNomes, ref parametroValor, parametroTipo, parametroDirecao);
        }

        /// <summary>
        /// Adds one esteira step with the current time. The situation enum is converted with
        /// EnumExtensions.ToDefaultValue, while the action and process go through
        /// BPOT.ConverterTipoAcaoEsteira and BPOT.ConverterProcessoEsteira.
        /// ConsultarSituacaoProposta lists the steps and reads PESITPROP and PEACAO back with the
        /// string-taking converters.
        /// </summary>
        public void IncluirEsteiraProposta(int pNumeroProposta, BPOT.TipoSituacaoProposta pTipoSituacaoProposta, int pCodigoMotivo, int pCodigoUsuario, int pNumeroAtividade, BPOT.TipoAcaoEsteira pAcao, BPOT.ProcessoEsteira pProcessoEsteira)
        {
            var parametros = new object[] { pNumeroProposta, JDUtil.Tipos.EnumExtensions.ToDefaultValue(pTipoSituacaoProposta), pCodigoMotivo, pCodigoUsuario, pNumeroAtividade, BPOT.ConverterTipoAcaoEsteira(pAcao), BPOT.ConverterProcessoEsteira(pProcessoEsteira), DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ESTEIRA_INCLUIR, ref parametros);
        }

        /// <summary>
        /// Sends the proposal, the sequence number, the user and the current time.
        /// AprovarPropostaEsteira below follows the same pattern without a sequence number.
        /// </summary>
        public void RetornarFluxoEsteira(int pNumeroProposta, int pNumeroSequencial, int pCodigoUsuario)
        {
            var parametros = new object[] { pNumeroProposta, pNumeroSequencial, pCodigoUsuario, DateTime.Now };
            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ESTEIRA_RETORNARFLUXO, ref parametros);
        }

        public void AprovarPropostaEsteira(int pNumeroProposta, int pCodigoUsuario)
        {
            var parametros = new object[] { pNumeroProposta, pCodigoUsuario, DateTime.Now };
            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ESTEIRA_APROVAR, ref parametros);
        }

        /// <summary>
        /// Copies eight address values in the order the procedure takes them. A null pEndereco
        /// throws before the call, and null members are put into the array unchanged.
        /// </summary>
        public void IncluirEnderecoProposta(int pNumeroProposta, BPOCD.Endereco pEndereco)
        {
            var parametros = new object[] { pNumeroProposta, pEndereco.CEP, pEndereco.Logradouro, pEndereco.Numero, pEndereco.Complemento, pEndereco.Bairro, pEndereco.Cidade, pEndereco.UF };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ENDERECO_INCLUIR, ref parametros);
        }

        /* PropostaTransfer */
        public BPOCD.PropostasTransfer ConsultarPropostaTransfer(int pNumeroProposta)
        {
            // Returns null, not an empty collection, when the procedure yields no table or no
            // rows. ConsultarProposta and ConsultarProposta_Usuario therefore leave DadosTransfer
            // null for a debt-purchase proposal without transfer rows.
            BPOCD.PropostasTransfer oFinanceiros = null;
            var parametros = new object[] { pNumeroProposta };

            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_TRANSF_CONSULTAR, ref parametros);

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0 )
            {
                oFinanceiros = new BPOCD.PropostasTransfer();

                foreach (DataRow dr in oDs.Tables[0].Rows)
                {
                    // The numeric and date columns here are converted without a DBNull check, so a
                    // null in any of them throws InvalidCastException and aborts the whole list.
                    var transf = new BPOCD.PropostaTransfer()
                    {
                        NumeroProposta = Convert.ToInt32(dr["PTNRPROP"]),
                        NumeroLiberacao = Convert.ToInt32(dr["PTNRLIB"]),
                        CodigoBanco = Convert.ToString(dr["PTNRBCO"]),
                        NumeroContrato = Convert.ToString(dr["PTNRCONTR"]),
                        ValorPMT = Convert.ToDouble(dr["PTVLRPMT"]),
                        LinhaDigitavel = Convert.ToString(dr["PTLNHDIG"]),
                        DataVencimentoBoleto = Convert.ToDateTime(dr["PTDTVCTOBOL"]),
                        ValorBoleto = Convert.ToDouble(dr["PTVLRBOL"]),
                        CodigoDesconto = Convert.ToString(dr["PTCODDESC"]),
                        Prazo = Convert.ToInt32(dr["PTPRAZO"]),
                        CodigoHistoricoLiberacao = Convert.ToInt32(dr["PTCODLIB"]),
                        TransfBanco = Convert.ToString(dr["PTCCBCO"]),
                        TransfAgencia = Convert.ToString(dr["PTCCAGE"]),
                        TransfConta = Convert.ToString(dr["PTCCNRCC"]),                        
                        TransfDVConta = Convert.ToString(dr["PTCCDVCC"])
                    };

                    // PTCODHISTLIB is the only column checked for DBNull. When it holds a value it
                    // drives a second lookup; when it does not, TipoHistoricoLiberacao and
                    // DescricaoHistoricoLiberacao keep whatever defaults PropostaTransfer gives
                    // them.
                    if(dr["PTCODHISTLIB"] != DBNull.Value)
                    {
                        // A new BoHistoricoFinanceiro is created for every row that has a history
                        // code. Three such rows therefore mean one transfer query followed by
                        // three ConsultarHistoricoFinanceiro calls.
                        var backFinanceiro = new TELVOVIO.BPOBack.BLL.BoHistoricoFinanceiro();
                        var historicoFinanceiro = backFinanceiro.ConsultarHistoricoFinanceiro(Convert.ToInt32(dr["PTCODHISTLIB"]));

                        // A null history result is skipped, so the two description fields stay
                        // unset for that row and the rest of the list is still built.
                        if (historicoFinanceiro != null)
                        {
                            transf.TipoHistoricoLiberacao = TELVOVIO.BPOBack.DML.TiposBack.ConverterTipoHistoricoLiberacao(historicoFinanceiro.TipoHistoricoLiberacao);
                            transf.DescricaoHistoricoLiberacao = historicoFinanceiro.Descricao;
                        }
                            
                    }

                    oFinanceiros.Add(transf);
                }
            }

            return oFinanceiros;
        }

        /// <summary>
        /// No liberation number is passed on insert. AlterarPropostaDadosTransf takes one as
        /// pNrLib, and ConsultarPropostaTransfer exposes it as NumeroLiberacao, read from PTNRLIB.
        /// </summary>
        public void IncluirPropostaDadosTransf(int pNumeroProposta, string pCodigoBanco, string pNumeroContrato, double pValorPMT, string pLinhaDigitavel, DateTime pDataVencimentoBoleto, double pValorBoleto, string pCodigoDesconto, int pPrazo, int pCodigoHistoricoLiberacao, string pTransfBanco, string pTransfAgencia, string pTransfConta, string pTransfDVConta)
        {
            var parametros = new object[] { pNumeroProposta, pCodigoBanco, pNumeroContrato, pValorPMT, pLinhaDigitavel, pDataVencimentoBoleto, pValorBoleto, pCodigoDesconto, pPrazo, pCodigoHistoricoLiberacao, pTransfBanco, pTransfAgencia, pTransfConta, pTransfDVConta};

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_TRANSF_INCLUIR, ref parametros);
        }

        /// <summary>
        /// Same values as the insert with pNrLib placed second. Each method's array is aligned with
        /// its own procedure, so the two are changed separately.
        /// </summary>
        public void AlterarPropostaDadosTransf(int pNumeroProposta, int pNrLib, string pCodigoBanco, string pNumeroContrato, double pValorPMT, string pLinhaDigitavel, DateTime pDataVencimentoBoleto, double pValorBoleto, string pCodigoDesconto, int pPrazo, int pCodigoHistoricoLiberacao, string pTransfBanco, string pTransfAgencia, string pTransfConta, string pTransfDVConta)
        {
            var parametros = new object[] { pNumeroProposta, pNrLib, pCodigoBanco, pNumeroContrato, pValorPMT, pLinhaDigitavel, pDataVencimentoBoleto, pValorBoleto, pCodigoDesconto, pPrazo, pCodigoHistoricoLiberacao, pTransfBanco, pTransfAgencia, pTransfConta, pTransfDVConta };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_TRANSF_ALTERAR, ref parametros);
        }

        /// <summary>
        /// Takes only the proposal number, unlike AlterarPropostaDadosTransf, which also needs
        /// pNrLib to pick a row.
        /// </summary>
        public void ExcluirPropostaDadosTransf(int pNumeroProposta)
        {
            var parametros = new object[] { pNumeroProposta };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_TRANSF_EXCLUIR, ref parametros);
        }

        /* PropostaRefin */
        public void IncluirPropostaDadosRefin(int pNumeroProposta, string pCodigoCliente, string pCPF, string pMatricula, string pNumeroContrato, double pSaldo, double pValorParcela, int pPrazo, int pQtdParcAbertas, int pQtdParcVencidas, int pQtdParcAVencer, BPOCD.PropostaRefinParcelas pParcelas)
        {
            // The refin header is written first. Then one parcela call is made per item of
            // pParcelas, in enumeration order, each carrying pNumeroProposta and the item's own
            // NumeroContrato. An empty collection writes only the header.
            var parametros = new object[] { pNumeroProposta, pCodigoCliente, pCPF, pMatricula, pNumeroContrato, pSaldo, pValorParcela, pPrazo, pQtdParcAbertas, pQtdParcVencidas, pQtdParcAVencer };
            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_REFIN_INCLUIR, ref parametros);

            // A null pParcelas throws NullReferenceException here, after the header call has
            // already run.
            foreach (BPOCD.PropostaRefinParcela oPRP in pParcelas)
            {
                var parametrosParc = new object[] { pNumeroProposta, oPRP.NumeroContrato, oPRP.NumeroParcela, oPRP.ValorParcela, oPRP.SaldoParcela, oPRP.DataDeVencimento, oPRP.ValorConfirmado };
                AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_REFIN_PARCELAS_INCLUIR, ref parametrosParc);
            }
        }

        /* PropostaRefinParcelas */
        public void IncluirPropostaDadosParcelasRefin(int pNumeroProposta, string pNumeroContrato, int pNumeroParcela, double pValorParcela, double pSaldoParcela, DateTime pDataVencimento, double pValorConfirmado)
        {
            // Single-parcela form of the loop in IncluirPropostaDadosRefin. It sends the same
            // seven values, in the same order, to the same procedure.
            var parametros = new object[] { pNumeroProposta, pNumeroContrato, pNumeroParcela, pValorParcela, pSaldoParcela, pDataVencimento, pValorConfirmado };
            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_REFIN_PARCELAS_INCLUIR, ref parametros);
        }

        /* Beneficiario */
        public void AlterarBeneficiarioProposta(int pNumeroProposta, BPOTP.TipoBeneficiarioProposta pTipoBeneficiario, string pNomeBeneficiario, string pCGCBeneficiario, BPOTP.TipoConta pTipoConta, string pNrBanco, string pAgencia, string pConta, string pContaDV)
        {
            // Both enums go through BPOTP converters before they are sent. On the read side
            // PreencherDataSetProposta uses the string overload for PBTPBNF and the int overload
            // for PBTPCONTA.
            var parametros = new object[] { pNumeroProposta, BPOTP.ConverterTipoBeneficiarioProposta(pTipoBeneficiario), pNomeBeneficiario, pCGCBeneficiario, BPOTP.ConverterTipoConta(pTipoConta), pNrBanco, pAgencia, pConta, pContaDV };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_BENEFICIARIO_ALTERAR, ref parametros);
        }

        public void AlterarBeneficiarioNSU(int pNumeroProposta, string pNSU, string pTransaction, double pValorTED)
        {
            // Stores the NSU, the transaction id and the TED value together with the current time.
            // ConsultarBeneficiarioPropostaNSU later finds the beneficiary by that NSU.
            var parametros = new object[] { pNumeroProposta, pNSU, pTransaction, pValorTED, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_BENEFICIARIO_ATUALIZAR_NSU, ref parametros);
        }

        public void AlterarBeneficiarioIdExt(int pNumeroProposta, string pIdExt)
        {
            var parametros = new object[] { pNumeroProposta, pIdExt };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_BENEFICIARIO_ATUALIZAR_IDEXT, ref parametros);
        }

        public void AlterarBeneficiarioDataLiberacao(int pNumeroProposta, string pNSU, string pTransaction, DateTime pDataLiberacao, bool pPagamentoDevolvido)
        {
            // pPagamentoDevolvido is sent as 1 or 0. The liberation date comes from the caller
            // rather than from DateTime.Now, unlike the NSU update above.
            var parametros = new object[] { pNumeroProposta, pNSU, pTransaction, pDataLiberacao, pPagamentoDevolvido ? 1 : 0 };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_BENEFICIARIO_ATUALIZAR_DTLIB, ref parametros);
        }

        /* Documentos */
        public void IncluirDocumento(int pNumeroProposta, string pNomeArquivo, BPOT.TipoDocumento pTipoDocumento, string pExtensao, int pTamanho, int pCodigoUsuario )
        {
            // ToUpper uses the current culture, and a null pExtensao throws NullReferenceException
            // before the call. The document type goes through ConverterTipoDocumentoInt, the same
            // converter the typed ConsultarDocumentosProposta overload uses for its filter.
            var parametros = new object[] { pNumeroProposta, pNomeArquivo, BPOT.ConverterTipoDocumentoInt(pTipoDocumento), pExtensao.ToUpper(), pTamanho, pCodigoUsuario, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_DOCUMENTOS_INCLUIR, ref parametros);
        }

        public void ExcluirDocumento(int pIDArquivo, int pCodigoUsuario)
        {
            // Deletes by file id (PDIDARQ in the document mapper), not by proposal, and still
            // sends the user and the current time.
            object[] parametros = { pIDArquivo, pCodigoUsuario, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_DOCUMENTOS_EXCLUIR, ref parametros);
        }

        /* PropostaCartao */
        public void VincularClienteNaProposta(int pNumeroProposta, int pCodigoCliente)
        {
            var parametros = new object[] { pNumeroProposta, pCodigoCliente };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_VINCULARCLIENTE, ref parametros);
        }

        /* PropostaBloqueio */
        public void IncluirBloqueioProposta(int pNumeroProposta, string pCPF, string pLogin, int pNumeroAtividade)
        {
            // A lock carries the CPF, login, activity and current time. ExcluirBloqueioProposta
            // removes it with only the proposal number and login, and ConsultarBloqueioProposta
            // lists the existing locks.
            var parametros = new object[] { pNumeroProposta, pCPF, pLogin, pNumeroAtividade, DateTime.Now };
            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_BLOQUEIO_INCLUIR, ref parametros);
        }

        public void ExcluirBloqueioProposta(int pNumeroProposta, string pLogin)
        {
            var parametros = new object[] { pNumeroProposta, pLogin };
            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_BLOQUEIO_EXCLUIR, ref parametros);
        }

        /* Alterar Espécie Origem */
        public void AtualizarPropostaOrigens(int pNumeroProposta, int pCodigoOrgao, int pCodigoUsuario)
        {
            // Sends the new organ code with the user and current time. PreencherDataSetProposta
            // reads it back as CodigoOrgao.
            var parametros = new object[] { pNumeroProposta, pCodigoOrgao, pCodigoUsuario, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_ORIGENS, ref parametros);
        }

        public void AtualizarPropostaTipoFormalizacao(int pNumeroProposta, BPOT.TipoFormalizacao pTipoFormalizacao, int pCodigoUsuario)
        {
            // The formalization type is converted by BPOT.ConverterTipoFormalizacao before it is
            // sent, with the user and current time appended.
            var parametros = new object[] { pNumeroProposta, BPOT.ConverterTipoFormalizacao(pTipoFormalizacao), pCodigoUsuario, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_FORMALIZACAO, ref parametros);
        }
        
        public void AtualizarPropostaKapMug(int pNumeroProposta, string pIDKapMug, int pCodigoUsuario)
        {
            var parametros = new object[] { pNumeroProposta, pIDKapMug, pCodigoUsuario, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_KAPMUG, ref parametros);
        }

        public void AtualizarPropostaIDCerq(int pNumeroProposta, long pIDCerq)
        {
            // pIDCerq is boxed as a long, so the procedure parameter must accept a 64-bit value.
            var parametros = new object[] { pNumeroProposta, pIDCerq };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_IDCERQ, ref parametros);
        }

        public void AtualizarPropostaNumeroCartao(int pNumeroProposta, string pNumeroCartao)
        {
            var parametros = new object[] { pNumeroProposta, pNumeroCartao };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_NRCARTAO, ref parametros);
        }

        public void AtualizarPropostaNROper(int pNumeroProposta, string pNumeroOperacao)
        {
            var parametros = new object[] { pNumeroProposta, pNumeroOperacao };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_NROPER, ref parametros);
        }

        public void AtualizarPropostaNROperExt(int pNumeroProposta, string pNumeroOperacaoExterna)
        {
            var parametros = new object[] { pNumeroProposta, pNumeroOperacaoExterna };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_NROPEREXT, ref parametros);
        }

        public void AtualizarPropostaNRLote(int pNumeroProposta, int pNumeroLote)
        {
            var parametros = new object[] { pNumeroProposta, pNumeroLote };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_NRLOTE, ref parametros);
        }

        public void AtualizarPropostaOperacaoConsignada(int pNumeroProposta, string pNumeroOperacao)
        {
            var parametros = new object[] { pNumeroProposta, pNumeroOperacao };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_OPERCONS, ref parametros);
        }

        public void AtualizarPropostaURLCCBAssinada(int pNumeroProposta, string pURLCCB)
        {
            var parametrosNomes = new string[] { "@NRPROP", "@URLCCB" };
            var parametros = new object[] { pNumeroProposta, pURLCCB };
            var parametroTipo = new DbType[] { DbType.Int32, DbType.String };
            var parametroDirecao = new ParameterDirection[] { ParameterDirection.Input, ParameterDirection.Input };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_URLCCB, parametrosNomes, ref parametros, parametroTipo, parametroDirecao);
        }

        public void AtualizarPropostaURLCCBNaoAssinada(int pNumeroProposta, string pURLCCB)
        {
            var parametrosNomes = new string[] { "@NRPROP", "@URLCCB2" };
            var parametros = new object[] { pNumeroProposta, pURLCCB };
            var parametroTipo = new DbType[] { DbType.Int32, DbType.String };
            var parametroDirecao = new ParameterDirection[] { ParameterDirection.Input, ParameterDirection.Input };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_URLCCB2, parametrosNomes, ref parametros, parametroTipo, parametroDirecao);
        }

        public void AtualizarPropostaADE(int pNumeroProposta, string pADE)
        {
            var parametros = new object[] { pNumeroProposta, pADE };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_ADE, ref parametros);
        }

        public void AtualizarPropostaIDExterno(int pNumeroProposta, string pIDExterno)
        {
            var parametros = new object[] { pNumeroProposta, pIDExterno };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_IDEXT, ref parametros);
        }

        public void AtualizarPropostaSeguro(int pNumeroProposta, bool pContratouSeguro, double pValorSegurado, double pValorSeguro, double pIOFSeguro)
        {
            // Same "S"/"N" encoding as IncluirProposta, so ContratouSeguro reads back as true only
            // for "S".
            var parametros = new object[] { pNumeroProposta, pContratouSeguro ? "S" : "N", pValorSegurado, pValorSeguro, pIOFSeguro };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_SEGURO, ref parametros);
        }

        public void AtualizarPropostaCodigoConvenioEmpr(int pNumeroProposta, string pCodigoConvenioEmpr)
        {
            var parametros = new object[] { pNumeroProposta, pCodigoConvenioEmpr };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_CODCONVEMPR, ref parametros);
        }

        /// <summary>
        /// The value is read back only when the row has a PRIDCCB column, which
        /// PreencherDataSetProposta checks with ExisteCampo.
        /// </summary>
        public void AtualizarPropostaIDCCB(int pNumeroProposta, string pIDCCB)
        {
            var parametros = new object[] { pNumeroProposta, pIDCCB };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_IDCCB, ref parametros);
        }

        /// <summary>
        /// The three integration methods share one array shape: proposal number, user code and
        /// current time. They differ only in which procedure they name.
        /// </summary>
        public void IntegrarPropostaNoBackOffice(int pNumeroProposta, int pCodigoUsuario)
        {
            var parametros = new object[] { pNumeroProposta, pCodigoUsuario, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_INTEGRACAO_BACKOFFICE, ref parametros);
        }

        public void IntegrarPropostaSeguroNoBackOffice(int pNumeroProposta, int pCodigoUsuario)
        {
            var parametros = new object[] { pNumeroProposta, pCodigoUsuario, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_INTEGRACAO_SEGURO_BACKOFFICE, ref parametros);
        }

        public void IntegrarPropostaSeguroPrestamistaBackOffice(int pNumeroProposta, int pCodigoUsuario)
        {
            var parametros = new object[] { pNumeroProposta, pCodigoUsuario, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_INTEGRACAO_SEGURO_PRESTAMISTA_BACKOFFICE, ref parametros);
        }

        /// <summary>
        /// Inserts one installment row. ConsultarParcelas later returns its principal and interest
        /// separately and as a rounded sum.
        /// </summary>
        public void IncluirPropostaParcela(int pNumeroProposta, int pNumeroParcela, double pValorPrincipal, double pValorJuros, double pValorIOC, DateTime pDataValidade, DateTime pDataVencimento, DateTime pData1Juros, DateTime pData2Juros, string pNumeroTitulo)
        {
            var parametros = new object[] { pNumeroProposta, pNumeroParcela, pValorPrincipal, pValorJuros, pValorIOC, pDataValidade, pDataVencimento, pData1Juros, pData2Juros, pNumeroTitulo };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_PARCELAS_INCLUIR, ref parametros);
        }

        public void IncluirPropostaLiberacao(int pIDServico, int pNumeroProposta, int pNumeroLiberacao, string pLogin, double pValor, BPOT.StatusProcessamento pStatus)
        {
            // DateTime.Now.Date drops the time of day, so two liberations sent on the same day
            // carry identical dates whatever the hour. The status is converted with
            // BPOT.ConverterStatusProcessamento, the same converter PropostaLiberacaoAtualizar
            // uses.
            var parametros = new object[] { pIDServico, pNumeroProposta, pNumeroLiberacao, DateTime.Now.Date, pLogin, pValor, BPOT.ConverterStatusProcessamento(pStatus) }; 

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_LIBERACAO_INCLUIR, ref parametros);
        }

        public void PropostaLiberacaoAtualizar(int pIDServico, int pNumeroProposta, BPOT.StatusProcessamento pStatus, DateTime pDataPagamento, double pValorPago, string pCodigoRetorno, string pMensagemRetorno)
        {
            // Starts with the same pIDServico and pNumeroProposta pair as
            // IncluirPropostaLiberacao. The payment date, amount and return code come from the
            // caller.
            var parametros = new object[] { pIDServico, pNumeroProposta, BPOT.ConverterStatusProcessamento(pStatus), pDataPagamento, pValorPago, pCodigoRetorno, pMensagemRetorno };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_LIBERACAO_ATUALIZAR, ref parametros);
        }

        /* PropostaSplit */
        public void IncluirPropostaSplit(int pNumeroProposta, BPOTP.TipoBeneficiarioProposta pTipoBeneficiario, string pNomeBeneficiario, string pCGC, BPOTP.TipoConta pTipoConta, string pBanco, string pAgencia, string pConta, string pDVConta, double pValor, double pTaxa)
        {
            // Adds one split beneficiary per call. Both enums use the same BPOTP converters as
            // AlterarBeneficiarioProposta, and ConsultarPropostaSplit lists the rows back.
            var parametros = new object[] { pNumeroProposta, BPOTP.ConverterTipoBeneficiarioProposta(pTipoBeneficiario), pNomeBeneficiario, pCGC, BPOTP.ConverterTipoConta(pTipoConta), pBanco, pAgencia, pConta, pDVConta, pValor, pTaxa };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_SPLIT_INCLUIR, ref parametros);
        }

        public List<BPOCD.PropostaBeneficiario> ConsultarPropostaSplit(int pNumeroProposta)
        {
            // Returns an empty list, not null, when no rows come back. TipoBeneficiario uses the
            // string overload of ConverterTipoBeneficiarioProposta and TipoConta the int overload,
            // mirroring the beneficiary mapping in PreencherDataSetProposta.
            List<BPOCD.PropostaBeneficiario> oColecao = new List<BPOCD.PropostaBeneficiario>();
            object[] parametros = { pNumeroProposta };
            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_SPLIT_CONSULTAR, ref parametros);

            foreach (DataRow dr in oDs.Tables[0].Rows)
            {
                oColecao.Add(new BPOCD.PropostaBeneficiario()
                {
                    NumeroProposta = Convert.ToInt32(dr["PSNRPROP"]),
                    TipoBeneficiario = BPOTP.ConverterTipoBeneficiarioProposta(Convert.ToString(dr["PSTPBNF"])),
                    NomeBeneficiario = Convert.ToString(dr["PSNOMEBNF"]),
                    CGCBeneficiario = Convert.ToString(dr["PSCGC"]),
                    TipoConta = BPOTP.ConverterTipoConta(Convert.ToInt32(dr["PSTPCONTA"])),
                    NumeroBanco = Convert.ToString(dr["PSNRBCO"]),
                    NumeroAgencia = Convert.ToString(dr["PSNRAGE"]),
                    NumeroDVAgencia = Convert.ToString(dr["PSDVAGE"]),
                    NumeroConta = Convert.ToString(dr["PSNRCC"]),
                    NumeroDVConta = Convert.ToString(dr["PSDVCC"]),
                    Valor = Convert.ToDouble(dr["PSVALOR"])
                });
            }

            return oColecao;
        }

        public void ExcluirPropostaParcela(int pNumeroProposta, int pNumeroParcela)
        {
            // Removes one installment, identified by proposal number and installment number
            // together.
            var parametros = new object[] { pNumeroProposta, pNumeroParcela };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_PARCELAS_EXCLUIR, ref parametros);
        }

        #endregion //Proposta

        #region Consultas
        /// <summary>
        /// Returns the raw DataSet with no mapper, so callers depend directly on the column names
        /// this procedure returns.
        /// </summary>
        public DataSet ConsultarAjudaProposta(string pLoginUsuario, string pCPF, string pNomeCliente, string pNumeroContrato, string pNumeroContratoExterno)
        {
            var parametros = new object[] { pLoginUsuario, pCPF, pNomeCliente, pNumeroContrato, pNumeroContratoExterno };

            var oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CONSULTAR_AJUDA, ref parametros);

            return oDs;
        }

        /// <summary>
        /// Paged list. pStartRow and pMaxRows are passed to the procedure with flag "N", and this
        /// method does no paging or filtering of its own. Every returned row goes through
        /// PreencherDataSetPropostaEsteiraCartao.
        /// </summary>
        public BPOCD.PropostasEsteira ConsultarEsteiraCartaoProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, BPOT.TipoProposta pTipoProposta, int pNumeroProposta, string pCPF, string pNomeCliente, int pCodigoMatriz, int pCodigoPromotora, int pCodigoGerente, int pCodigoOperador, int pCodigoLoja, string pCodigoEmpregador, string pSituacaoProposta, string pFase, int pCodigoEsteira, string pNumeroAtividade, DateTime pDtVctoBoleto, int pStartRow, int pMaxRows)
        {
            var oCD = new BPOCD.PropostasEsteira();

            // The flag sits just before the two paging values, and a trailing 0 fills the slot the
            // count variant reads. This array and the one in ConsultarEsteiraCartaoQtdProposta
            // must keep the same length and order because they go to the same procedure.
            var parametros = new object[] { pLoginUsuario, pDataInicio, pDataFim, pCodigoProduto, BPOT.ConverterTipoProposta(pTipoProposta), pNumeroProposta, pCPF, pNomeCliente, pCodigoMatriz, pCodigoPromotora, pCodigoGerente, pCodigoOperador, pCodigoLoja, pCodigoEmpregador, pSituacaoProposta, pFase, pCodigoEsteira, pNumeroAtividade, pDtVctoBoleto, "N", pStartRow, pMaxRows, 0 };

            var oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CONSULTAR_ESTEIRA_CARTAO, ref parametros);

            foreach (DataRow dr in oDs.Tables[0].Rows)
            {
                oCD.Add(PreencherDataSetPropostaEsteiraCartao(dr));
            }

            return oCD;
        }

        public int ConsultarEsteiraCartaoQtdProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, BPOT.TipoProposta pTipoProposta, int pNumeroProposta, string pCPF, string pNomeCliente, int pCodigoMatriz, int pCodigoPromotora, int pCodigoGerente, int pCodigoOperador, int pCodigoLoja, string pCodigoEmpregador, string pSituacaoProposta, string pFase, int pCodigoEsteira, string pNumeroAtividade, DateTime pDtVctoBoleto)
        {
            // Count variant: same filters, flag "S", zeros for paging and a trailing 0. After the
            // call the last slot is read as the total, so a grid can take the total from here and
            // one page from ConsultarEsteiraCartaoProposta.
            var parametros = new object[] { pLoginUsuario, pDataInicio, pDataFim, pCodigoProduto, BPOT.ConverterTipoProposta(pTipoProposta), pNumeroProposta, pCPF, pNomeCliente, pCodigoMatriz, pCodigoPromotora, pCodigoGerente, pCodigoOperador, pCodigoLoja, pCodigoEmpregador, pSituacaoProposta, pFase, pCodigoEsteira, pNumeroAtividade, pDtVctoBoleto, "S", 0, 0, 0 };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_CONSULTAR_ESTEIRA_CARTAO, ref parametros);

            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }

        public DataSet ConsultarPropostaRisco(string pCpf)
        {
            // Flag "N" returns the risk rows as a raw DataSet. The trailing 0 keeps the array the
            // same shape as in the count variant below.
            var parametros = new object[] { pCpf, "N", 0 };

            var oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_PROPOSTA_RISCO, ref parametros);

            return oDs;
        }

        public int ConsultarPropostaRiscoQtd(string pCpf)
        {
            // Flag "S" and the same three-slot array. The count is read from the last slot after
            // ExecutarRequisicao, as in the other count methods.
            var parametros = new object[] { pCpf, "S", 0 };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_PROPOSTA_RISCO, ref parametros);

            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }

        /// <summary>
        /// With pUltimaPosicao true, only the row at index Count - 1 is mapped, so the procedure's
        /// row order decides which step is the latest; with no rows that index is -1 and the lookup
        /// throws. With false, every row is mapped in the order returned.
        /// </summary>
        public BPOCD.PropostasSituacao ConsultarSituacaoProposta(int pNumeroProposta, bool pUltimaPosicao)
        {
            BPOCD.PropostasSituacao oCD = new BPOCD.PropostasSituacao();

            var parametros = new object[] { pNumeroProposta };

            var oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_ESTEIRA_CONSULTAR, ref parametros);

            if (pUltimaPosicao)
            {
                oCD.Add(PreencherDataSetPropostaSituacao(oDs.Tables[0].Rows[oDs.Tables[0].Rows.Count - 1]));
            }
            else
            {
                foreach (DataRow dr in oDs.Tables[0].Rows)
                {
                    oCD.Add(PreencherDataSetPropostaSituacao(dr));
                }
            }

            return oCD;
        }
        
        /// <summary>
        /// MotivoRecusa and Acoes use nested object initializers, which set members on the
        /// instances the getters already return rather than creating new ones, so PropostaSituacao
        /// must construct both. When ETTPACAO, ETTPACAOPEN or ETTPACAOREP come back as strings,
        /// Convert.ToChar throws FormatException unless each holds exactly one character.
        /// PermiteAprovacaoConsecutiva is true only for "S".
        /// </summary>
        private BPOCD.PropostaSituacao PreencherDataSetPropostaSituacao(DataRow dr)
        {
            return new BPOCD.PropostaSituacao
            {
                NumeroProposta = Convert.ToInt32(dr["PENRPROP"]),
                Sequencial = Convert.ToInt32(dr["PENRSEQ"]),
                SituacaoProposta = BPOT.ConverterTipoSituacaoProposta(Convert.ToString(dr["PESITPROP"])),
                DataSituacao = Convert.ToDateTime(dr["PEDTSIT"]),
                CodigoUsuario = Convert.ToInt32(dr["PEUSUCAD"]),
                LoginUsuario = Convert.ToString(dr["USLOGIN"]),
                MotivoRecusa = { CodigoMotivo = Convert.ToInt32(dr["PECODMOTI"]), DescricaoMotivo = Convert.ToString(dr["MRDESCRICAO"]) },
                NumeroAtividade = Convert.ToInt32(dr["PENRATIV"]),
                Fase = Convert.ToInt32(dr["PEFASE"]),
                AcaoEsteira = BPOT.ConverterTipoAcaoEsteira(Convert.ToString(dr["PEACAO"])),
                DescricaoAtividade = Convert.ToString(dr["ETDESCRICAO"]),
                PermiteRetornoFluxo = Convert.ToBoolean(dr["ETRETFLUXO"]),
                PermiteAprovacaoConsecutiva = Convert.ToString(dr["ETAPRCNS"]) == "S",
                Acoes = { Aprovacao = Convert.ToChar(dr["ETTPACAO"]), Pendencia = Convert.ToChar(dr["ETTPACAOPEN"]), Reprovacao = Convert.ToChar(dr["ETTPACAOREP"]) }
            };
        }

        /// <summary>
        /// pCodigoUsuario is passed with the proposal number. Which observations that user gets
        /// back is left to the procedure, because every returned row is mapped.
        /// </summary>
        public BPOCD.PropostasObservacao ConsultarObservacaoProposta(int pNumeroProposta, int pCodigoUsuario)
        {
            BPOCD.PropostasObservacao oCD = new BPOCD.PropostasObservacao();

            var parametros = new object[] { pNumeroProposta, pCodigoUsuario };

            var oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_OBSERVACAO_CONSULTAR, ref parametros);

            foreach (DataRow dr in oDs.Tables[0].Rows)
            {
                oCD.Add(PreencherDataSetPropostaObservacao(dr));
            }

            return oCD;
        }

        /// <summary>
        /// ObservacaoInterna is true for any OBVISUOBS above zero, matching the 1 that
        /// IncluirObservacaoProposta writes. Zero or a negative value reads as false.
        /// </summary>
        private BPOCD.PropostaObservacao PreencherDataSetPropostaObservacao(DataRow dr)
        {
            return new BPOCD.PropostaObservacao()
            {
                NumeroProposta = Convert.ToInt32(dr["OBNRPROP"]),
                Sequencial = Convert.ToInt32(dr["OBNRSEQ"]),
                Observacao = Convert.ToString(dr["OBOBS"]),
                DataObservacao = Convert.ToDateTime(dr["OBDTCAD"]),
                CodigoUsuario = Convert.ToInt32(dr["OBUSUCAD"]),
                ObservacaoInterna = Convert.ToInt32(dr["OBVISUOBS"]) > 0,
                LoginUsuario = Convert.ToString(dr["USLOGIN"])
            };
        }

        /// <summary>
        /// Builds the full proposal: the base row, then extra reads chosen by TipoProposta. The
        /// eight listed types get PropostaParcelado, CartaoCompraDeDivida also gets DadosTransfer,
        /// the two refin types also get DadosRefin, and every proposal found gets ProdutoSeguro. A
        /// CartaoSaqueRefin proposal with one refin contract costs five queries: base, parcelado,
        /// refin header, that contract's parcelas, and insurance. Returns null when no row matches.
        /// </summary>
        public BPOCD.Proposta ConsultarProposta(int pNumeroProposta)
        {
            BPOCD.Proposta oCD = null;

            var parametros = new object[] { pNumeroProposta };
            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA, ref parametros);

            // Only the first row is mapped, even if the procedure returns more than one.
            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                oCD = PreencherDataSetProposta(oDs.Tables[0].Rows[0]);

                if (oCD.TipoProposta == BPOT.TipoProposta.CartaoMaisSaqueParcelado ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoMaisSaqueRotativo ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueParcelado ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueComplementar ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueComplementarExterno ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueRefin ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueRefinExterno ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoCompraDeDivida)
                {
                    oCD.PropostaParcelado = ConsultarPropostaParcelado(pNumeroProposta);
                }

                if (oCD.TipoProposta == BPOT.TipoProposta.CartaoCompraDeDivida)
                {
                    oCD.DadosTransfer = ConsultarPropostaTransfer(pNumeroProposta);
                }

                if (oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueRefin || oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueRefinExterno )
                {
                    oCD.DadosRefin = ConsultarPropostaDadosRefin(pNumeroProposta);
                }

                oCD.ProdutoSeguro = ConsultarProdutoSeguro(pNumeroProposta);
            }

            return oCD;
        }

        /// <summary>
        /// Looks up by KapMug id through the named overload and adds only PropostaParcelado, for
        /// the same eight types. Transfer, refin and insurance data are not loaded here. The
        /// follow-up is keyed on the NumeroProposta read from the row.
        /// </summary>
        public BPOCD.Proposta ConsultarPropostaKapMug(string pIDKapMug)
        {
            BPOCD.Proposta oCD = null;

            string[] parametrosNomes = { "@IDKAPMUG" };
            var parametros = new object[] { pIDKapMug };
            var tiposParametros = new DbType[] { DbType.String };
            var direcaoParametros = new ParameterDirection[] { ParameterDirection.Input };

            DataSet oDs = AcessoTabelasJD.ObterRegistros2(PROC_PROPOSTA_CONSULTAR_PROPOSTA_KAPMUG, parametrosNomes, ref parametros, tiposParametros, direcaoParametros);

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                oCD = PreencherDataSetProposta(oDs.Tables[0].Rows[0]);

                if (oCD.TipoProposta == BPOT.TipoProposta.CartaoMaisSaqueParcelado ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoMaisSaqueRotativo ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueParcelado ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueComplementar ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueComplementarExterno ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueRefin ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueRefinExterno ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoCompraDeDivida)
                {
                    oCD.PropostaParcelado = ConsultarPropostaParcelado(oCD.NumeroProposta);
                }
            }

            return oCD;
        }

        /// <summary>
        /// Returns null when nothing matches and a Propostas collection otherwise. Each row of a
        /// parcelado type costs one more query, so ten such rows mean eleven queries. Transfer,
        /// refin and insurance data are not loaded.
        /// </summary>
        public BPOCD.Propostas ConsultarPropostaContrato(string pNumeroContrato)
        {
            BPOCD.Propostas oCD = null;

            object[] parametros = { pNumeroContrato };
            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_CONTRATO, ref parametros);

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                oCD = new BPOCD.Propostas();

                for (int i = 0; i < oDs.Tables[0].Rows.Count; i++)
                {
                    var oProposta = PreencherDataSetProposta(oDs.Tables[0].Rows[i]);

                    if (oProposta.TipoProposta == BPOT.TipoProposta.CartaoMaisSaqueParcelado ||
                        oProposta.TipoProposta == BPOT.TipoProposta.CartaoMaisSaqueRotativo ||
                        oProposta.TipoProposta == BPOT.TipoProposta.CartaoSaqueParcelado ||
                        oProposta.TipoProposta == BPOT.TipoProposta.CartaoSaqueComplementar ||
                        oProposta.TipoProposta == BPOT.TipoProposta.CartaoSaqueComplementarExterno ||
                        oProposta.TipoProposta == BPOT.TipoProposta.CartaoSaqueRefin ||
                        oProposta.TipoProposta == BPOT.TipoProposta.CartaoSaqueRefinExterno ||
                        oProposta.TipoProposta == BPOT.TipoProposta.CartaoCompraDeDivida)
                    {
                        oProposta.PropostaParcelado = ConsultarPropostaParcelado(oProposta.NumeroProposta);
                    }

                    oCD.Add(oProposta);
                }
            }

            return oCD;
        }

        /// <summary>
        /// Maps only the base row with no follow-up reads, so PropostaParcelado and the other
        /// chained properties keep their defaults. Returns null when no row matches.
        /// </summary>
        public BPOCD.Proposta ConsultarPropostaIDExterno(string pIDExterno)
        {
            BPOCD.Proposta oCD = null;

            string[] parametrosNomes = { "@IDEXT" };
            var parametros = new object[] { pIDExterno };
            var tiposParametros = new DbType[] { DbType.String };
            var direcaoParametros = new ParameterDirection[] { ParameterDirection.Input };

            DataSet oDs = AcessoTabelasJD.ObterRegistros2(PROC_PROPOSTA_CONSULTAR_PROPOSTA_IDEXT, parametrosNomes, ref parametros, tiposParametros, direcaoParametros);

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                oCD = PreencherDataSetProposta(oDs.Tables[0].Rows[0]);
            }

            return oCD;
        }

        /// <summary>
        /// Same as the external-id lookup: base row only, no chained reads, and null when the card
        /// number finds nothing.
        /// </summary>
        public BPOCD.Proposta ConsultarPropostaNumeroCartao(string pNrCartao)
        {
            BPOCD.Proposta oCD = null;

            object[] parametros = { pNrCartao };
            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_NRCARTAO, ref parametros);

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                oCD = PreencherDataSetProposta(oDs.Tables[0].Rows[0]);
            }

            return oCD;
        }

        /// <summary>
        /// Unlike ConsultarPropostaContrato, it returns an empty collection rather than null when
        /// no rows match. Parcelado data is loaded per row for the same eight types.
        /// </summary>
        public BPOCD.Propostas ConsultarPropostaCPF(string pCPF)
        {
            BPOCD.Propostas oCD = new BPOCD.Propostas();

            object[] parametros = { pCPF };
            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_CPF, ref parametros);

            for (int i = 0; i < oDs.Tables[0].Rows.Count; i++)
            {
                var oProposta = PreencherDataSetProposta(oDs.Tables[0].Rows[i]);
                if (oProposta.TipoProposta == BPOT.TipoProposta.CartaoMaisSaqueParcelado ||
                    oProposta.TipoProposta == BPOT.TipoProposta.CartaoMaisSaqueRotativo ||
                    oProposta.TipoProposta == BPOT.TipoProposta.CartaoSaqueParcelado ||
                    oProposta.TipoProposta == BPOT.TipoProposta.CartaoSaqueComplementar ||
                    oProposta.TipoProposta == BPOT.TipoProposta.CartaoSaqueComplementarExterno ||
                    oProposta.TipoProposta == BPOT.TipoProposta.CartaoSaqueRefin ||
                    oProposta.TipoProposta == BPOT.TipoProposta.CartaoSaqueRefinExterno ||
                    oProposta.TipoProposta == BPOT.TipoProposta.CartaoCompraDeDivida)
                {
                    oProposta.PropostaParcelado = ConsultarPropostaParcelado(oProposta.NumeroProposta);
                }

                oCD.Add(oProposta);
            }

            return oCD;
        }

        /// <summary>
        /// Maps base rows only, with no parcelado follow-up even for parcelado types. Returns an
        /// empty collection when the lot has no proposals.
        /// </summary>
        public BPOCD.Propostas ConsultarPropostasNRLote(int pNumeroLote)
        {
            BPOCD.Propostas oCD = new BPOCD.Propostas();

            object[] parametros = { pNumeroLote };
            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_NRLOTE, ref parametros);

            for (int i = 0; i < oDs.Tables[0].Rows.Count; i++)
            {
                oCD.Add(PreencherDataSetProposta(oDs.Tables[0].Rows[i]));
            }

            return oCD;
        }

        /// <summary>
        /// Maps card rows for a CPF through PreencherDataSetPropostaCartao. Returns an empty
        /// collection when there are none.
        /// </summary>
        public BPOCD.PropostasCartao ConsultarPropostaCartao(string pCPF)
        {
            BPOCD.PropostasCartao oCD = new BPOCD.PropostasCartao();

            object[] parametros = { pCPF };
            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CARTAO_CONSULTAR, ref parametros);

            for (int i = 0; i < oDs.Tables[0].Rows.Count; i++)
            {
                oCD.Add(PreencherDataSetPropostaCartao(oDs.Tables[0].Rows[i]));
            }

            return oCD;
        }

        /// <summary>
        /// ValorParcela is the unrounded principal plus interest, rounded to two places, so it can
        /// differ by a cent from ValorPrincipal + ValorJuros. For example, 100.004 and 20.004 give
        /// a principal of 100.00 and interest of 20.00, yet ValorParcela is 120.01 from 120.008.
        /// Math.Round here uses its default midpoint rule, rounding halves to the even digit.
        /// </summary>
        public BPOCD.PropostaParcelas ConsultarParcelas(int pNumeroProposta)
        {
            object[] parametros = { pNumeroProposta };
            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_PARCELAS_CONSULTAR, ref parametros);

            var pcelasApresentar = new BPOCD.PropostaParcelas();

            if (oDs != null && oDs.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in oDs.Tables[0].Rows)
                {
                    pcelasApresentar.Add(new BPOCD.PropostaParcela()
                    {
                        NumeroParcela = Convert.ToInt32(dr["PPNRPARC"]),
                        DataVencimento = Convert.ToDateTime(dr["PPDTVCTO"]),
                        ValorParcela = Math.Round(Convert.ToDouble(dr["PPVLRPR"]) + Convert.ToDouble(dr["PPVLRJR"]),2),
                        ValorPrincipal = Math.Round(Convert.ToDouble(dr["PPVLRPR"]),2),
                        ValorJuros = Math.Round(Convert.ToDouble(dr["PPVLRJR"]),2)
                    });
                }
            }

            return pcelasApresentar;
        }

        /// <summary>
        /// Each history row becomes a Proposta with only the PH columns and USLOGIN set, and the
        /// list keeps the procedure's row order.
        /// </summary>
        public BPOCD.Propostas ConsultarPropostaHistorico(int pNumeroProposta)
        {
            BPOCD.Propostas oCD = new BPOCD.Propostas();

            object[] parametros = { pNumeroProposta };
            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_HISTORICO_CONSULTAR, ref parametros);

            foreach (DataRow dr in oDs.Tables[0].Rows)
            {
                oCD.Add(PreencherDataSetPropostaHistorico(dr));
            }

            return oCD;
        }

        /// <summary>
        /// Same assembly as ConsultarProposta (parcelado, transfer, refin and insurance by type),
        /// but the base row comes from a procedure that also receives pLoginUsuario. If that
        /// procedure returns no row for the login, the result is null.
        /// </summary>
        public BPOCD.Proposta ConsultarProposta_Usuario(int pNumeroProposta, string pLoginUsuario)
        {
            BPOCD.Proposta oCD = null;

            object[] parametros = { pNumeroProposta, pLoginUsuario };
            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CONSULTAR_USUARIO, ref parametros);

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                oCD = PreencherDataSetProposta(oDs.Tables[0].Rows[0]);

                if (oCD.TipoProposta == BPOT.TipoProposta.CartaoMaisSaqueParcelado ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoMaisSaqueRotativo ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueParcelado ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueComplementar ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueComplementarExterno ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueRefin ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueRefinExterno ||
                    oCD.TipoProposta == BPOT.TipoProposta.CartaoCompraDeDivida)
                {
                    oCD.PropostaParcelado = ConsultarPropostaParcelado(pNumeroProposta);
                }

                if (oCD.TipoProposta == BPOT.TipoProposta.CartaoCompraDeDivida)
                {
                    oCD.DadosTransfer = ConsultarPropostaTransfer(pNumeroProposta);
                }

                if (oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueRefin || oCD.TipoProposta == BPOT.TipoProposta.CartaoSaqueRefinExterno)
                {
                    oCD.DadosRefin = ConsultarPropostaDadosRefin(pNumeroProposta);
                }

                oCD.ProdutoSeguro = ConsultarProdutoSeguro(pNumeroProposta);
            }

            return oCD;
        }

        /// <summary>
        /// All three document queries share PreencherDataSetPropostaDocumento. They return an empty
        /// collection, not null, when there are no rows.
        /// </summary>
        public BPOCD.PropostaDocumentos ConsultarDocumentosProposta(int pNumeroProposta)
        {
            object[] parametros = { pNumeroProposta };

            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_DOCUMENTOS_CONSULTAR, ref parametros);

            BPOCD.PropostaDocumentos oCD = new BPOCD.PropostaDocumentos();

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in oDs.Tables[0].Rows)
                {
                    oCD.Add(PreencherDataSetPropostaDocumento(dr));
                }
            }

            return oCD;
        }

        /// <summary>
        /// The type filter is converted with ConverterTipoDocumentoInt, the same converter
        /// IncluirDocumento uses when storing the type.
        /// </summary>
        public BPOCD.PropostaDocumentos ConsultarDocumentosProposta(int pNumeroProposta, BPOT.TipoDocumento pTipoDocumento)
        {
            object[] parametros = { pNumeroProposta, BPOT.ConverterTipoDocumentoInt(pTipoDocumento) };

            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_DOCUMENTOS_CONSULTAR_TIPO, ref parametros);

            BPOCD.PropostaDocumentos oCD = new BPOCD.PropostaDocumentos();

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in oDs.Tables[0].Rows)
                {
                    oCD.Add(PreencherDataSetPropostaDocumento(dr));
                }
            }

            return oCD;
        }

        /// <summary>
        /// Lists the locks of one proposal. Each row includes the activity description from
        /// ETDESCRICAO, and an empty collection comes back when there are none.
        /// </summary>
        public BPOCD.PropostaBloqueios ConsultarBloqueioProposta(int pNumeroProposta)
        {
            object[] parametros = { pNumeroProposta };

            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_BLOQUEIO_CONSULTAR, ref parametros);

            BPOCD.PropostaBloqueios oCD = new BPOCD.PropostaBloqueios();

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in oDs.Tables[0].Rows)
                {
                    oCD.Add(PreencherDataSetPropostaBloqueio(dr));
                }
            }

            return oCD;
        }

        /* PropostasRefin */
        public BPOCD.PropostasRefin ConsultarPropostaDadosRefin(int pNumeroProposta)
        {
            // Each refin contract triggers ConsultarParcelasPropostaDadosRefin with its own
            // NumeroContrato (from PRNROPER), so two contracts mean three queries in all. The
            // collection is empty, not null, when there are none, and that is what
            // ConsultarProposta stores in DadosRefin.
            object[] parametros = { pNumeroProposta };

            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_REFIN_CONSULTAR, ref parametros);

            BPOCD.PropostasRefin oCD = new BPOCD.PropostasRefin();

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in oDs.Tables[0].Rows)
                {
                    var oPR = new BPOCD.PropostaRefin();
                    oPR.CodigoCliente = Convert.ToString(dr["PRCODCLI"]);
                    oPR.CPF = Convert.ToString(dr["PRCPF"]);
                    oPR.Matricula = Convert.ToString(dr["PRMATRICULA"]);
                    oPR.NumeroContrato = Convert.ToString(dr["PRNROPER"]);
                    oPR.Saldo = Convert.ToDouble(dr["PRSALDO"]);
                    oPR.ValorParcela = Convert.ToDouble(dr["PRVLRPARC"]);
                    oPR.QuantidadeDeParcelas = Convert.ToInt32(dr["PRQTDPARC"]);
                    oPR.QuantidadeParcAVencer = Convert.ToInt32(dr["PRQTDPARCAVN"]);
                    oPR.QuantidadeParcVencidas = Convert.ToInt32(dr["PRQTDPARCVCD"]);
                    oPR.QuantidadeParcAbertas = Convert.ToInt32(dr["PRQTDPARCAB"]);
                    // Relies on NumeroContrato having been assigned on the line above, because it
                    // is the key of the parcelas lookup.
                    oPR.ParcelasRefin = ConsultarParcelasPropostaDadosRefin(pNumeroProposta, oPR.NumeroContrato);
                    oCD.Add(oPR);
                }
            }

            return oCD;
        }

        /* PropostaRefinParcelas */
        public BPOCD.PropostaRefinParcelas ConsultarParcelasPropostaDadosRefin(int pNumeroProposta, string pNumeroContrato)
        {
            // Returns an empty collection when the contract has no parcelas. PPVLRCONF is read
            // into ValorConfirmado, the same field IncluirPropostaDadosRefin sends back on insert.
            object[] parametros = { pNumeroProposta, pNumeroContrato };

            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_REFIN_PARCELAS_CONSULTAR, ref parametros);

            BPOCD.PropostaRefinParcelas oCD = new BPOCD.PropostaRefinParcelas();

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in oDs.Tables[0].Rows)
                {
                    oCD.Add(new BPOCD.PropostaRefinParcela()
                    {
                        NumeroContrato = Convert.ToString(dr["PPNROPER"]),
                        NumeroParcela = Convert.ToInt32(dr["PPNRPARC"]),
                        ValorParcela = Convert.ToDouble(dr["PPVLRPARC"]),
                        SaldoParcela = Convert.ToDouble(dr["PPSLDPARC"]),
                        DataDeVencimento = Convert.ToDateTime(dr["PPDTVCTO"]),
                        ValorConfirmado = Convert.ToDouble(dr["PPVLRCONF"]),
                    });
                }
            }

            return oCD;
        }

        /* PropostaDocumentos */
        private BPOCD.PropostaDocumento PreencherDataSetPropostaDocumento(DataRow dr)
        {
            // The int and date columns are converted without DBNull checks, so a null in any of
            // them throws InvalidCastException. DadosCadastro is assigned through its getter, so
            // PropostaDocumento must create it in its constructor or these lines throw
            // NullReferenceException.
            BPOCD.PropostaDocumento oDoc = new BPOCD.PropostaDocumento();

            oDoc.IDArquivo = Convert.ToInt32(dr["PDIDARQ"]);
            oDoc.NumeroProposta = Convert.ToInt32(dr["PDNRPROP"]);
            oDoc.NomeArquivo = Convert.ToString(dr["PDNOMEARQ"]);
            oDoc.ExtensaoArquivo = BPOT.ConverterTipoExtensaoArquivo(Convert.ToString(dr["PDEXTENSAO"]));
            oDoc.Tamanho = Convert.ToInt32(dr["PDTAMANHO"]);
            oDoc.TipoDocumento = BPOT.ConverterTipoDocumento(Convert.ToInt32(dr["PDTIPODOC"]));

            // The three optional columns are read only when ExisteCampo finds them in the row.
            // This lets one mapper serve the three document queries, whose results do not all
            // carry PROPERCONS, PRNROPER or EMNOMEEMP.
            if (DataRowExtensions.ExisteCampo(dr,"PROPERCONS"))
            {
                oDoc.NumeroOperacaoConsignada = Convert.ToString(dr["PROPERCONS"]);
            }

            if (DataRowExtensions.ExisteCampo(dr, "PRNROPER"))
            {
                oDoc.NumeroOperacao = Convert.ToString(dr["PRNROPER"]);
            }

            if (DataRowExtensions.ExisteCampo(dr, "EMNOMEEMP"))
            {
                oDoc.NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"]);
            }

            oDoc.DadosCadastro.UsuarioInclusao = Convert.ToString(dr["PDUSUCAD"]);
            oDoc.DadosCadastro.DataDeCadastro = Convert.ToDateTime(dr["PDDTCAD"]);
            oDoc.DadosCadastro.UsuarioAlteracao = Convert.ToString(dr["PDUSUALT"]);
            oDoc.DadosCadastro.DataDeAlteracao = Convert.ToDateTime(dr["PDDTALT"]);
            
            return oDoc;
        }

        /* PropostaBloqueio */
        private BPOCD.PropostaBloqueio PreencherDataSetPropostaBloqueio(DataRow dr)
        {
            // Maps one lock row. PBDTBLOQ and PBNRATIV must be non-null, or Convert throws
            // InvalidCastException.
            return new BPOCD.PropostaBloqueio()
            {
                NumeroProposta = Convert.ToInt32(dr["PBNRPROP"]),
                CPF = Convert.ToString(dr["PBCPF"]),
                LoginUsuario = Convert.ToString(dr["PBLOGIN"]),
                DataBloqueio = Convert.ToDateTime(dr["PBDTBLOQ"]),
                NumeroAtividade = Convert.ToInt32(dr["PBNRATIV"]),
                DescricaoAtividade = Convert.ToString(dr["ETDESCRICAO"])
            };
        }

        private BPOCD.PropostaEsteira PreencherDataSetPropostaEsteiraCartao(DataRow dr)
        {
            // TipoProposta and TipoProduto are stored as descriptions: the int column is converted
            // to the enum, then the enum to its description, so this list carries text rather than
            // the enum values PreencherDataSetProposta sets. PropostaBloqueada is true only for
            // the exact string "SIM". SituacaoProposta keeps the converted enum while
            // SituacaoPropostaString keeps the raw PSSITPROP text.
            return new BPOCD.PropostaEsteira
            {
                NumeroProposta = Convert.ToInt32(dr["PRNRPROP"]),
                NumeroContrato = Convert.ToString(dr["PRNROPER"]),
                NumeroContratoExterno = Convert.ToString(dr["PRNROPEREXT"]),
                CodigoCliente = Convert.ToInt32(dr["PRCODCLI"]),
                CodigoProponente = Convert.ToInt32(dr["PRCODPROP"]),
                NomeCliente = Convert.ToString(dr["PCNOMECLI"]),
                CPFCliente = Convert.ToString(dr["PCCPF"]),
                NumeroBeneficio = Convert.ToString(dr["PCNRBENEF"]),
                ValorSolicitado = Convert.ToDouble(dr["PRVLRSOL"]),
                ValorSolicitadoCliente = Convert.ToDouble(dr["PPVLRSOLCLI"]),
                ValorFinanciado = Convert.ToDouble(dr["PRVLRFIN"]),
                ValorSaque = Convert.ToDouble(dr["PRVLRSAQ"]),
                PMTSaque = Convert.ToDouble(dr["PPVLRPARC"]),
                PrazoSaque = Convert.ToInt32(dr["PPQTDPARC"]),
                Prazo = Convert.ToInt32(dr["PRQTDPARC"]),
                ValorParcela = Convert.ToDouble(dr["PRVLRPARC"]),
                SituacaoProposta = BPOT.ConverterTipoSituacaoProposta(Convert.ToString(dr["PSSITPROP"])),
                SituacaoPropostaString = Convert.ToString(dr["PSSITPROP"]),
                DataCadastro = Convert.ToDateTime(dr["PRDTCAD"]),
                DataAlteracao = Convert.ToDateTime(dr["PRDTALT"]),
                LoginUsuario = Convert.ToString(dr["USLOGIN"]),
                NomeUsuarioDigitador = Convert.ToString(dr["USNOMEUSU"]),
                NumeroAtividade = Convert.ToInt32(dr["PSNRATIV"]),
                DescricaoAtividade = Convert.ToString(dr["ETDESCRICAO"]),
                FaseEsteira = Convert.ToInt32(dr["ETFASE"]),
                ProcessoEsteira = BPOT.ConverterProcessoEsteira(Convert.ToString(dr["ETPROCESSO"])),
                NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"]),
                NomePromotora = Convert.ToString(dr["PRNOMEPROM"]),
                TipoProposta = BPOT.ConverterDescricaoTipoProposta(BPOT.ConverterTipoProposta(Convert.ToInt32(dr["PRTPPROP"]))),
                TipoProduto = BPOT.ConverterDescricaoTipoProduto(BPOT.ConverterTipoProduto(Convert.ToInt32(dr["PRTPPROD"]))),
                NomeProduto = Convert.ToString(dr["PRNOMEPROD"]),
                PropostaBloqueada = Convert.ToString(dr["PROPBLOQUEIO"]) == "SIM",
                Data1VctoBoleto = Convert.ToDateTime(dr["DT1VCTOBOLETO"]),
                URLFormalizacao = Convert.ToString(dr["PRURLFORMALIZ"])
            };
        }

        private BPOCD.Proposta PreencherDataSetProposta(DataRow dr)
        {
            // Shared by every proposal lookup except the esteira one. Nearly every numeric and
            // date column is converted without a DBNull check, so a single null in such a column
            // throws InvalidCastException for the whole lookup. The procedures feeding this mapper
            // must also return all of these columns, since a missing name throws
            // ArgumentException.
            var oProposta = new BPOCD.Proposta
            {
                NumeroProposta = Convert.ToInt32(dr["PRNRPROP"]),
                TipoProposta = BPOT.ConverterTipoProposta(Convert.ToInt32(dr["PRTPPROP"])),
                CodigoCliente = Convert.ToInt32(dr["PRCODCLI"]),
                CodigoProponente = Convert.ToInt32(dr["PRCODPROP"]),
                TipoPessoa = BPOTP.ConverterTipoPessoa(Convert.ToString(dr["CLTPFJ"])),
                CPFCliente = Convert.ToString(dr["CLCPFCLI"]),
                NomeCliente = Convert.ToString(dr["CLNOMECLI"]),
                Matricula = Convert.ToString(dr["CLNRBENEF"]),
                DataNascimento = Convert.ToDateTime(dr["CLDTNASC"]),
                ValorSolicitado = Convert.ToDouble(dr["PRVLRSOL"]),
                ValorIOF = Convert.ToDouble(dr["PRVLRIOF"]),
                ValorFinanciado = Convert.ToDouble(dr["PRVLRFIN"]),
                Prazo = Convert.ToInt32(dr["PRQTDPARC"]),
                ValorParcela = Convert.ToDouble(dr["PRVLRPARC"]),
                ValorBruto = Convert.ToDouble(dr["PRVLRBRUTO"]),
                ValorLiquidoCliente = Convert.ToDouble(dr["PRVLRLIQ"]),
                ValorCompra = Convert.ToDouble(dr["PRVLRCOMPRA"]),
                ValorRefin = Convert.ToDouble(dr["PRVLRREFIN"]),
                ValorDespesas = Convert.ToDouble(dr["PRVLRDSP"]),
                ValorTC = Convert.ToDouble(dr["PRVLRTC"]),
                ValorComissao = Convert.ToDouble(dr["PRVLRCMSS"]),
                ValorAnuidade = Convert.ToDouble(dr["PRVLRANUID"]),
                ValorSaqueComplementar = Convert.ToDouble(dr["PRVLRSAQCOMP"]),
                ValorTarifaCartao = Convert.ToDouble(dr["PRVLRTARIFA"]),
                ValorLimiteSaqueComplementar = Convert.ToDouble(dr["PRVLRLIMSAQCOMP"]),
                ValorLimiteCompra = Convert.ToDouble(dr["PRVLRLIMCOMPRA"]),
                ValorMargemTotal = Convert.ToDouble(dr["PRVLRRMCDSP"]),
                TaxaCLMes = Convert.ToDouble(dr["PRTXCLAM"]),
                TaxaCLAno = Convert.ToDouble(dr["PRTXCLAA"]),
                TaxaAPMes = Convert.ToDouble(dr["PRTXAPAM"]),
                TaxaAPAno = Convert.ToDouble(dr["PRTXAPAA"]),
                TaxaNominalMes = Convert.ToDouble(dr["PRTXNOMAM"]),
                TaxaNominalAno = Convert.ToDouble(dr["PRTXNOMAA"]),
                TaxaCETMes = Convert.ToDouble(dr["PRTXCETAM"]),
                TaxaCETAno = Convert.ToDouble(dr["PRTXCETAA"]),
                Coeficiente = Convert.ToDouble(dr["PRCOEFICIENTE"]),
                CodigoProduto = Convert.ToInt32(dr["PRCODPRD"]),
                TipoProduto = BPOT.ConverterTipoProduto(Convert.ToInt32(dr["PRTPPROD"])),
                CodigoEsteira = Convert.ToInt32(dr["PRCODEST"]),
                CodigoBanco = Convert.ToInt32(dr["PRCODBANCO"]),
                NomeBanco = Convert.ToString(dr["BCNOMEBANCO"]),
                CodigoMatriz = Convert.ToInt32(dr["PRCODMAT"]),
                NomeMatriz = Convert.ToString(dr["MANOMEMAT"]),
                CodigoPromotora = Convert.ToInt32(dr["PRCODPROM"]),
                NomePromotora = Convert.ToString(dr["PRNOMEPROM"]),
                CodigoGerente = Convert.ToInt32(dr["PRCODGER"]),
                NomeGerente = Convert.ToString(dr["GENOMEGER"]),
                CodigoOperador = Convert.ToInt32(dr["PRCODOPE"]),
                NomeOperador = Convert.ToString(dr["OPNOMEOPE"]),
                CodigoLoja = Convert.ToInt32(dr["PRCODLOJA"]),
                NomeLoja = Convert.ToString(dr["LONOMELOJA"]),
                CodigoEmpregador = Convert.ToInt32(dr["PRCODEMPR"]),
                NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"]),
                CodigoOrgao = Convert.ToInt32(dr["PRCODORGAO"]),
                NomeOrgao = Convert.ToString(dr["ORNOMEORG"]),
                CodigoSindicato = Convert.ToInt32(dr["PRCODSIND"]),
                NomeSindicato = Convert.ToString(dr["SDNOMESIND"]),
                IDTabelaFinanciamento = Convert.ToInt32(dr["PRIDTABFIN"]),
                NumeroTabela = Convert.ToString(dr["PRTABELA"]),
                NomeTabela = Convert.ToString(dr["TFNOMETAB"]),
                DataPrimeiroVencimento = Convert.ToDateTime(dr["PRDT1VCTO"]),
                DataUltimoVencimento = Convert.ToDateTime(dr["PRDTULTVCTO"]),
                NumeroContrato = Convert.ToString(dr["PRNROPER"]),
                NumeroContratoExterno = Convert.ToString(dr["PRNROPEREXT"]),
                NumeroOperacaoConsignada = Convert.ToString(dr["PROPERCONS"]),
                NumeroCartao = Convert.ToString(dr["PRNRCARTAO"]),
                IDExterno = Convert.ToString(dr["PRIDEXT"]),
                NumeroLote = Convert.ToInt32(dr["PRNRLOTE"]),
                IDFormalizacao = Convert.ToString(dr["PRIDKAPMUG"]),
                DataBase = Convert.ToDateTime(dr["PRDTBASE"]),
                OrigemProposta = Convert.ToString(dr["PRORIGEM"]),
                UrlCCBAssinada = Convert.ToString(dr["PRURLCCB"]),
                UrlCCBNaoAssinada = Convert.ToString(dr["PRURLCCB2"]),
                ADE = Convert.ToString(dr["PRADE"]),
                Seguro = new BPOCD.PropostaSeguro
                {
                    ContratouSeguro = Convert.ToString(dr["PRSEGURO"]) == "S",
                    ValorSegurado = Convert.ToDouble(dr["PRVLRSEGURADO"]),
                    ValorSeguro = Convert.ToDouble(dr["PRVLRSEGURO"]),
                    ValorIOFSeguro = Convert.ToDouble(dr["PRIOFSEGURO"]),
                },
                DataCadastro = Convert.ToDateTime(dr["PRDTCAD"]),
                CodigoUsuario = Convert.ToString(dr["PRUSUCAD"])
            };

            // Set outside the initializer and true only when PRCADBANCO is exactly "S".
            oProposta.PropostaCadastradaNoBanco = Convert.ToString(dr["PRCADBANCO"]) == "S";
            
            /* Dados Beneficiário */
            oProposta.Beneficiario = new BPOCD.PropostaBeneficiario
            {
                TipoBeneficiario = BPOTP.ConverterTipoBeneficiarioProposta(Convert.ToString(dr["PBTPBNF"])),
                NomeBeneficiario = Convert.ToString(dr["PBNOMEBNF"]),
                CGCBeneficiario = Convert.ToString(dr["PBCGC"]),
                TipoConta = BPOTP.ConverterTipoConta(Convert.ToInt32(dr["PBTPCONTA"])),
                NumeroBanco = Convert.ToString(dr["PBNRBCO"]),
                NumeroAgencia = Convert.ToString(dr["PBNRAGE"]),
                NumeroDVAgencia = Convert.ToString(dr["PBDVAGE"]),
                NumeroConta = Convert.ToString(dr["PBNRCC"]),
                NumeroDVConta = Convert.ToString(dr["PBDVCC"]),
                NSU = Convert.ToString(dr["PBNSU"]),
                NroTransaction = dr["PBTRANSACTION"] != DBNull.Value ? Convert.ToString(dr["PBTRANSACTION"]) : string.Empty,
                IDExterno = dr["PBIDEXT"] != DBNull.Value ? Convert.ToString(dr["PBIDEXT"]) : string.Empty,
                DataLiberacao = Convert.ToDateTime(dr["PBDTLIB"])
            };

            // Assigned after the initializer from PRURLFORMALIZ, the same column the esteira
            // mapper reads into its own URLFormalizacao.
            if (dr["PRURLFORMALIZ"] != null)
                oProposta.URLFormalizacao = Convert.ToString(dr["PRURLFORMALIZ"]);

            // A null or DBNull value falls back to TipoCalculoConvenio.Padrao. Any other value is
            // passed as a string to ConverterTipoCalculoConvenio, the same rule the history mapper
            // applies to PHTIPOCALCULOCONVENIO.
            if (dr["PRTIPOCALCULOCONVENIO"] == null || dr["PRTIPOCALCULOCONVENIO"] == DBNull.Value)
                oProposta.TipoCalculoConvenio = BPOT.TipoCalculoConvenio.Padrao;
            else
                oProposta.TipoCalculoConvenio = BPOT.ConverterTipoCalculoConvenio(Convert.ToString(dr["PRTIPOCALCULOCONVENIO"]));

            // PRIDCCB is read only when ExisteCampo finds it, so a procedure that does not return
            // the column leaves IDCCB at its default.
            if (DataRowExtensions.ExisteCampo(dr, "PRIDCCB"))
            {
                oProposta.IDCCB = Convert.ToString(dr["PRIDCCB"]);
            }

            return oProposta;
        }

        private BPOCD.PropostaCartao PreencherDataSetPropostaCartao(DataRow dr)
        {
            // Maps one card row. The limit values come from PCVLRLIMTOT, PCVLRLIMSAQUE and
            // PCVLRLIMCOMPRA, and the employer and organ names come from joined columns.
            return new BPOCD.PropostaCartao()
            {
                NumeroProposta = Convert.ToInt32(dr["PCNRPROP"]),
                CPFCliente = Convert.ToString(dr["PCCPF"]),
                NomeCliente = Convert.ToString(dr["PCNOMECLI"]),
                Matricula = Convert.ToString(dr["PCMATRICULA"]),
                NomeClienteCartao = Convert.ToString(dr["PCNOMECARTAO"]),
                ValorRMC = Convert.ToDouble(dr["PCVLRRMC"]),
                ValorLigalvaTiatal = Convert.ToDouble(dr["PCVLRLIMTOT"]),
                ValorLimiteSaque = Convert.ToDouble(dr["PCVLRLIMSAQUE"]),
                ValorLimiteCompra = Convert.ToDouble(dr["PCVLRLIMCOMPRA"]),
                CodigoEmpregador = Convert.ToInt32(dr["PCCODEMPR"]),
                NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"]),
                CodigoOrgao = Convert.ToInt32(dr["PCCODORGAO"]),
                NomeOrgao = Convert.ToString(dr["ORNOMEORG"])
            };
        }

        private BPOCD.Proposta PreencherDataSetPropostaHistorico(DataRow dr)
        {
            // Reuses Proposta to hold one history snapshot, filling only the PH columns and
            // leaving the type, client, beneficiary and chained data at their defaults.
            // TipoCalculoConvenio follows the same null-or-DBNull fallback to Padrao as the main
            // mapper.
            return new BPOCD.Proposta()
            {
                NumeroProposta = Convert.ToInt32(dr["PHNRPROP"]),
                ValorSolicitado = Convert.ToDouble(dr["PHVLRSOL"]),
                ValorIOF = Convert.ToDouble(dr["PHVLRIOF"]),
                ValorFinanciado = Convert.ToDouble(dr["PHVLRFIN"]),
                ValorParcela = Convert.ToDouble(dr["PHVLRPARC"]),
                ValorBruto = Convert.ToDouble(dr["PHVLRBRUTO"]),
                ValorLiquidoCliente = Convert.ToDouble(dr["PHVLRLIQ"]),
                ValorSaqueComplementar = Convert.ToDouble(dr["PHVLRSAQCOMP"]),
                ValorLimiteSaqueComplementar = Convert.ToDouble(dr["PHVLRLIMSAQCOMP"]),
                ValorLimiteCompra = Convert.ToDouble(dr["PHVLRLIMCOMPRA"]),
                TaxaCLMes = Convert.ToDouble(dr["PHTXCLAM"]),
                TaxaAPMes = Convert.ToDouble(dr["PHTXAPAM"]),
                TaxaAPAno = Convert.ToDouble(dr["PHTXAPAA"]),
                TaxaNominalMes = Convert.ToDouble(dr["PHTXNOMAM"]),
                TaxaNominalAno = Convert.ToDouble(dr["PHTXNOMAA"]),
                TaxaCETMes = Convert.ToDouble(dr["PHTXCETAM"]),
                TaxaCETAno = Convert.ToDouble(dr["PHTXCETAA"]),
                DataPrimeiroVencimento = Convert.ToDateTime(dr["PHDT1VCTO"]),
                DataUltimoVencimento = Convert.ToDateTime(dr["PHDTULTVCTO"]),
                DataCadastro = Convert.ToDateTime(dr["PHDTCAD"]),
                CodigoUsuario = Convert.ToString(dr["PHUSUCAD"]),
                LoginUsuario = Convert.ToString(dr["USLOGIN"]),
                TipoCalculoConvenio = dr["PHTIPOCALCULOCONVENIO"] == null || dr["PHTIPOCALCULOCONVENIO"] == DBNull.Value ? BPOT.TipoCalculoConvenio.Padrao : BPOT.ConverterTipoCalculoConvenio(Convert.ToString(dr["PHTIPOCALCULOCONVENIO"])) 
            };
        }

        private BPOCD.PropostaParcelado PreencherDataSetPropostaParcelado(DataRow dr)
        {
            // Every column is converted without DBNull checks. ConsultarPropostaParcelado calls
            // this only for the first row it gets back.
            return new BPOCD.PropostaParcelado()
            {
                NumeroProposta = Convert.ToInt32(dr["PPNRPROP"]),
                ValorSolicitado = Convert.ToDouble(dr["PPVLRSOL"]),
                ValorIOF = Convert.ToDouble(dr["PPVLRIOF"]),
                ValorFinanciado = Convert.ToDouble(dr["PPVLRFIN"]),
                Prazo = Convert.ToInt32(dr["PPQTDPARC"]),
                ValorParcela = Convert.ToDouble(dr["PPVLRPARC"]),
                ValorBruto = Convert.ToDouble(dr["PPVLRBRUTO"]),
                ValorLiquidoCliente = Convert.ToDouble(dr["PPVLRLIQ"]),
                ValorTC = Convert.ToDouble(dr["PPVLRTC"]),
                ValorComissaoFlat = Convert.ToDouble(dr["PPVLRCMSS"]),
                TaxaCLMes = Convert.ToDouble(dr["PPTXCLAM"]),
                TaxaCLAno = Convert.ToDouble(dr["PPTXCLAA"]),
                TaxaAPMes = Convert.ToDouble(dr["PPTXAPAM"]),
                TaxaAPAno = Convert.ToDouble(dr["PPTXAPAA"]),
                TaxaNominalMes = Convert.ToDouble(dr["PPTXNOMAM"]),
                TaxaNominalAno = Convert.ToDouble(dr["PPTXNOMAA"]),
                TaxaCETMes = Convert.ToDouble(dr["PPTXCETAM"]),
                TaxaCETAno = Convert.ToDouble(dr["PPTXCETAA"]),
                IDTabelaFinanciamento = Convert.ToInt32(dr["PPIDTABFIN"]),
                NumeroTabela = Convert.ToString(dr["PPTABELA"]),
                DataPrimeiroVencimento = Convert.ToDateTime(dr["PPDT1VCTO"]),
                DataUltimoVencimento = Convert.ToDateTime(dr["PPDTULTVCTO"]),
            };
        }

        public BPOCD.PropostaDocumentos ConsultarDocumentosPropostas(DateTime pDataIntegracao, string pStatusProposta, string pCodigoConvenio, string pDocumentos)
        {
            // The date is sent as a "yyyy-MM-dd" string rather than a DateTime, so its time of day
            // is dropped before the procedure sees it.
            object[] parametros = { pDataIntegracao.ToString("yyyy-MM-dd"), pStatusProposta, pCodigoConvenio, pDocumentos};

            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_DOCUMENTOS_CONSULTAR_PARAMETROS, ref parametros);

            BPOCD.PropostaDocumentos oCD = new BPOCD.PropostaDocumentos();

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in oDs.Tables[0].Rows)
                {
                    oCD.Add(PreencherDataSetPropostaDocumento(dr));
                }
            }

            return oCD;
        }

        public void AtualizarPropostaURLFormalizacao(int pNumeroProposta, string pURLFormalizacao)
        {
            // Named-parameter form with @NRPROP and @URLFORMALIZ. The value is read back as
            // URLFormalizacao by both PreencherDataSetProposta and the esteira mapper.
            var parametrosNomes = new string[] { "@NRPROP", "@URLFORMALIZ" };
            var parametros = new object[] { pNumeroProposta, pURLFormalizacao };
            var parametroTipo = new DbType[] { DbType.Int32, DbType.String };
            var parametroDirecao = new ParameterDirection[] { ParameterDirection.Input, ParameterDirection.Input };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_URLFORMALIZ, parametrosNomes, ref parametros, parametroTipo, parametroDirecao);
        }

        public void GravaDocumentosFormalizacao(int pNumeroProposta, string pChaveDocumento, string pNomeArquivo)
        {
            // The array order is number, file name, key, which differs from the signature's
            // key-then-name order. Swapping the two string arguments at a call site would store
            // them crosswise with no error raised here.
            var parametros = new object[] { pNumeroProposta, pNomeArquivo, pChaveDocumento };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_INCLUIR_FORMALIZACAO_DOCUMENTOS, ref parametros);
        }

        public BPOCD.PropostaFormalizacao ConsultarDocumentosFormalizacao(int pNumeroProposta)
        {
            // Returns null when nothing matches. Otherwise NumeroProposta comes from the argument
            // and each row becomes a DocumentoFormalizacao. Recebido goes through
            // Convert.ToBoolean, which accepts bit or numeric values and "True"/"False" text.
            var parametros = new object[] { pNumeroProposta };

            var oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CONSULTAR_FORMALIZACAO_DOCUMENTOS, ref parametros);
            var oCD = new BPOCD.PropostaFormalizacao();

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                oCD.NumeroProposta = pNumeroProposta;

                foreach (DataRow dr in oDs.Tables[0].Rows)
                {
                    oCD.DocumentosFormalizacao.Add(new BPOCD.DocumentoFormalizacao
                    {
                        Key = Convert.ToString(dr["PFDOCUMENTKEY"]),
                        Nome = Convert.ToString(dr["PFNOMEARQUIVO"]),
                        DataCadastro = Convert.ToDateTime(dr["PFDATACADASTRO"]),
                        Recebido = Convert.ToBoolean(dr["PFRECEBIDO"])
                    });
                }
                return oCD;

            }
            return null;
        }

        public BPOCD.PropostaFormalizacao ConsultarPropostaDocumentos(string pDocumentKey)
        {
            // NumeroProposta is reassigned on every row, so if the key's rows carried different
            // PFNRPROP values, the last row's value wins. Returns null when the key finds nothing.
            var parametros = new object[] { pDocumentKey };

            var oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CONSULTAR_FORMALIZACAO_DOCUMENTOS_PELA_CHAVE, ref parametros);
            var oCD = new BPOCD.PropostaFormalizacao();

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {                

                foreach (DataRow dr in oDs.Tables[0].Rows)
                {
                    oCD.NumeroProposta = Convert.ToInt32(dr["PFNRPROP"]);
                    oCD.DocumentosFormalizacao.Add(new BPOCD.DocumentoFormalizacao
                    {
                        Key = Convert.ToString(dr["PFDOCUMENTKEY"]),
                        Nome = Convert.ToString(dr["PFNOMEARQUIVO"]),
                        DataCadastro = Convert.ToDateTime(dr["PFDATACADASTRO"]),
                        Recebido = Convert.ToBoolean(dr["PFRECEBIDO"])
                    });
                }
                return oCD;
            }
            return null;
        }

        public void AtualizarRecebidosDocumentosFormalizacao(int pNumeroProposta)
        {
            var parametros = new object[] { pNumeroProposta };

            // Takes only the proposal number, so it applies to all of that proposal's
            // formalization documents at once.
            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZA_DOCUMENTOS_FORMALIZACAO_RECEBIDOS, ref parametros);
        }

        public BPOCD.Proposta ConsultarPropostasAndamento(string pCPF)
        {
            // Returns a new Proposta whose only set member is ConsultaPropAndamento. It is true
            // when the procedure returns at least one row for the CPF, and no row data is copied.
            BPOCD.Proposta oCD = new BPOCD.Proposta();

            var parametros = new object[] { pCPF };
            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_ANDAMENTO_CPF, ref parametros);

            if (oDs.Tables[0].Rows.Count > 0)
            {
                oCD.ConsultaPropAndamento = true;
            }
            else
            {
                oCD.ConsultaPropAndamento = false;
            }

            return oCD;
        }

        public bool ConsultaPropostaIntegrada(int pNumeroProposta)
        {
            // True when the procedure returns any row at all; the row contents are not inspected.
            var parametros = new object[] { pNumeroProposta };

            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_INTEGRADA, ref parametros);

            if(oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        public bool ConsultaCPFPossuiPropIntegradaComSeguro(string pCPF)
        {
            // Same any-row test as ConsultaPropostaIntegrada, applied to the CPF-based insurance
            // procedure.
            var parametros = new object[] { pCPF };

            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CONSULTAR_SEGURO_PROPINTEGRADA, ref parametros);

            if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        #region Cartão Dock

        private BPOCD.PropostaCartaoDock PreencherDataSetPropostaCartaoDock(DataRow dr)
        {
            // When ExisteCampo does not find a situation column, the defaults NaoIniciado and
            // BloqueioPrimario are used. The int-to-enum casts do not validate, so a stored 7
            // becomes (SituacaoProcessoDock)7 even if no member has that value.
            BPOCD.PropostaCartaoDock propostacartaodock = new BPOCD.PropostaCartaoDock();

            propostacartaodock.NumeroProposta        = Convert.ToInt32(dr["PCDNRPROP"]);
            propostacartaodock.IdClienteDock         = Convert.ToInt32(dr["PCDIDCLIENTEDOCK"]);
            propostacartaodock.IdContaDock           = Convert.ToInt32(dr["PCDIDCONTADOCK"]);
            propostacartaodock.IdCartaoDock          = Convert.ToInt32(dr["PCDIDCARTAODOCK"]);
            propostacartaodock.NumeroCartaoDock      = Convert.ToString(dr["PCDNRCARTAODOCK"]);
            propostacartaodock.DataValidadeCartaoDock= Convert.ToDateTime(dr["PCDDTVALIDCARTAODOCK"]);

            if (!DataRowExtensions.ExisteCampo(dr, "PCDSITPROCDOCK"))
            {
                propostacartaodock.SituacaoProcessoDock = BPOT.SituacaoProcessoDock.NaoIniciado;
            }
            else
            {
                propostacartaodock.SituacaoProcessoDock = (BPOT.SituacaoProcessoDock)Convert.ToInt32(dr["PCDSITPROCDOCK"]);
            }
            
            if (!DataRowExtensions.ExisteCampo(dr, "PCDSITCARTAODOCK"))
            {
                propostacartaodock.SituacaoCartaoDock = BPOT.SituacaoCartaoDock.BloqueioPrimario;
            }
            else
            {
                propostacartaodock.SituacaoCartaoDock = (BPOT.SituacaoCartaoDock)Convert.ToInt32(dr["PCDSITCARTAODOCK"]);
            }

            return propostacartaodock;
        }

        public BPOCD.PropostaCartaoDock ConsultarPropostaCartaoDock(int pNumeroProposta)
        {
            // Returns a new empty PropostaCartaoDock rather than null when no row exists, so
            // callers cannot detect absence by testing for null.
            BPOCD.PropostaCartaoDock propostaCartaoDock = new BPOCD.PropostaCartaoDock();

            object[] parametros = { pNumeroProposta };

            var oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CARTAO_DOCK_CONSULTAR, ref parametros);

            if (oDs != null && oDs.Tables[0].Rows.Count > 0)
            {
                var dr = oDs.Tables[0].Rows[0];
                propostaCartaoDock = PreencherDataSetPropostaCartaoDock(dr);
            }
            
            return propostaCartaoDock;
        }

        public void IncluirPropostaCartaoDock(BPOCD.PropostaCartaoDock pPropostaCartaoDock)
        {

            // The two situation members are boxed as enum values, whereas
            // AtualizarPropostaCartaoDock receives them as plain ints.
            var parametros = new object[] {
                pPropostaCartaoDock.NumeroProposta, 
                pPropostaCartaoDock.IdClienteDock, 
                pPropostaCartaoDock.IdContaDock, 
                pPropostaCartaoDock.IdCartaoDock, 
                pPropostaCartaoDock.NumeroCartaoDock, 
                pPropostaCartaoDock.DataValidadeCartaoDock, 
                pPropostaCartaoDock.SituacaoProcessoDock, 
                pPropostaCartaoDock.SituacaoCartaoDock
            };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_CARTAO_DOCK_INCLUIR, ref parametros);
        }

        public void AtualizarPropostaCartaoDock(int pNumeroProposta, string pNumeroCartao, DateTime pDataValidadeCartaoDock, int pSituacaoProcessoDock, int pSituacaoCartaoDock)
        {
            // Updates the card number, validity date and both situations; the client, account and
            // card ids set on insert are not sent.
            var parametros = new object[] { pNumeroProposta, pNumeroCartao, pDataValidadeCartaoDock, pSituacaoProcessoDock, pSituacaoCartaoDock};

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_CARTAO_DOCK_ATUALIZAR, ref parametros);
        }
        #endregion

        public BPOCD.PropostaParcelado ConsultarPropostaParcelado(int pNumeroProposta)
        {
            // Uses the named overload with @NRPROP and maps only the first row. Returns null when
            // the proposal has no parcelado data.
            BPOCD.PropostaParcelado oCD = null;

            string[] parametrosNomes = { "@NRPROP" };
            var parametros = new object[] { pNumeroProposta };
            var tiposParametros = new DbType[] { DbType.Int32 };
            var direcaoParametros = new ParameterDirection[] { ParameterDirection.Input };

            DataSet oDs = AcessoTabelasJD.ObterRegistros2(PROC_PROPOSTA_PARCELADO_CONSULTAR, parametrosNomes, ref parametros, tiposParametros, direcaoParametros);

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                oCD = PreencherDataSetPropostaParcelado(oDs.Tables[0].Rows[0]);
            }

            return oCD;
        }

        public BPOCD.Propostas ConsultarPropostaEsteira(string pCPF, string pNumeroBeneficio, BPOT.TipoSituacaoProposta pSituacaoProposta)
        {
            // Returns null when no rows come back, but an empty collection when rows exist and
            // none pass the date test below. Each kept Proposta is partial, and refin data is
            // loaded only for the two refin types.
            BPOCD.Propostas oCD = null;

            object[] parametros = { pCPF, pNumeroBeneficio, JDUtil.Tipos.EnumExtensions.ToDefaultValue(pSituacaoProposta) };
            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_ESTEIRA, ref parametros);

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                oCD = new BPOCD.Propostas();

                foreach (DataRow dr in oDs.Tables[0].Rows)
                {
                    // Only rows whose OPDTLIQ equals the indeterminate-date constant are kept.
                    // Each kept row builds a partial Proposta with just the fields below, the product included.
                    if (Convert.ToDateTime(dr["OPDTLIQ"]) == JDUtil.Constantes.DataIndeterminada)
                    {
                        var oCdParcial = new BPOCD.Proposta();
                        oCdParcial.NumeroProposta = Convert.ToInt32(dr["PRNRPROP"]);
                        oCdParcial.CPFCliente = Convert.ToString(dr["CLCPF"]);
                        oCdParcial.NomeCliente = Convert.ToString(dr["CLNOMECLI"]);
                        oCdParcial.Matricula = Convert.ToString(dr["CLNRBENEF"]);
                        oCdParcial.DataNascimento = Convert.ToDateTime(dr["CLDTNASC"]);
                        oCdParcial.CodigoEmpregador = Convert.ToInt32(dr["PRCODEMPR"]);
                        oCdParcial.CodigoOrgao = Convert.ToInt32(dr["PRCODORGAO"]);
                        oCdParcial.DataBase = Convert.ToDateTime(dr["PRDTBASE"]);
                        oCdParcial.ValorParcela = Convert.ToDouble(dr["PRVLRPARC"]);
                        oCdParcial.TipoProposta = BPOT.ConverterTipoProposta(Convert.ToInt32(dr["PRTPPROP"]));
                        oCdParcial.CodigoProduto = Convert.ToInt32(dr["PRCODPRD"]);

                        if (oCdParcial.TipoProposta == BPOT.TipoProposta.CartaoSaqueRefin ||
                            oCdParcial.TipoProposta == BPOT.TipoProposta.CartaoSaqueRefinExterno)
                        {
                            oCdParcial.DadosRefin = ConsultarPropostaDadosRefin(oCdParcial.NumeroProposta);
                        }

                        oCD.Add(oCdParcial);
                    }
                }
            }

            return oCD;
        }

        public BPOCD.PropostaBeneficiario ConsultarBeneficiarioProposta(int pNumeroProposta)
        {
            // Returns null when the proposal has no beneficiary row. This is the only beneficiary
            // read that sets QuantidadeRetornosTED, from PBQTDRET; the NSU lookup below leaves it
            // at its default.
            BPOCD.PropostaBeneficiario oCD = null;

            object[] parametros = { pNumeroProposta };
            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_BENEFICIARIO, ref parametros);

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                var dr = oDs.Tables[0].Rows[0];

                oCD = new BPOCD.PropostaBeneficiario();

                oCD.TipoBeneficiario = BPOTP.ConverterTipoBeneficiarioProposta(Convert.ToString(dr["PBTPBNF"]));
                oCD.NomeBeneficiario = Convert.ToString(dr["PBNOMEBNF"]);
                oCD.CGCBeneficiario = Convert.ToString(dr["PBCGC"]);
                oCD.TipoConta = BPOTP.ConverterTipoConta(Convert.ToInt32(dr["PBTPCONTA"]));
                oCD.NumeroBanco = Convert.ToString(dr["PBNRBCO"]);
                oCD.NumeroAgencia = Convert.ToString(dr["PBNRAGE"]);
                oCD.NumeroDVAgencia = Convert.ToString(dr["PBDVAGE"]);
                oCD.NumeroConta = Convert.ToString(dr["PBNRCC"]);
                oCD.NumeroDVConta = Convert.ToString(dr["PBDVCC"]);
                oCD.NSU = Convert.ToString(dr["PBNSU"]);
                oCD.IDExterno = Convert.ToString(dr["PBIDEXT"]);
                oCD.NroTransaction = dr["PBTRANSACTION"] != DBNull.Value ? Convert.ToString(dr["PBTRANSACTION"]) : string.Empty;
                oCD.DataLiberacao = Convert.ToDateTime(dr["PBDTLIB"]);
                oCD.QuantidadeRetornosTED = Convert.ToInt32(dr["PBQTDRET"]);
            }

            return oCD;
        }

        public BPOCD.PropostaBeneficiario ConsultarBeneficiarioPropostaNSU(string pNSU)
        {
            // Finds a beneficiary by NSU, as stored by AlterarBeneficiarioNSU, and also sets
            // NumeroProposta from PBNRPROP so the caller learns which proposal it belongs to.
            // Returns null when the NSU is unknown.
            BPOCD.PropostaBeneficiario oCD = null;

            object[] parametros = { pNSU };
            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_BENEFICIARIO_NSU, ref parametros);

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                var dr = oDs.Tables[0].Rows[0];

                oCD = new BPOCD.PropostaBeneficiario();

                oCD.NumeroProposta = Convert.ToInt32(dr["PBNRPROP"]);
                oCD.TipoBeneficiario = BPOTP.ConverterTipoBeneficiarioProposta(Convert.ToString(dr["PBTPBNF"]));
                oCD.NomeBeneficiario = Convert.ToString(dr["PBNOMEBNF"]);
                oCD.CGCBeneficiario = Convert.ToString(dr["PBCGC"]);
                oCD.TipoConta = BPOTP.ConverterTipoConta(Convert.ToInt32(dr["PBTPCONTA"]));
                oCD.NumeroBanco = Convert.ToString(dr["PBNRBCO"]);
                oCD.NumeroAgencia = Convert.ToString(dr["PBNRAGE"]);
                oCD.NumeroDVAgencia = Convert.ToString(dr["PBDVAGE"]);
                oCD.NumeroConta = Convert.ToString(dr["PBNRCC"]);
                oCD.NumeroDVConta = Convert.ToString(dr["PBDVCC"]);
                oCD.NSU = Convert.ToString(dr["PBNSU"]);
                oCD.IDExterno = Convert.ToString(dr["PBIDEXT"]);
                oCD.NroTransaction = dr["PBTRANSACTION"] != DBNull.Value ? Convert.ToString(dr["PBTRANSACTION"]) : string.Empty;
                oCD.DataLiberacao = Convert.ToDateTime(dr["PBDTLIB"]);
            }

            return oCD;
        }

        public BPOCD.ProdutoSeguro ConsultarProdutoSeguro(int pNumeroProposta)
        {

            // Returns null when the proposal has no insurance row. ConsultarProposta assigns that
            // null straight to ProdutoSeguro.
            BPOCD.ProdutoSeguro oCD = null;

            object[] parametros = { pNumeroProposta };
            DataSet oDs = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_SEGURO_CONSULTAR, ref parametros);

            if (oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                var dr = oDs.Tables[0].Rows[0];

                oCD = new BPOCD.ProdutoSeguro();

                oCD.ValorSeguro = Convert.ToDouble(dr["PSVALOR"]);
                oCD.Recorrencia = Convert.ToString(dr["PSRECORRENCIA"]);
                oCD.Abatimento = Convert.ToString(dr["PSABATIMENTO"]);               
            }

            return oCD;
        }

        #endregion //Consultas
    }
}
