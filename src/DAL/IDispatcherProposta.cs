/*
 * Declares the data-access contract for propostas: one large insert, many single-purpose setters,
 * and lookups that return typed collections, single objects, bools, ints or DataSets. Related
 * records hang off the proposta number, such as beneficiaries and splits, parcelas, refin and
 * transfer data, documents, bloqueios, esteira steps, liberacoes, seguro and card data, so many
 * calls take it first. Enums come from TiposCartao and from the statically imported BPOPadrao
 * Tipos, which supplies TipoBeneficiarioProposta and TipoConta.
 */
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOPadrao.DML.Tipos;
using System;
using System.Collections.Generic;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherProposta
    {
        /// <summary>
        /// Returns an int. Every amount and rate is a positional double and the matriz, promotora,
        /// gerente, operador and loja codes are strings, while empregador, orgao and sindicato are
        /// ints, so a swapped pair of same-typed arguments still compiles.
        /// </summary>
        int IncluirProposta(TiposCartao.TipoProposta pTipoProposta, int pCodigoCliente, TipoBeneficiarioProposta pTipoBeneficiarioProposta, DateTime pDataBase,
            double pValorSolicitado, double pValorIOF, double pValorFinanciado, int pQtdParcelas, double pValorParcela, double pValorBruto, double pValorLiquidoCliente,
            double pValorCompra, double pValorRefin, double pValorAnuidade, double pValorSaqueComplementar, double pValorSaqueRotativo, double pValorTarifa,
            double pValorLimiteSaqueRotativo, double pValorLimiteSaqueComplementar, double pValorLimiteCompra, double pTaxaCLAM, double pTaxaCLAA,
            double pTaxaAPAM, double pTaxaAPAA, double pTaxaNOMAM, double pTaxaNOMAA, double pTaxaCETAM, double pTaxaCETAA, string pCodigoMatriz, string pCodigoPromotora,
            string pCodigoGerente, string pCodigoOperador, string pCodigoLoja, int pCodigoEmpregador, int pCodigoOrgao, int pCodigoSindicato, int pCodigoTabelaFinanciamento,
            DateTime pData1Vcto, DateTime pDataUltVcto, string pNumeroContrato, int pCodigoProponente, string pNumeroCartao, int pNumeroLote, string pOrigemProposta,
            bool pContratouSeguro, double pValorSegurado, double pValorSeguro, double pIOFSeguro, double pValorMargem, int pCodigoUsuario);

        /// <summary>
        /// Beneficiary and account types here use the BPOPadrao Tipos enums, not TiposCartao.
        /// </summary>
        void AlterarBeneficiarioProposta(int pNumeroProposta, TipoBeneficiarioProposta pTipoBeneficiario, string pNomeBeneficiario, string pCGCBeneficiario, TipoConta pTipoConta, string pNrBanco, string pAgencia, string pConta, string pContaDV);
        /// <summary>
        /// This and AlterarBeneficiarioNSU both take pNSU and pTransaction; this one adds a
        /// liberation date and a devolvido flag, the other a TED value.
        /// </summary>
        void AlterarBeneficiarioDataLiberacao(int pNumeroProposta, string pNSU, string pTransaction, DateTime pDataLiberacao, bool pPagamentoDevolvido);
        void AlterarBeneficiarioNSU(int pNumeroProposta, string pNSU, string pTransaction, double pValorTED);
        /// <summary>
        /// Takes the same transfer fields as IncluirPropostaDadosTransf plus pNrLib, so it changes
        /// an existing transfer row rather than adding one.
        /// </summary>
        void AlterarPropostaDadosTransf(int pNumeroProposta, int pNrLib, string pCodigoBanco, string pNumeroContrato, double pValorPMT, string pLinhaDigitavel, DateTime pDataVencimentoBoleto, double pValorBoleto, string pCodigoDesconto, Int32 pPrazo, Int32 pCodigoHistoricoLiberacao, string pTransfBanco, string pTransfAgencia, string pTransfConta, string pTransfDVConta);
        void AprovarPropostaEsteira(int pNumeroProposta, int pCodigoUsuario);
        /// <summary>
        /// Takes a subset of the IncluirProposta amounts and the acting pCodigoUsuario, letting
        /// limits change without rewriting the whole proposta.
        /// </summary>
        void AtualizarLimitesProposta(int pNumeroProposta, double pValorSolicitado, double pValorParcela, double pValorAnuidade, double pValorSaqueComplementar, double pValorSaqueRotativo, double pValorTarifa, double pValorLimiteSaqueRotativo, double pValorLimiteSaqueComplementar, double pValorLimiteCompra, int pCodigoUsuario);
        /// <summary>
        /// This setter and the ones through AtualizarRecebidosDocumentosFormalizacao each change
        /// one field or group keyed by pNumeroProposta; only KapMug, Origens, TipoFormalizacao and
        /// the limits update also take the acting user code.
        /// </summary>
        void AtualizarPropostaADE(int pNumeroProposta, string pADE);
        void AtualizarPropostaCodigoConvenioEmpr(int pNumeroProposta, string pCodigoConvenioEmpr);
        void AtualizarPropostaDataBase(int pNumeroProposta, DateTime pDataBase);
        /// <summary>
        /// pIDCerq is the only long parameter in the contract; other ids are int or string.
        /// </summary>
        void AtualizarPropostaIDCerq(int pNumeroProposta, long pIDCerq);
        void AtualizarPropostaIDExterno(int pNumeroProposta, string pIDExterno);
        void AtualizarPropostaKapMug(int pNumeroProposta, string pIDKapMug, int pCodigoUsuario);
        void AtualizarPropostaNRLote(int pNumeroProposta, int pNumeroLote);
        void AtualizarPropostaNROper(int pNumeroProposta, string pNumeroOperacao);
        void AtualizarPropostaNROperExt(int pNumeroProposta, string pNumeroOperacaoExterna);
        void AtualizarPropostaNumeroCartao(int pNumeroProposta, string pNumeroCartao);
        void AtualizarPropostaOperacaoConsignada(int pNumeroProposta, string pNumeroOperacao);
        void AtualizarPropostaOrigens(int pNumeroProposta, int pCodigoOrgao, int pCodigoUsuario);
        /// <summary>
        /// Takes only the AA-suffixed rates and pIDTabela, while IncluirPropostaParcelado takes
        /// both AM and AA rates and pCodigoTabelaFinanciamento.
        /// </summary>
        void AtualizarPropostaParcelado(int pNumeroProposta, int pIDTabela, double pValorSolicitado, double pValorIOF, double pValorFinanciado, double pValorLiquidoCliente,
            int pQuantidadeParcelas, double pValorParcela, double pValorBruto, double pValorTC, double pTaxaCLAA, double pTaxaAPAA, double pTaxaNOMAA, double pTaxaCETAA,
            DateTime pData1Vcto, DateTime pDataUltVcto);
        void AtualizarPropostaSeguro(int pNumeroProposta, bool pContratouSeguro, double pValorSegurado, double pValorSeguro, double pIOFSeguro);
        void AtualizarPropostaTipoFormalizacao(int pNumeroProposta, TiposCartao.TipoFormalizacao pTipoFormalizacao, int pCodigoUsuario);
        void AtualizarPropostaURLCCBAssinada(int pNumeroProposta, string pURLCCB);
        void AtualizarPropostaURLCCBNaoAssinada(int pNumeroProposta, string pURLCCB);
        void AtualizarPropostaURLFormalizacao(int pNumeroProposta, string pURLFormalizacao);
        void AtualizarRecebidosDocumentosFormalizacao(int pNumeroProposta);

        /// <summary>
        /// Returns a bool for one proposta; ConsultaCPFPossuiPropIntegradaComSeguro answers a
        /// related yes or no question by CPF.
        /// </summary>
        bool ConsultaPropostaIntegrada(int pNumeroProposta);
        DataSet ConsultarAjudaProposta(string pLoginUsuario, string pCPF, string pNomeCliente, string pNumeroContrato, string pNumeroContratoExterno);
        PropostaBeneficiario ConsultarBeneficiarioProposta(int pNumeroProposta);
        /// <summary>
        /// Looks up by the pNSU string that AlterarBeneficiarioDataLiberacao and
        /// AlterarBeneficiarioNSU write.
        /// </summary>
        PropostaBeneficiario ConsultarBeneficiarioPropostaNSU(string pNSU);
        PropostaBloqueios ConsultarBloqueioProposta(int pNumeroProposta);
        PropostaFormalizacao ConsultarDocumentosFormalizacao(int pNumeroProposta);
        /// <summary>
        /// Overloaded: the next signature adds a TipoDocumento filter, while this one takes only
        /// the proposta number.
        /// </summary>
        PropostaDocumentos ConsultarDocumentosProposta(int pNumeroProposta);
        PropostaDocumentos ConsultarDocumentosProposta(int pNumeroProposta, TiposCartao.TipoDocumento pTipoDocumento);
        /// <summary>
        /// Consulta a proposta de acordo com os critérios estabelecidos na query
        /// 
        /// pStatusProposta:
        /// 2: Aprovada
        /// 4: Pendente
        /// 6: Pendente Legado
        /// "2|4|6": Aprovada, Pendente e Pendente Legado
        /// 
        /// pCodigoConvenio:
        /// codigos dos convenios separados por "|"
        /// 
        /// pDocumentos:
        /// 1: Tudo
        /// 2: CCB
        /// 3: Termo Antecipação de Troco(TAT)
        /// 4: Termo de Adesão(TA)
        /// 5: Termo Aceite Limite Compra(TALC)
        /// 6: Autorizacao de Desconto(AD)
        /// 7: DOM e RG
        /// 8: Comprovante Residencia, DataPrev e Holerite
        /// "2|3|4|5|6|7|8": TODOS os documentos anteriores
        /// 
        /// </summary>
        PropostaDocumentos ConsultarDocumentosPropostas(DateTime pDataIntegracao, string pStatusProposta, string pCodigoConvenio, string pDocumentos);
        /// <summary>
        /// Paged esteira search; the count method below repeats every filter without pStartRow and
        /// pMaxRows. Here empregador, situacao, fase and atividade are strings while the other org
        /// codes are ints.
        /// </summary>
        PropostasEsteira ConsultarEsteiraCartaoProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, TiposCartao.TipoProposta pTipoProposta, int pNumeroProposta, string pCPF, string pNomeCliente, int pCodigoMatriz, int pCodigoPromotora, int pCodigoGerente, int pCodigoOperador, int pCodigoLoja, string pCodigoEmpregador, string pSituacaoProposta, string pFase, int pCodigoEsteira, string pNumeroAtividade, DateTime pDtVctoBoleto, int pStartRow, int pMaxRows);
        int ConsultarEsteiraCartaoQtdProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, TiposCartao.TipoProposta pTipoProposta, int pNumeroProposta, string pCPF, string pNomeCliente, int pCodigoMatriz, int pCodigoPromotora, int pCodigoGerente, int pCodigoOperador, int pCodigoLoja, string pCodigoEmpregador, string pSituacaoProposta, string pFase, int pCodigoEsteira, string pNumeroAtividade, DateTime pDtVctoBoleto);

        /// <summary>
        /// Recupera uma DataSet com todas as observações realizadas na esteira para a proposta informada.
        /// Retorna no DataSet Usuario Operador(Digitador) e Usuario Gerente(Aprovador) para saber se for manual quem realizou a proposta, guarda o login e o nome dos usuarios 
        /// Ordena a consulta pelo numero do registro, que define a ordem das atividades
        /// </summary>
        PropostasObservacao ConsultarObservacaoProposta(int pNumeroProposta, int pCodigoUsuario);

        /// <summary>
        /// Returns the parcelas written by IncluirPropostaParcela and removed one at a time by
        /// ExcluirPropostaParcela.
        /// </summary>
        PropostaParcelas ConsultarParcelas(int pNumeroProposta);
        /// <summary>
        /// Filters refin parcelas by both proposta and contract number, matching the key pair
        /// IncluirPropostaDadosParcelasRefin writes.
        /// </summary>
        PropostaRefinParcelas ConsultarParcelasPropostaDadosRefin(int pNumeroProposta, string pNumeroContrato);
        ProdutoSeguro ConsultarProdutoSeguro(int pNumeroProposta);
        /// <summary>
        /// Single Proposta lookups go by number, external id, KapMug id, card number or CPF; the
        /// plural types come back for contract, CPF, esteira state, history and lote.
        /// </summary>
        Proposta ConsultarProposta(int pNumeroProposta);
        PropostasCartao ConsultarPropostaCartao(string pCPF);
        Propostas ConsultarPropostaContrato(string pNumeroContrato);
        Propostas ConsultarPropostaCPF(string pCPF);
        PropostasRefin ConsultarPropostaDadosRefin(int pNumeroProposta);
        PropostaFormalizacao ConsultarPropostaDocumentos(string pDocumentKey);
        Propostas ConsultarPropostaEsteira(string pCPF, string pNumeroBeneficio, TiposCartao.TipoSituacaoProposta pSituacaoProposta);
        Propostas ConsultarPropostaHistorico(int pNumeroProposta);
        Proposta ConsultarPropostaIDExterno(string pIDExterno);
        Proposta ConsultarPropostaKapMug(string pIDKapMug);
        Proposta ConsultarPropostaNumeroCartao(string pNrCartao);
        PropostaParcelado ConsultarPropostaParcelado(int pNumeroProposta);
        /// <summary>
        /// Pairs with the next method, which returns an int for the same CPF argument.
        /// </summary>
        DataSet ConsultarPropostaRisco(string pCpf);
        int ConsultarPropostaRiscoQtd(string pCpf);
        Proposta ConsultarPropostasAndamento(string pCPF);
        Propostas ConsultarPropostasNRLote(int pNumeroLote);
        /// <summary>
        /// Returns a plain List of PropostaBeneficiario entries, the counterpart of
        /// IncluirPropostaSplit.
        /// </summary>
        List<PropostaBeneficiario> ConsultarPropostaSplit(int pNumeroProposta);
        PropostasTransfer ConsultarPropostaTransfer(int pNumeroProposta);
        /// <summary>
        /// Consulta uma proposta, caso ela exista de acordo com o <paramref name="pNumeroProposta"/>, pega somente se a proposta
        /// for de acordo com o login usuario passado por parametro
        /// </summary>
        /// <param name="pNumeroProposta">Codigo da proposta que deseja recuperar.</param>
        /// <param name="pLoginUsuario">Login do usuario que informou o <paramref name="pNumeroProposta"/>.</param>
        /// <returns>Retorna as informações do objeto tipo <code> Proposta </code> </returns>
        Proposta ConsultarProposta_Usuario(int pNumeroProposta, string pLoginUsuario);

        /// <summary>
        /// pUltimaPosicao switches the PropostasSituacao result by a bool flag.
        /// </summary>
        PropostasSituacao ConsultarSituacaoProposta(int pNumeroProposta, bool pUltimaPosicao);
        /// <summary>
        /// Removal takes only the proposta and login, while IncluirBloqueioProposta also records a
        /// CPF and an atividade number.
        /// </summary>
        void ExcluirBloqueioProposta(int pNumeroProposta, string pLogin);
        /// <summary>
        /// Deletes by pIDArquivo, yet IncluirDocumento returns void and hands back no id, so the id
        /// must come from a document lookup.
        /// </summary>
        void ExcluirDocumento(int pIDArquivo, int pCodigoUsuario);
        void ExcluirPropostaDadosTransf(int pNumeroProposta);
        void ExcluirPropostaParcela(int pNumeroProposta, int pNumeroParcela);
        /// <summary>
        /// Stores a document key per proposta; ConsultarPropostaDocumentos takes a pDocumentKey
        /// string to return a PropostaFormalizacao.
        /// </summary>
        void GravaDocumentosFormalizacao(int pNumeroProposta, string pChaveDocumento, string pNomeArquivo);
        void IncluirBloqueioProposta(int pNumeroProposta, string pCPF, string pLogin, int pNumeroAtividade);
        void IncluirCartaoProposta(int pNumeroProposta);
        void IncluirDocumento(int pNumeroProposta, string pNomeArquivo, TiposCartao.TipoDocumento pTipoDocumento, string pExtensao, int pTamanho, int pCodigoUsuario);
        void IncluirEnderecoProposta(int pNumeroProposta, Endereco pEndereco);

        /// <summary>
        /// Records one esteira step, combining situacao, motivo, user, atividade, action and
        /// process enums in a single call.
        /// </summary>
        void IncluirEsteiraProposta(int pNumeroProposta, TiposCartao.TipoSituacaoProposta pTipoSituacaoProposta, int pCodigoMotivo, int pCodigoUsuario, int pNumeroAtividade, TiposCartao.TipoAcaoEsteira pAcao, TiposCartao.ProcessoEsteira pProcessoEsteira);

        void IncluirObservacaoProposta(int pNumeroProposta, string pObservacao, int pCodigoUsuario, bool pObservacaoInterna);
        /// <summary>
        /// One row per parcela under a proposta and contract pair; IncluirPropostaDadosRefin also
        /// receives a PropostaRefinParcelas collection for the same pair.
        /// </summary>
        void IncluirPropostaDadosParcelasRefin(int pNumeroProposta, string pNumeroContrato, int pNumeroParcela, double pValorParcela, double pSaldoParcela, DateTime pDataVencimento, double pValorConfirmado);
        void IncluirPropostaDadosRefin(int pNumeroProposta, string pCodigoCliente, string pCPF, string pMatricula, string pNumeroContrato, double pSaldo, double pValorParcela, Int32 pPrazo, Int32 pQtdParcAbertas, Int32 pQtdParcVencidas, Int32 pQtdParcAVencer, PropostaRefinParcelas pParcelas);
        void IncluirPropostaDadosTransf(int pNumeroProposta, string pCodigoBanco, string pNumeroContrato, double pValorPMT, string pLinhaDigitavel, DateTime pDataVencimentoBoleto, double pValorBoleto, string pCodigoDesconto, int pPrazo, int pCodigoHistoricoLiberacao, string pTransfBanco, string pTransfAgencia, string pTransfConta, string pTransfDVConta);
        /// <summary>
        /// Liberations are keyed by pIDServico with pNumeroProposta and pNumeroLiberacao;
        /// PropostaLiberacaoAtualizar takes pIDServico and the proposta with a new status, payment
        /// date, amount and return code.
        /// </summary>
        void IncluirPropostaLiberacao(int pIDServico, int pNumeroProposta, int pNumeroLiberacao, string pLogin, double pValor, TiposCartao.StatusProcessamento pStatus);
        void IncluirPropostaParcela(int pNumeroProposta, int pNumeroParcela, double pValorPrincipal, double pValorJuros, double pValorIOC, DateTime pDataValidade, DateTime pDataVencimento, DateTime pData1Juros, DateTime pData2Juros, string pNumeroTitulo);
        /// <summary>
        /// Stores both AM and AA rate sets and the financing table code, a wider set than
        /// AtualizarPropostaParcelado changes.
        /// </summary>
        void IncluirPropostaParcelado(int pNumeroProposta, double pValorSolicitado, double pValorIOF, double pValorFinanciado, int pQtdParcelas, double pValorParcela, double pValorBruto, double pValorTC, double pValorLiquidoCliente, DateTime pData1Vcto, DateTime pDataUltVcto, double pTaxaCLAM, double pTaxaCLAA, double pTaxaAPAM, double pTaxaAPAA, double pTaxaNOMAM, double pTaxaNOMAA, double pTaxaCETAM, double pTaxaCETAA, int pCodigoTabelaFinanciamento);
        void IncluirPropostaSeguro(int pNumeroProposta, ProdutoSeguro pProdutoSeguro);
        void IncluirPropostaSplit(int pNumeroProposta, TipoBeneficiarioProposta pTipoBeneficiario, string pNomeBeneficiario, string pCGC, TipoConta pTipoConta, string pBanco, string pAgencia, string pConta, string pDVConta, double pValor, double pTaxa);
        /// <summary>
        /// Takes the proposta and the acting user; ConsultaPropostaIntegrada gives the bool state
        /// per proposta.
        /// </summary>
        void IntegrarPropostaNoBackOffice(int pNumeroProposta, int pCodigoUsuario);
        /// <summary>
        /// Metodo que integra os dados do seguro no BO
        /// </summary>
        void IntegrarPropostaSeguroNoBackOffice(int pNumeroProposta, int pCodigoUsuario);
        /// <summary>
        /// Metodo que integra os dados do seguro prestamista no BO
        /// </summary>
        void IntegrarPropostaSeguroPrestamistaBackOffice(int pNumeroProposta, int pCodigoUsuario);
        void PropostaLiberacaoAtualizar(int pIDServico, int pNumeroProposta, TiposCartao.StatusProcessamento pStatus, DateTime pDataPagamento, double pValorPago, string pCodigoRetorno, string pMensagemRetorno);
        /// <summary>
        /// Takes a pNumeroSequencial, so the step to go back to is chosen by sequence number, not
        /// by atividade.
        /// </summary>
        void RetornarFluxoEsteira(int pNumeroProposta, int pNumeroSequencial, int pCodigoUsuario);
        /// <summary>
        /// Sets the client on an existing proposta, separately from the pCodigoCliente passed to
        /// IncluirProposta.
        /// </summary>
        void VincularClienteNaProposta(int pNumeroProposta, int pCodigoCliente);
        bool ConsultaCPFPossuiPropIntegradaComSeguro(string pCPF);
        PropostaCartaoDock ConsultarPropostaCartaoDock(int pNumeroProposta);

        /// <summary>
        /// Insert takes a whole PropostaCartaoDock, while the update below takes separate fields
        /// with both situacao values as plain ints.
        /// </summary>
        void IncluirPropostaCartaoDock(PropostaCartaoDock pPropostaCartaoDock);
        void AtualizarPropostaCartaoDock(int pNumeroProposta, string pNumeroCartao, DateTime pDataValidadeCartaoDock, int pSituacaoProcessoDock, int pSituacaoCartaoDock);
    }
}
