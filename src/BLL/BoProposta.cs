/*
 * Business-layer operations for card proposals. Most methods create a new DispatcherProposta for
 * the single call and pass their arguments through unchanged, so each call works on its own and no
 * state carries between calls. A few methods do more. IncluirPropostaCartaoConsignado runs the
 * proposal insert and its first workflow entry inside one DispatcherTransacionalJD transaction.
 * The two parcelado methods route any exception to JDErro.GerarErro with code 106. AprovarProposta
 * asks BoEsteira which situation and activity an approval leads to and then records a workflow
 * entry. Two update methods adjust their values before forwarding: one trims a string and one
 * casts enums to int.
 */
using System;
using System.Data;
using System.Collections.Generic;

using TELVOVIO.Util;
using static TELVOVIO.BPOPadrao.DML.Tipos;
using TELVOVIO.BPOAcesso.DML;
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.BLL
{
    /// <summary>
    /// Implements IBoProposta and declares no fields. An instance holds no data of its own, and
    /// every dispatcher it uses is created and dropped inside the method that needs it, so one
    /// instance can serve any number of calls in any order.
    /// </summary>
    public class BoProposta : IBoProposta
    {
        /// <summary>
        /// Creates a consigned-card proposal together with its first workflow record and returns
        /// the new proposal number. Both writes run on the same dispatcher inside one transaction.
        /// If either write throws, the transaction is rolled back, the number is reset to 0 and the
        /// exception message goes to JDErro.GerarErro with code 106. Callers that continue after
        /// that call receive 0, which cannot be a number produced by a successful insert path here.
        /// The situation passed in is only used for the workflow record, not for the proposal row
        /// itself.
        /// </summary>
        public int IncluirPropostaCartaoConsignado(int pCodigoCliente, int pCodigoProponente, TipoProposta pTipoProposta, TipoBeneficiarioProposta pTipoBeneficiarioProposta, int pCodigoTabelaFinanciamento, string pCodigoMatriz, string pCodigoPromotora, string pCodigoGerente, string pCodigoOperador, string pCodigoLoja, int pCodigoEmpregador, int pCodigoOrgao, int pCodigoSindicato, DateTime pDataBase, double pValorSolicitado, double pValorIOF, double pValorFinanciado, double pValorLiquidoCliente, double pValorCompra, double pValorRefin, double pValorAnuidade, double pValorSaqueComplementar, double pValorSaqueRotativo, double pValorTarifa, double pValorLimiteSaqueRotativo, double pValorLimiteSaqueComplementar, double pValorLimiteCompra, double pTaxaCLAM, double pTaxaCLAA, double pTaxaAPAM, double pTaxaAPAA, double pTaxaNOMAM, double pTaxaNOMAA, double pTaxaCETAM, double pTaxaCETAA, int pPrazo, double pValorParcela, string pNumeroCartao, int pNumeroLote, DateTime pData1Vcto, DateTime pDataUltVcto, TipoSituacaoProposta pSituacaoProposta, string pOrigemProposta, bool pContratouSeguro, double pValorSegurado, double pValorSeguro, double pIOFSeguro, double pValorMargem, int pCodigoUsuario)
        {
            // Stays 0 unless the insert at the start of the try block returns a number. It is set
            // back to 0 in the catch, so a failure after the insert never leaks a number that was
            // rolled back.
            int iNumeroProposta = 0;

            // The transactional dispatcher coordinates begin, commit and rollback. dProposta does
            // the actual reads and writes, and it is registered with the transactional dispatcher
            // just below before BeginTrans is called, so both statements in the try block share
            // one transaction.
            DispatcherTransacionalJD vDispatcherTransacional = new DispatcherTransacionalJD();
            DispatcherProposta dProposta = new DispatcherProposta();

            vDispatcherTransacional.AddDispatcher(dProposta);

            vDispatcherTransacional.BeginTrans();
            try
            {
                // Arguments are positional and their order differs from this method's own
                // signature. For example, pCodigoCliente goes after pTipoProposta, and
                // pCodigoTabelaFinanciamento sits near the end. Keep every position aligned when
                // editing. The total of the instalments is computed here rather than taken from
                // the caller: a parcel of 150.00 over a term of 84 gives 150.00 * 84 = 12600.00.
                // An empty string fills one fixed slot between the last due date and the proponent
                // code.
                iNumeroProposta = dProposta.IncluirProposta(pTipoProposta, pCodigoCliente, pTipoBeneficiarioProposta, pDataBase, pValorSolicitado, pValorIOF, pValorFinanciado, pPrazo, pValorParcela, (pValorParcela * pPrazo), pValorLiquidoCliente, pValorCompra, pValorRefin, pValorAnuidade, pValorSaqueComplementar, pValorSaqueRotativo, pValorTarifa, pValorLimiteSaqueRotativo, pValorLimiteSaqueComplementar, pValorLimiteCompra, pTaxaCLAM, pTaxaCLAA, pTaxaAPAM, pTaxaAPAA, pTaxaNOMAM, pTaxaNOMAA, pTaxaCETAM, pTaxaCETAA, pCodigoMatriz, pCodigoPromotora, pCodigoGerente, pCodigoOperador, pCodigoLoja, pCodigoEmpregador, pCodigoOrgao, pCodigoSindicato, pCodigoTabelaFinanciamento, pData1Vcto, pDataUltVcto, string.Empty, pCodigoProponente, pNumeroCartao, pNumeroLote, pOrigemProposta, pContratouSeguro, pValorSegurado, pValorSeguro, pIOFSeguro, pValorMargem, pCodigoUsuario);

                // Needs the proposal number returned by the insert above, so it must run after it.
                // It opens the workflow with the caller's situation, motive 0, activity 1, action
                // Aprovar and process NaoDefinido.
                dProposta.IncluirEsteiraProposta(iNumeroProposta, pSituacaoProposta, 0, pCodigoUsuario, 1, TipoAcaoEsteira.Aprovar, ProcessoEsteira.NaoDefinido);

                // Reached only when both the insert and the workflow record succeed, so a proposal
                // is never committed without its first workflow row.
                vDispatcherTransacional.Commit();
            }
            catch (Exception e)
            {
                // Undoes both writes so that neither the proposal nor a partial workflow record
                // stays behind.
                vDispatcherTransacional.Rollback();
                iNumeroProposta = 0;
                JDErro.GerarErro(106, e.Message);
            }

            return iNumeroProposta;
        }

        /// <summary>
        /// Attaches an insurance product to an existing proposal through a fresh dispatcher. There
        /// is no transaction and no error translation, so exceptions reach the caller unchanged.
        /// </summary>
        public void IncluirPropostaSeguro(int pNumeroProposta, ProdutoSeguro pProdutoSeguro)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.IncluirPropostaSeguro(pNumeroProposta, pProdutoSeguro);
        }

        /// <summary>
        /// Stores the instalment (parcelado) breakdown of a proposal, including monthly and annual
        /// rates for CL, AP, NOM and CET. The call is not transactional. Any exception is handed to
        /// JDErro.GerarErro with code 106 instead of propagating directly, so the caller sees that
        /// error path rather than the original exception type.
        /// </summary>
        public void IncluirPropostaParcelado(int pNumeroProposta, double pValorSolicitado, double pValorIOF, double pValorFinanciado, int pQtdParcelas, double pValorParcela, double pValorBruto, double pValorTC, double pValorLiquidoCliente, DateTime pData1Vcto, DateTime pDataUltVcto, double pTaxaCLAM, double pTaxaCLAA, double pTaxaAPAM, double pTaxaAPAA, double pTaxaNOMAM, double pTaxaNOMAA, double pTaxaCETAM, double pTaxaCETAA, int pCodigoTabelaFinanciamento)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();

            try
            {
                vDispatcherProposta.IncluirPropostaParcelado(pNumeroProposta, pValorSolicitado, pValorIOF, pValorFinanciado, pQtdParcelas, pValorParcela, pValorBruto, pValorTC, pValorLiquidoCliente, pData1Vcto, pDataUltVcto, pTaxaCLAM, pTaxaCLAA, pTaxaAPAM, pTaxaAPAA, pTaxaNOMAM, pTaxaNOMAA, pTaxaCETAM, pTaxaCETAA, pCodigoTabelaFinanciamento);
            }
            catch (Exception e)
            {
                JDErro.GerarErro(106, e.Message);
            }
        }

        /// <summary>
        /// Creates the card record for the given proposal. Only the number is needed; the
        /// dispatcher reads everything else itself.
        /// </summary>
        public void IncluirCartaoProposta(int pNumeroProposta)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.IncluirCartaoProposta(pNumeroProposta);
        }

        /// <summary>
        /// Rewrites the amounts and the three limits (rotating withdrawal, complementary withdrawal
        /// and purchase) of an existing proposal. The user code is forwarded with them.
        /// </summary>
        public void AtualizarLimitesProposta(int pNumeroProposta, double pValorSolicitado, double pValorParcela, double pValorAnuidade, double pValorSaqueComplementar, double pValorSaqueRotativo, double pValorTarifa, double pValorLimiteSaqueRotativo, double pValorLimiteSaqueComplementar, double pValorLimiteCompra, int pCodigoUsuario)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AtualizarLimitesProposta(pNumeroProposta, pValorSolicitado, pValorParcela, pValorAnuidade, pValorSaqueComplementar, pValorSaqueRotativo, pValorTarifa, pValorLimiteSaqueRotativo, pValorLimiteSaqueComplementar, pValorLimiteCompra, pCodigoUsuario);
        }

        /// <summary>
        /// Changes only the base date of the proposal. The stored amounts and rates that were
        /// calculated from the earlier date are left as they are.
        /// </summary>
        public void AtualizarPropostaDataBase(int pNumeroProposta, DateTime pDataBase)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AtualizarPropostaDataBase(pNumeroProposta, pDataBase);
        }

        /// <summary>
        /// Updates the instalment breakdown. Unlike the insert, this method receives only the
        /// annual (AA) rates, so the stored monthly rates are not passed in. Exceptions are turned
        /// into JDErro error 106, the same way as in IncluirPropostaParcelado.
        /// </summary>
        public void AtualizarPropostaParcelado(int pNumeroProposta, int pIDTabela, double pValorSolicitado, double pValorIOF, double pValorFinanciado, double pValorLiquidoCliente, int pQuantidadeParcelas, double pValorParcela, double pValorBruto, double pValorTC, double pTaxaCLAA, double pTaxaAPAA, double pTaxaNOMAA, double pTaxaCETAA, DateTime pData1Vcto, DateTime pDataUltVcto)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();

            try
            {
                vDispatcherProposta.AtualizarPropostaParcelado(pNumeroProposta, pIDTabela, pValorSolicitado, pValorIOF, pValorFinanciado, pValorLiquidoCliente, pQuantidadeParcelas, pValorParcela, pValorBruto, pValorTC, pTaxaCLAA, pTaxaAPAA, pTaxaNOMAA, pTaxaCETAA, pData1Vcto, pDataUltVcto);
            }
            catch (Exception e)
            {
                JDErro.GerarErro(106, e.Message);
            }
        }

        /// <summary>
        /// Reads the transfer/refinance payoff data stored for a proposal, as a PropostasTransfer.
        /// </summary>
        public PropostasTransfer ConsultarPropostaDadosTransf(int pNumeroProposta)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarPropostaTransfer(pNumeroProposta);
        }

        /// <summary>
        /// Inserts payoff data: source bank and contract, PMT, boleto line, due date and amount,
        /// discount code, term, release history code, and the destination account with its check
        /// digit.
        /// </summary>
        public void IncluirPropostaDadosTransf(int pNumeroProposta, string pCodigoBanco, string pNumeroContrato, double pValorPMT, string pLinhaDigitavel, DateTime pDataVencimentoBoleto, double pValorBoleto, string pCodigoDesconto, int pPrazo, int pCodigoHistoricoLiberacao, string pTransfBanco, string pTransfAgencia, string pTransfConta, string pTransfDVConta)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.IncluirPropostaDadosTransf(pNumeroProposta, pCodigoBanco, pNumeroContrato, pValorPMT, pLinhaDigitavel, pDataVencimentoBoleto, pValorBoleto, pCodigoDesconto, pPrazo, pCodigoHistoricoLiberacao, pTransfBanco, pTransfAgencia, pTransfConta, pTransfDVConta);
        }

        /// <summary>
        /// Same fields as IncluirPropostaDadosTransf, plus pNrLib in second position. That extra
        /// value is forwarded in the same position, ahead of the bank code.
        /// </summary>
        public void AlterarPropostaDadosTransf(int pNumeroProposta, int pNrLib, string pCodigoBanco, string pNumeroContrato, double pValorPMT, string pLinhaDigitavel, DateTime pDataVencimentoBoleto, double pValorBoleto, string pCodigoDesconto, int pPrazo, int pCodigoHistoricoLiberacao, string pTransfBanco, string pTransfAgencia, string pTransfConta, string pTransfDVConta)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AlterarPropostaDadosTransf(pNumeroProposta, pNrLib, pCodigoBanco, pNumeroContrato, pValorPMT, pLinhaDigitavel, pDataVencimentoBoleto, pValorBoleto, pCodigoDesconto, pPrazo, pCodigoHistoricoLiberacao, pTransfBanco, pTransfAgencia, pTransfConta, pTransfDVConta);
        }

        /// <summary>
        /// Deletes the payoff data by proposal number alone, so it does not single out one release
        /// number.
        /// </summary>
        public void ExcluirPropostaDadosTransf(int pNumeroProposta)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.ExcluirPropostaDadosTransf(pNumeroProposta);
        }

        /// <summary>
        /// Stores the refinanced contract's balance, parcel value, term and counts of open, overdue
        /// and upcoming parcels. The parcel list is passed as one PropostaRefinParcelas object.
        /// </summary>
        public void IncluirPropostaDadosRefin(int pNumeroProposta, string pCodigoCliente, string pCPF, string pMatricula, string pNumeroContrato, double pSaldo, double pValorParcela, int pPrazo, int pQtdParcAbertas, int pQtdParcVencidas, int pQtdParcAVencer, PropostaRefinParcelas pParcelas)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.IncluirPropostaDadosRefin(pNumeroProposta, pCodigoCliente, pCPF, pMatricula, pNumeroContrato, pSaldo, pValorParcela, pPrazo, pQtdParcAbertas, pQtdParcVencidas, pQtdParcAVencer, pParcelas);
        }

        /// <summary>
        /// Replaces the beneficiary and bank account that receive the release. The account type
        /// travels as the TipoConta enum.
        /// </summary>
        public void AlterarBeneficiarioProposta(int pNumeroProposta, TipoBeneficiarioProposta pTipoBeneficiario, string pNomeBeneficiario, string pCGCBeneficiario, TipoConta pTipoConta, string pNrBanco, string pAgencia, string pConta, string pContaDV)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AlterarBeneficiarioProposta(pNumeroProposta, pTipoBeneficiario, pNomeBeneficiario, pCGCBeneficiario, pTipoConta, pNrBanco, pAgencia, pConta, pContaDV);
        }

        /// <summary>
        /// Records the NSU, transaction identifier and TED amount of a payment on the proposal's
        /// beneficiary.
        /// </summary>
        public void AlterarBeneficiarioNSU(int pNumeroProposta, string pNSU, string pTransaction, double pValorTED)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AlterarBeneficiarioNSU(pNumeroProposta, pNSU, pTransaction, pValorTED);
        }

        /// <summary>
        /// Stores an external identifier on the beneficiary record.
        /// </summary>
        public void AlterarBeneficiarioIdExt(int pNumeroProposta, string pIdExt)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AlterarBeneficiarioIdExt(pNumeroProposta, pIdExt);
        }

        /// <summary>
        /// Records the release date for the payment identified by NSU and transaction.
        /// pPagamentoDevolvido flags whether the payment came back.
        /// </summary>
        public void AlterarBeneficiarioDataLiberacao(int pNumeroProposta, string pNSU, string pTransaction, DateTime pDataLiberacao, bool pPagamentoDevolvido)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AlterarBeneficiarioDataLiberacao(pNumeroProposta, pNSU, pTransaction, pDataLiberacao, pPagamentoDevolvido);
        }

        /// <summary>
        /// Creates the dispatcher inline; this behaves the same as the two-line pattern used
        /// elsewhere.
        /// </summary>
        public void AtualizarPropostaCodigoConvenioEmpr(int pNumeroProposta, string pCodigoConvenioEmpr)
        {
            new DispatcherProposta().AtualizarPropostaCodigoConvenioEmpr(pNumeroProposta, pCodigoConvenioEmpr);
        }

        /// <summary>
        /// Lookup used for help/search screens. It returns a raw DataSet filtered by login, CPF,
        /// name, contract or external contract.
        /// </summary>
        public DataSet ConsultarAjudaProposta(string pLoginUsuario, string pCPF, string pNomeCliente, string pNumeroContrato, string pNumeroContratoExterno)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarAjudaProposta(pLoginUsuario, pCPF, pNomeCliente, pNumeroContrato, pNumeroContratoExterno);
        }

        /// <summary>
        /// Returns one page of workflow proposals; pStartRow and pMaxRows bound the page. Here the
        /// hierarchy codes are ints, while proposal creation takes them as strings.
        /// pCodigoEmpregador is a string here, although it is an int at creation.
        /// </summary>
        public PropostasEsteira ConsultarEsteiraCartaoProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, TipoProposta pTipoProposta, int pNumeroProposta, string pCPF, string pNomeCliente, int pCodigoMatriz, int pCodigoPromotora, int pCodigoGerente, int pCodigoOperador, int pCodigoLoja, string pCodigoEmpregador, string pSituacaoProposta, string pFase, int pCodigoEsteira, string pNumeroAtividade, DateTime pDtVctoBoleto, int pStartRow, int pMaxRows)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();

            return vDispatcherProposta.ConsultarEsteiraCartaoProposta(pLoginUsuario, pDataInicio, pDataFim, pCodigoProduto, pTipoProposta, pNumeroProposta, pCPF, pNomeCliente, pCodigoMatriz, pCodigoPromotora, pCodigoGerente, pCodigoOperador, pCodigoLoja, pCodigoEmpregador, pSituacaoProposta, pFase, pCodigoEsteira, pNumeroAtividade, pDtVctoBoleto, pStartRow, pMaxRows);
        }

        /// <summary>
        /// Takes exactly the same filters as ConsultarEsteiraCartaoProposta, without paging.
        /// Callers should pass identical filter values to both methods so the total count matches
        /// the pages they display.
        /// </summary>
        public int ConsultarEsteiraCartaoQtdProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, TipoProposta pTipoProposta, int pNumeroProposta, string pCPF, string pNomeCliente, int pCodigoMatriz, int pCodigoPromotora, int pCodigoGerente, int pCodigoOperador, int pCodigoLoja, string pCodigoEmpregador, string pSituacaoProposta, string pFase, int pCodigoEsteira, string pNumeroAtividade, DateTime pDtVctoBoleto)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarEsteiraCartaoQtdProposta(pLoginUsuario, pDataInicio, pDataFim, pCodigoProduto, pTipoProposta, pNumeroProposta, pCPF, pNomeCliente, pCodigoMatriz, pCodigoPromotora, pCodigoGerente, pCodigoOperador, pCodigoLoja, pCodigoEmpregador, pSituacaoProposta, pFase, pCodigoEsteira, pNumeroAtividade, pDtVctoBoleto);
        }

        /// <summary>
        /// Returns the risk view for a CPF as a DataSet. The count for the same CPF comes from
        /// ConsultarPropostaRiscoQtd.
        /// </summary>
        public DataSet ConsultarPropostaRisco(string pCPF)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarPropostaRisco(pCPF);
        }

        public int ConsultarPropostaRiscoQtd(string pCPF)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarPropostaRiscoQtd(pCPF);
        }

        /// <summary>
        /// Adds a workflow record outside any transaction. This is the same dispatcher call that
        /// proposal creation makes inside its transaction, but here it runs on its own.
        /// </summary>
        public void IncluirEsteiraProposta(int pNumeroProposta, TipoSituacaoProposta pTipoSituacaoProposta, int pCodigoMotivo, int pCodigoUsuario, int pNumeroAtividade, TipoAcaoEsteira pAcaoEsteira, ProcessoEsteira pProcessoEsteira)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.IncluirEsteiraProposta(pNumeroProposta, pTipoSituacaoProposta, pCodigoMotivo, pCodigoUsuario, pNumeroAtividade, pAcaoEsteira, pProcessoEsteira);
        }

        /// <summary>
        /// Moves the workflow back to the entry identified by pNumeroSequencial on behalf of the
        /// given user.
        /// </summary>
        public void RetornarFluxoEsteira(int pNumeroProposta, int pNumeroSequencial, int pCodigoUsuario)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.RetornarFluxoEsteira(pNumeroProposta, pNumeroSequencial, pCodigoUsuario);
        }

        /// <summary>
        /// Forwards approval straight to the dispatcher. It skips the BoEsteira check and the
        /// activity lookup that AprovarProposta performs.
        /// </summary>
        public void AprovarPropostaEsteira(int pNumeroProposta, int pCodigoUsuario)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AprovarPropostaEsteira(pNumeroProposta, pCodigoUsuario);
        }

        /// <summary>
        /// pObservacaoInterna marks whether the note is internal. AprovarProposta calls this with
        /// false.
        /// </summary>
        public void IncluirObservacaoProposta(int pNumeroProposta, string pObservacao, int pCodigoUsuario, bool pObservacaoInterna)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.IncluirObservacaoProposta(pNumeroProposta, pObservacao, pCodigoUsuario, pObservacaoInterna);
        }

        /// <summary>
        /// Registers document metadata only (name, type, extension, size in an int) and stores no
        /// file content.
        /// </summary>
        public void IncluirDocumento(int pNumeroProposta, string pNomeArquivo, TipoDocumento pTipoDocumento, string pExtensao, int pTamanho, int pCodigoUsuario)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.IncluirDocumento(pNumeroProposta, pNomeArquivo, pTipoDocumento, pExtensao, pTamanho, pCodigoUsuario);
        }

        /// <summary>
        /// Deletes by file id rather than by proposal number. The user code is forwarded with it.
        /// </summary>
        public void ExcluirDocumento(int pIDArquivo, int pCodigoUsuario)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.ExcluirDocumento(pIDArquivo, pCodigoUsuario);
        }

        /// <summary>
        /// Links a client code to an already existing proposal.
        /// </summary>
        public void VincularClienteNaProposta(int pNumeroProposta, int pCodigoCliente)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.VincularClienteNaProposta(pNumeroProposta, pCodigoCliente);
        }

        /// <summary>
        /// Records a lock on the proposal for a login and activity. ExcluirBloqueioProposta
        /// releases it using the same proposal number and login.
        /// </summary>
        public void IncluirBloqueioProposta(int pNumeroProposta, string pCPF, string pLogin, int pNumeroAtividade)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.IncluirBloqueioProposta(pNumeroProposta, pCPF, pLogin, pNumeroAtividade);
        }

        public void ExcluirBloqueioProposta(int pNumeroProposta, string pLogin)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.ExcluirBloqueioProposta(pNumeroProposta, pLogin);
        }

        /// <summary>
        /// Updates the organ code on the proposal; the user code is forwarded alongside it.
        /// </summary>
        public void AtualizarPropostaOrigens(int pNumeroProposta, int pCodigoOrgao, int pCodigoUsuario)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AtualizarPropostaOrigens(pNumeroProposta, pCodigoOrgao, pCodigoUsuario);
        }

        /// <summary>
        /// Stores the formalization type enum for the proposal.
        /// </summary>
        public void AtualizarPropostaTipoFormalizacao(int pNumeroProposta, TipoFormalizacao pTipoFormalizacao, int pCodigoUsuario)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AtualizarPropostaTipoFormalizacao(pNumeroProposta, pTipoFormalizacao, pCodigoUsuario);
        }

        /// <summary>
        /// Stores the KapMug id as a string. ConsultarPropostaKapMug later finds the proposal by
        /// this value.
        /// </summary>
        public void AtualizarPropostaKapMug(int pNumeroProposta, string pIDKapMug, int pCodigoUsuario)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AtualizarPropostaKapMug(pNumeroProposta, pIDKapMug, pCodigoUsuario);
        }

        /// <summary>
        /// The CERQ id is a long, unlike the other identifiers in this class, which are ints or
        /// strings.
        /// </summary>
        public void AtualizarPropostaIDCerq(int pNumeroProposta, long pIDCerq)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AtualizarPropostaIDCerq(pNumeroProposta, pIDCerq);
        }

        /// <summary>
        /// Writes the card number. ConsultarPropostaNumeroCartao looks proposals up by it.
        /// </summary>
        public void AtualizarPropostaNumeroCartao(int pNumeroProposta, string pNumeroCartao)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AtualizarPropostaNumeroCartao(pNumeroProposta, pNumeroCartao);
        }

        /// <summary>
        /// Internal operation number. The external one is stored separately by
        /// AtualizarPropostaNROperExt.
        /// </summary>
        public void AtualizarPropostaNROper(int pNumeroProposta, string pNumeroOperacao)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AtualizarPropostaNROper(pNumeroProposta, pNumeroOperacao);
        }

        public void AtualizarPropostaNROperExt(int pNumeroProposta, string pNumeroOperacaoExterna)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AtualizarPropostaNROperExt(pNumeroProposta, pNumeroOperacaoExterna);
        }

        /// <summary>
        /// Sets the batch number. ConsultarPropostasNRLote returns every proposal that shares it.
        /// </summary>
        public void AtualizarPropostaNRLote(int pNumeroProposta, int pNumeroLote)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AtualizarPropostaNRLote(pNumeroProposta, pNumeroLote);
        }

        /// <summary>
        /// ConsultarPropostaIDExterno reads back by this value.
        /// </summary>
        public void AtualizarPropostaIDExterno(int pNumeroProposta, string pIDExterno)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AtualizarPropostaIDExterno(pNumeroProposta, pIDExterno);
        }

        public void AtualizarPropostaOperacaoConsignada(int pNumeroProposta, string pNumeroOperacao)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            // The null-conditional keeps a null number as null instead of throwing. Otherwise
            // surrounding blanks are removed, for example " 00123 " becomes "00123".
            vDispatcherProposta.AtualizarPropostaOperacaoConsignada(pNumeroProposta, pNumeroOperacao?.Trim());
        }

        /// <summary>
        /// Signed and unsigned CCB URLs are kept in two separate fields, each with its own method.
        /// </summary>
        public void AtualizarPropostaURLCCBAssinada(int pNumeroProposta, string pURLCCB)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AtualizarPropostaURLCCBAssinada(pNumeroProposta, pURLCCB);
        }

        public void AtualizarPropostaURLCCBNaoAssinada(int pNumeroProposta, string pURLCCB)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AtualizarPropostaURLCCBNaoAssinada(pNumeroProposta, pURLCCB);
        }

        /// <summary>
        /// Stores the CCB identifier, separately from the CCB URLs.
        /// </summary>
        public void AtualizarPropostaIDCCB(int pNumeroProposta, string pIDCCB)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AtualizarPropostaIDCCB(pNumeroProposta, pIDCCB);
        }

        public void AtualizarPropostaADE(int pNumeroProposta, string pADE)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AtualizarPropostaADE(pNumeroProposta, pADE);
        }

        /// <summary>
        /// Rewrites the insurance flag and amounts that were first set when the proposal was
        /// created.
        /// </summary>
        public void AtualizarPropostaSeguro(int pNumeroProposta, bool pContratouSeguro, double pValorSegurado, double pValorSeguro, double pIOFSeguro)
        {
            new DispatcherProposta().AtualizarPropostaSeguro(pNumeroProposta, pContratouSeguro, pValorSegurado, pValorSeguro, pIOFSeguro);
        }

        /// <summary>
        /// Back-office integration is split into three calls: the proposal, its insurance, and the
        /// credit-protection (prestamista) insurance. Each call runs on its own dispatcher, with no
        /// shared transaction.
        /// </summary>
        public void IntegrarPropostaNoBackOffice(int pNumeroProposta, int pCodigoUsuario)
        {
            new DispatcherProposta().IntegrarPropostaNoBackOffice(pNumeroProposta, pCodigoUsuario);
        }

        public void IntegrarPropostaSeguroNoBackOffice(int pNumeroProposta, int pCodigoUsuario)
        {
            new DispatcherProposta().IntegrarPropostaSeguroNoBackOffice(pNumeroProposta, pCodigoUsuario);
        }

        public void IntegrarPropostaSeguroPrestamistaBackOffice(int pNumeroProposta, int pCodigoUsuario)
        {
            new DispatcherProposta().IntegrarPropostaSeguroPrestamistaBackOffice(pNumeroProposta, pCodigoUsuario);
        }

        /// <summary>
        /// Despite the plural name, each call inserts a single parcel identified by pNumeroParcela,
        /// with its principal, interest, IOC, dates and title number.
        /// </summary>
        public void IncluirPropostaParcelas(int pNumeroProposta, int pNumeroParcela, double pValorPrincipal, double pValorJuros, double pValorIOC, DateTime pDataValidade, DateTime pDataVencimento, DateTime pData1Juros, DateTime pData2Juros, string pNumeroTitulo)
        {
            new DispatcherProposta().IncluirPropostaParcela(pNumeroProposta, pNumeroParcela, pValorPrincipal, pValorJuros, pValorIOC, pDataValidade, pDataVencimento, pData1Juros, pData2Juros, pNumeroTitulo);
        }

        /// <summary>
        /// Removes one parcel, identified by the proposal and parcel numbers together.
        /// </summary>
        public void ExcluirPropostaParcelas(int pNumeroProposta, int pNumeroParcela)
        {
            new DispatcherProposta().ExcluirPropostaParcela(pNumeroProposta, pNumeroParcela);
        }

        /// <summary>
        /// Creates a release entry keyed by service id and proposal. PropostaLiberacaoAtualizar
        /// later updates it with payment results.
        /// </summary>
        public void IncluirPropostaLiberacao(int pIDServico, int pNumeroProposta, int pNumeroLiberacao, string pLogin, double pValor, StatusProcessamento pStatus)
        {
            new DispatcherProposta().IncluirPropostaLiberacao(pIDServico, pNumeroProposta, pNumeroLiberacao, pLogin, pValor, pStatus);
        }

        /// <summary>
        /// Adds one split beneficiary with its own value and rate. Each call adds one more entry,
        /// and ConsultarPropostaSplit returns them as a list.
        /// </summary>
        public void IncluirPropostaSplit(int pNumeroProposta, TipoBeneficiarioProposta pTipoBeneficiario, string pNomeBeneficiario, string pCGC, TipoConta pTipoConta, string pBanco, string pAgencia, string pConta, string pDVConta, double pValor, double pTaxa)
        {
            new DispatcherProposta().IncluirPropostaSplit(pNumeroProposta, pTipoBeneficiario, pNomeBeneficiario, pCGC, pTipoConta, pBanco, pAgencia, pConta, pDVConta, pValor, pTaxa);
        }

        public List<PropostaBeneficiario> ConsultarPropostaSplit(int pNumeroProposta)
        {
            return new DispatcherProposta().ConsultarPropostaSplit(pNumeroProposta);
        }

        /// <summary>
        /// Completes a release entry with status, payment date, amount paid and the return code and
        /// message.
        /// </summary>
        public void PropostaLiberacaoAtualizar(int pIDServico, int pNumeroProposta, StatusProcessamento pStatus, DateTime pDataPagamento, double pValorPago, string pCodigoRetorno, string pMensagemRetorno)
        {
            new DispatcherProposta().PropostaLiberacaoAtualizar(pIDServico, pNumeroProposta, pStatus, pDataPagamento, pValorPago, pCodigoRetorno, pMensagemRetorno);
        }

        /// <summary>
        /// Returns the card proposals tied to a CPF.
        /// </summary>
        public PropostasCartao ConsultarPropostaCartao(string pCPF)
        {
            return new DispatcherProposta().ConsultarPropostaCartao(pCPF);
        }

        public PropostaParcelas ConsultarParcelas(int pNumeroProposta)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarParcelas(pNumeroProposta);
        }

        /// <summary>
        /// Returns the locks recorded by IncluirBloqueioProposta for the proposal.
        /// </summary>
        public PropostaBloqueios ConsultarBloqueioProposta(int pNumeroProposta)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarBloqueioProposta(pNumeroProposta);
        }

        public PropostaBeneficiario ConsultarBeneficiarioProposta(int pNumeroProposta)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarBeneficiarioProposta(pNumeroProposta);
        }

        /// <summary>
        /// Finds the beneficiary through the NSU stored by AlterarBeneficiarioNSU or
        /// AlterarBeneficiarioDataLiberacao.
        /// </summary>
        public PropostaBeneficiario ConsultarBeneficiarioPropostaNSU(string pNSU)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarBeneficiarioPropostaNSU(pNSU);
        }

        public PropostaDocumentos ConsultarDocumentosProposta(int pNumeroProposta)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarDocumentosProposta(pNumeroProposta);
        }

        /// <summary>
        /// Overload that narrows the document list to one TipoDocumento.
        /// </summary>
        public PropostaDocumentos ConsultarDocumentosProposta(int pNumeroProposta, TipoDocumento pTipoDocumento)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarDocumentosProposta(pNumeroProposta, pTipoDocumento);
        }

        /// <summary>
        /// Convenience overload that passes false for pUltimaPosicao.
        /// </summary>
        public PropostasSituacao ConsultarSituacaoProposta(int pNumeroProposta)
        {
            return ConsultarSituacaoProposta(pNumeroProposta, false);
        }

        public PropostasSituacao ConsultarSituacaoProposta(int pNumeroProposta, bool pUltimaPosicao)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarSituacaoProposta(pNumeroProposta, pUltimaPosicao);
        }

        public PropostasObservacao ConsultarObservacaoProposta(int pNumeroProposta, int pCodigoUsuario)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarObservacaoProposta(pNumeroProposta, pCodigoUsuario);
        }

        /// <summary>
        /// Loads the proposal by number with no user filter. ConsultarProposta_Usuario adds a login
        /// filter.
        /// </summary>
        public Proposta ConsultarProposta(int pNumeroProposta)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarProposta(pNumeroProposta);
        }

        public Proposta ConsultarPropostaKapMug(string pIDKapMug)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarPropostaKapMug(pIDKapMug);
        }

        /// <summary>
        /// A contract number can match several proposals, so a collection is returned.
        /// </summary>
        public Propostas ConsultarPropostaContrato(string pNumeroContrato)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarPropostaContrato(pNumeroContrato);
        }

        public Proposta ConsultarPropostaIDExterno(string pIDExterno)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarPropostaIDExterno(pIDExterno);
        }

        public Proposta ConsultarPropostaNumeroCartao(string pNrCartao)
        {
            return new DispatcherProposta().ConsultarPropostaNumeroCartao(pNrCartao);
        }

        public Propostas ConsultarPropostaCPF(string pCPF)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarPropostaCPF(pCPF);
        }

        public Propostas ConsultarPropostasNRLote(int pNumeroLote)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarPropostasNRLote(pNumeroLote);
        }

        public PropostaParcelado ConsultarPropostaParcelado(int pNumeroProposta)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarPropostaParcelado(pNumeroProposta);
        }

        /// <summary>
        /// Searches by CPF, benefit number and situation together.
        /// </summary>
        public Propostas ConsultarPropostaEsteira(string pCPF, string pNumeroBeneficio, TipoSituacaoProposta pSituacaoProposta)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarPropostaEsteira(pCPF, pNumeroBeneficio, pSituacaoProposta);
        }

        public Proposta ConsultarProposta_Usuario(int pNumeroProposta, string pLoginUsuario)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarProposta_Usuario(pNumeroProposta, pLoginUsuario);
        }

        public Propostas ConsultarPropostaHistorico(int pNumeroProposta)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();

            return vDispatcherProposta.ConsultarPropostaHistorico(pNumeroProposta);
        }

        /// <summary>
        /// Batch lookup of documents filtered by integration date, status, agreement code and a
        /// document filter string.
        /// </summary>
        public PropostaDocumentos ConsultarDocumentosPropostas(DateTime pDataIntegracao, string pStatusProposta, string pCodigoConvenio, string pDocumentos)
        {
            return new DispatcherProposta().ConsultarDocumentosPropostas(pDataIntegracao, pStatusProposta, pCodigoConvenio, pDocumentos);
        }

        public void AtualizarPropostaURLFormalizacao(int pNumeroProposta, string pURLFormalizacao)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.AtualizarPropostaURLFormalizacao(pNumeroProposta, pURLFormalizacao);
        }

        /// <summary>
        /// Stores a formalization document key and file name. ConsultarPropostaDocumentos finds the
        /// proposal by that key.
        /// </summary>
        public void GravaDocumentosFormalizacao(int pNumeroProposta, string pChaveDocumento, string pNomeArquivo)
        {
            new DispatcherProposta().GravaDocumentosFormalizacao(pNumeroProposta, pChaveDocumento, pNomeArquivo);
        }

        public PropostaFormalizacao ConsultarDocumentosFormalizacao(int pNumeroProposta)
        {
            return new DispatcherProposta().ConsultarDocumentosFormalizacao(pNumeroProposta);
        }

        public PropostaFormalizacao ConsultarPropostaDocumentos(string pDocumentKey)
        {
            return new DispatcherProposta().ConsultarPropostaDocumentos(pDocumentKey);
        }

        /// <summary>
        /// Marks the formalization documents of the proposal as received.
        /// </summary>
        public void AtualizarRecebidosDocumentosFormalizacao(int pNumeroProposta)
        {
            new DispatcherProposta().AtualizarRecebidosDocumentosFormalizacao(pNumeroProposta);
        }

        /// <summary>
        /// Returns a single Proposta for the CPF, not a collection.
        /// </summary>
        public Proposta ConsultarPropostasAndamento(string pCPF)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            return vDispatcherProposta.ConsultarPropostasAndamento(pCPF);
        }

        /// <summary>
        /// Boolean check of whether the proposal is integrated.
        /// </summary>
        public bool ConsultaPropostaIntegrada(int pNumeroProposta)
        {
            return new DispatcherProposta().ConsultaPropostaIntegrada(pNumeroProposta);
        }

        public bool ConsultaCPFPossuiPropIntegradaComSeguro(string pCPF)
        {
            return new DispatcherProposta().ConsultaCPFPossuiPropIntegradaComSeguro(pCPF);
        }

        /// <summary>
        /// Approves a proposal through the workflow rules. Observations that are empty or only
        /// whitespace are skipped, and any note that is added is not internal.
        /// </summary>
        public void AprovarProposta(int pNumeroProposta, Usuario pUsuario, string pObservacao)
        {
            try
            {
                ConsultarSituacaoProposta(pNumeroProposta, true);

                // BoEsteira validates that the user may approve at this point. It returns the
                // activity whose SituacaoAPR and AtividadeAPR decide the new workflow record.
                AtividadeEsteira atividade = new BoEsteira().CriticarAcionamentoProposta(pNumeroProposta, TipoAcaoEsteira.Aprovar, pUsuario, 0);

                if (!string.IsNullOrWhiteSpace(pObservacao))
                {
                    this.IncluirObservacaoProposta(pNumeroProposta, pObservacao, pUsuario.CodigoUsuario, false);
                }

                // The situation comes from converting SituacaoAPR and the activity number from
                // AtividadeAPR, rather than from fixed values. The process is always
                // BankSoftPropostaAprovaAutomatico.
                IncluirEsteiraProposta(pNumeroProposta, TiposCartao.ConverterTipoSituacaoProposta(atividade.SituacaoAPR), 0, pUsuario.CodigoUsuario, atividade.AtividadeAPR, TipoAcaoEsteira.Aprovar, ProcessoEsteira.BankSoftPropostaAprovaAutomatico);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public PropostaCartaoDock ConsultarPropostaCartaoDock(int pNumeroProposta)
        {
            return new DispatcherProposta().ConsultarPropostaCartaoDock(pNumeroProposta);
        }

        /// <summary>
        /// Stores the whole PropostaCartaoDock object as given.
        /// </summary>
        public void IncluirPropostaCartaoDock(PropostaCartaoDock pPropostaCartaoDock)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            vDispatcherProposta.IncluirPropostaCartaoDock(pPropostaCartaoDock);
        }

        public void AtualizarPropostaCartaoDock(int pNumeroProposta, string pNumeroCartao, DateTime pDataValidadeCartaoDock, SituacaoProcessoDock pSituacaoProcessoDock, SituacaoCartaoDock pSituacaoCartaoDock)
        {
            DispatcherProposta vDispatcherProposta = new DispatcherProposta();
            // The two Dock situation enums are sent as their int values. Reordering or renumbering
            // either enum changes what gets stored.
            vDispatcherProposta.AtualizarPropostaCartaoDock(pNumeroProposta, pNumeroCartao, pDataValidadeCartaoDock, (int)pSituacaoProcessoDock, (int)pSituacaoCartaoDock);
        }
    }
}
