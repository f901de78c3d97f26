/*
 * Declares the public data-access contract for financing tables (TabFin): list, description and
 * single-table lookups by code or ID, filtered searches, a paged listing with a matching count,
 * status change and sync, and add and delete calls for a table's promoters, employers, products
 * and rate ranges. The header insert returns an int, while the linked-row inserts each take a
 * pIDTabela, so one table is written across several calls.
 */
using System;
using System.Collections.Generic;
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.DAL
{
    public interface IDispatcherTabFin
    {
        DML.TabsFin ConsultarListaTabsFin();

        string ConsultarDescricaoTabela(int pIDTabela);

        DML.TabFin ConsultarTabelaFinanciamento_Codigo(string pCodigoTabela);

        DML.TabFin ConsultarTabelaFinanciamento_ID(int pIDTabela);

        /// <summary>
        /// This three-argument overload and the five-argument one below are told apart by count and
        /// parameter types; the proposal-type argument comes first here but third there.
        /// </summary>
        DML.TabsFin ConsultarTabelasFinanciamento(int pTipoProposta,
                                                  string pCodigoPromotora,
                                                  int pCodigoEmpregador);

        DML.TabsFin ConsultarTabelasFinanciamento(string pCodigoPromotora,
                                                       int pCodigoEmpregador,
                                                       int pTipoDeProposta,
                                                       int pTipoProduto,
                                                       int pPrazo);

        /// <summary>
        /// Same four leading parameters as the five-argument overload above, without pPrazo.
        /// </summary>
        DML.TabsFin ConsultarTabelasFinanciamentoConsignado(string pCodigoPromotora,
                                                                 int pCodigoEmpregador,
                                                                 int pTipoDeProposta,
                                                                 int pTipoProduto);

        DML.TabsFin ConsultarTabFin_ListaPaginada(string pCodigoTabela,
                                                   string pNomeTabela,
                                                   int pCodigoPromotora,
                                                   int pCodigoEmpregador,
                                                   TipoSituacao pStatus,
                                                   TipoProposta pTipoProposta,
                                                   int pStartRow,
                                                   int pMaxRows,
                                                   string pOrderByField,
                                                   string pOrderByDirection);

        /// <summary>
        /// Takes the same filters and ordering as ConsultarTabFin_ListaPaginada minus pStartRow and
        /// pMaxRows, so one set of arguments serves both the page and its total.
        /// </summary>
        int ConsultarTabFin_QtdListaPaginada(string pCodigoTabela,
                                              string pNomeTabela,
                                              int pCodigoPromotora,
                                              int pCodigoEmpregador,
                                              TipoSituacao pStatus,
                                              TipoProposta pTipoProposta,
                                              string pOrderByField,
                                              string pOrderByDirection);

        /// <summary>
        /// Same three int parameters as ExcluirTabelaFinanciamentoEmpregadores but with the
        /// employer code first and the table ID second; swapped arguments still compile, so check
        /// the order at each call.
        /// </summary>
        void ExcluirEmpregadorTabelaFinanciamento(int pCodigoCodigoEmpregador, int pIDTabela, int pIDTrans);

        /// <summary>
        /// Mirrors the pair above for promoters: the promoter code comes first here, the table ID
        /// first in ExcluirTabelaFinanciamentoPromotoras.
        /// </summary>
        void ExcluirPromotorasTabelaFinanciamento(int pCodigoPromotora, int pIDTabela, int pIDTrans);

        void ExcluirTabelaFinanciamentoEmpregadores(int pIDTabela, int pCodigoEmpregador, int pIDTrans);

        /// <summary>
        /// Product and rate removal take only the table ID, with no product code or term range, so
        /// this contract offers no way to remove a single product or range.
        /// </summary>
        void ExcluirTabelaFinanciamentoProduto(int pIDTabela);

        void ExcluirTabelaFinanciamentoPromotoras(int pIDTabela, int pCodigoPromotora, int pIdTrans);

        void ExcluirTabelaFinanciamentoTaxas(int pIDTabela);

        void SincronizarTabelaFinanciamento(int pIDTabela, string pLoginUsuario);

        void AlterarStatusTabelaFinanciamento(int pIDTabela,
                                              TipoSituacao pStatus,
                                              string pLoginUsuario,
                                              DateTime pDataAlteracao,
                                              string pObservacao,
                                              int pIDTrans);

        /// <summary>
        /// Returns an int, unlike the linked-row inserts; pIDTabOriginal is a second table ID
        /// passed alongside the new code and name.
        /// </summary>
        int  IncluirTabelaFinanciamento(int pIDTabOriginal,
                                         string pCodigoTabela, string pNomeTabela,
                                         DateTime pDataVigenciaInicial,
                                         DateTime pDataVigenciaFinal,
                                         string pObservacao, string pNumeroCessao,
                                         string pLoginUsuario);

        void IncluirTabelaFinanciamentoEmpregador(int pIDTabela, int pCodigoEmpregador);

        void IncluirTabelaFinanciamentoProduto(int pIDTabela,
                                               TipoProposta pTipoProposta,
                                               int pCodigoProduto,
                                               TipoFormalizacao pTipoFormalizacao,
                                               double pPorcentagemMinimaTroco,
                                               double pValorMinimoTroco,
                                               string pPagamentoBoleto,
                                               int pQtdParcelasPagas);

        void IncluirTabelaFinanciamentoPromotora(int pIDTabela, int pCodigoPromotora);

        /// <summary>
        /// Each call supplies one term range, pPrazoINI to pPrazoFIM, with its rate, commission
        /// percentage and two cessão rates.
        /// </summary>
        void IncluirTabelaFinanciamentoTaxas(int pIDTabela, int pPrazoINI, int pPrazoFIM, double pTaxa, double pPorcentagemComissao, double pTaxaCessao, double pTaxaCessao2);

        /// <summary>
        /// Returns a plain List rather than a DML collection type; pTipoConsulta is a free string
        /// whose accepted values this contract does not constrain.
        /// </summary>
        List<DML.TabFinPromotoras> ConsultarTabelaFinanciamentoPromotoras(string pTipoConsulta, int pCodigo);

        List<DML.TabFinEmpregadores> ConsultarTabelaFinanciamentoEmpregadores(string pTipoConsulta, int pCodigo);
    }
}
