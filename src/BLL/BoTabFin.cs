using System;
using System.Collections.Generic;
using System.Data;
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOPadrao.Interfaces;
using TELVOVIO.BPOAcesso.BLL;
using TELVOVIO.BPOAcesso.DML;

namespace TELVOVIO.BPOCartao.BLL
{
    /// <summary>
    /// Business object for financing tables; every method creates its own DispatcherTabFin, so no
    /// state is shared between calls.
    /// </summary>
    public class BoTabFin : IExtrairDadosCSV
    {
        /// <summary>
        /// Método responsável por retornar os dados de uma TAbela de Financiamento
        /// de acordo com seu código.
        /// </summary>
        /// <param name="pIDTabela">Código da Tabela de Financiamento.</param>
        /// <returns>Dados da Tabela de Financiamento.</returns>
        public TabFin ConsultarTabelaFinanciamento_ID(int pIDTabela)
        {
            // A dispatcher is created per call, and this read is not enlisted in any transaction.
            DispatcherTabFin dspTabFin = new DispatcherTabFin();
            return dspTabFin.ConsultarTabelaFinanciamento_ID(pIDTabela);
        }

        /// <summary>
        /// Método responsável por retornar os dados de uma TAbela de Financiamento
        /// de acordo com o código de tabela banco.
        /// </summary>
        /// <param name="pCodigoTabela">Código da Tabela Banco.</param>
        /// <returns>Dados da Tabela de Financiamento.</returns>
        public TabFin ConsultarTabelaFinanciamento_Codigo(string pCodigoTabela)
        {
            DispatcherTabFin dspTabFin = new DispatcherTabFin();
            return dspTabFin.ConsultarTabelaFinanciamento_Codigo(pCodigoTabela);
        }

        /// <summary>
        /// Consultar a descrição da Tabela.
        /// </summary>
        /// <param name="pIDTabela">Código Identificador da Tabela.</param>
        /// <returns>Descrição da Tabela.</returns>
        public string ConsultarDescricaoTabela(int pIDTabela)
        {
            DispatcherTabFin dspTabFin = new DispatcherTabFin();
            return dspTabFin.ConsultarDescricaoTabela(pIDTabela);
        }

        /// <summary>
        /// Método responsável por incluir dados de uma Tabela de Financiamento.
        /// </summary>
        /// <param name="pIDTabOriginal">Código da Tabela Original.</param>
        /// <param name="pCodigoTabela">Código ID da Tabela.</param>
        /// <param name="pNomeTabela">Nome da Tabela.</param>
        /// <param name="pDataVigenciaInicial">Data Incial da Vigência da Tabela.</param>
        /// <param name="pDataVigenciaFinal">Data Final da Vigência da Tabela.</param>
        /// <param name="pObservacao">Observação.</param>
        /// <param name="pNumeroCessao">Número da Cessão.</param>
        /// <param name="pTaxas">Lista de Taxas da Tabela.</param>
        /// <param name="pProdutos">Lista de Produto da Tabela.</param>
        /// <param name="pLoginUsuario">Login do usuário que está incluindo a Tabela.</param>
        public void IncluirTabelaFinanciamento(int pIDTabOriginal, string pCodigoTabela, string pNomeTabela, DateTime pDataVigenciaInicial, DateTime pDataVigenciaFinal, string pObservacao, string pNumeroCessao,
                                               List<TabFinTaxas> pTaxas, List<TabFinProduto> pProdutos, string pLoginUsuario)
        {
            // Utilizando a Classe de Transação para incluir os dados
            var dspTrans = new DispatcherTransacionalJD();
            // The dispatcher must be added to the transaction before BeginTrans so that every
            // insert and delete below runs in the same unit of work.
            var dspTabFin = new DispatcherTabFin();
            dspTrans.AddDispatcher(dspTabFin);

            // From here on, a failure in any step rolls back the table header, rates and products
            // together.
            dspTrans.BeginTrans();

            // The rate and product lists are first cleared for the new ID and then reinserted, so
            // they reflect only the lists passed in. Empty lists leave the table with no rates or
            // products, and a null list throws and rolls everything back.
            try
            {
                // Incluir a Tabela Principal
                int pIDTabelaGerada = dspTabFin.IncluirTabelaFinanciamento(pIDTabOriginal, pCodigoTabela, pNomeTabela, 
                                                                         pDataVigenciaInicial, pDataVigenciaFinal, pObservacao, 
                                                                         pNumeroCessao, pLoginUsuario);

                // Excluir Taxas
                dspTabFin.ExcluirTabelaFinanciamentoTaxas(pIDTabelaGerada);

                // Rodar a lista de taxas
                foreach (var item in pTaxas)
                {
                    // Incluir a Taxa
                    dspTabFin.IncluirTabelaFinanciamentoTaxas(pIDTabelaGerada, item.PrazoINI, item.PrazoFIM, item.Taxa, item.PorcentagemComissao, item.TaxaCessao, item.TaxaCessao2);
                }

                // Excluir Produtos
                dspTabFin.ExcluirTabelaFinanciamentoProduto(pIDTabelaGerada);

                // Rodar a lista de Produtos
                foreach (var item in pProdutos)
                {
                    // Incluir o Produto
                    dspTabFin.IncluirTabelaFinanciamentoProduto(pIDTabelaGerada, item.TipoProposta, item.CodigoProduto, item.TipoFormalizacao, item.PorcentagemMinimaValorLiberado, item.ValorMinimoLiberado, item.PagamentoBoleto, item.QuantidadeParcelasPagas);
                }

                // Commit happens only after every rate and product has been written, so a partial
                // table is never committed.
                dspTrans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback undoes the header insert too, so no table is left without its rates or
                // products.
                dspTrans.Rollback();

                // The rethrow keeps only the inner message, so the original exception type and
                // stack trace are lost to callers.
                throw new Exception("Erro na inclusão da Tabela de Financiamento: " + ex.Message);
            }
        }

        /// <summary>
        /// Método responsável por alterar o Status da Tabela de Financiamento.
        /// </summary>
        /// <param name="pIDTabela">ID da Tabela de Financiamento.</param>
        /// <param name="pStatus">Status da Tabela.</param>
        /// <param name="pLoginUsuario">Login de quem efetivou a alteração na Tabela.</param>
        /// <param name="pDataAlteracao">Data de Alteração.</param>
        /// <param name="pObservacao">Observação que justifica a alteração de status da Tabela.</param>
        /// <param name="pIPlogado">Endereço IP de quem efetivou a alteração na Tabela.</param>
        /// <param name="pCodigoUsuario">Código de quem efetivou a alteração na Tabela.</param>
        public void AlterarStatusTabelaFinanciamento(int pIDTabela, TiposCartao.TipoSituacao pStatus, string pLoginUsuario, DateTime pDataAlteracao, string pObservacao, string pIPlogado, int pCodigoUsuario)
        {
            // The audit entry is written before the status change and outside any transaction, so
            // if the update fails the audit entry still remains.
            var dspTabFin = new DispatcherTabFin();

            // Obter o ID para ser gravado no Extrato de Transação
            TiposAcesso.RotinaTransacao pRotinaTransacao = TiposAcesso.RotinaTransacao.Alterar;

            // The audit trail is recorded under the card product with the Alterar routine, and its
            // ID is stored with the status change.
            BoExtratoTransacao boExtrato = new BoExtratoTransacao(TiposAcesso.TipoProduto.Cartao);
            int pIDExtratoTransacao = boExtrato.IncluirExtratoTransacao(pIPlogado, pCodigoUsuario, pRotinaTransacao);

            // The extract ID links this status change to the audit entry created above.
            dspTabFin.AlterarStatusTabelaFinanciamento(pIDTabela, pStatus, pLoginUsuario, pDataAlteracao, pObservacao, pIDExtratoTransacao);
        }

        /// <summary>
        /// Método responsável por consultar taxas de financiamento paginada.
        /// </summary>
        /// <param name="pCodigoTabela">Código da Tabela Banco</param>
        /// <param name="pNomeTabela">Nome da Tabela Banco</param>
        /// <param name="pCodigoPromotora">Código da Promotora</param>
        /// <param name="pCodigoEmpregador">Código do Empregador</param>
        /// <param name="pStatus">Status da Tabela</param>
        /// <param name="pTipoProposta">Tipo de Proposta</param>
        /// <param name="pStartRow">Linha inicial.</param>
        /// <param name="pMaxRows">Número máximo de Linhas a serem retornadas.</param>
        /// <param name="pOrderByField">Ordenar Campo.</param>
        /// <param name="pOrderByDirection">Ordenar Direção.</param>
        /// <returns>Taxas de Financiamento Paginada.</returns>
        public TabsFin ConsultarTabFin_ListaPaginada(string pCodigoTabela, string pNomeTabela, int pCodigoPromotora, int pCodigoEmpregador, TiposCartao.TipoSituacao pStatus, TiposCartao.TipoProposta pTipoProposta,
            int pStartRow, int pMaxRows, string pOrderByField, string pOrderByDirection)
        {
            // Paging, ordering and filtering are all passed straight to the dispatcher, and this
            // layer does not validate them.
            DispatcherTabFin dspTabFin = new DispatcherTabFin();
            return dspTabFin.ConsultarTabFin_ListaPaginada(pCodigoTabela, pNomeTabela, pCodigoPromotora, pCodigoEmpregador, pStatus, pTipoProposta,
                                                           pStartRow, pMaxRows, pOrderByField, pOrderByDirection);
        }

        /// <summary>
        /// Método responsável por consultar a quantidade de taxas de financiamento para a tela de pesquisa paginada.
        /// </summary>
        /// <param name="pCodigoTabela">Código da Tabela Banco</param>
        /// <param name="pNomeTabela">Nome da Tabela Banco</param>
        /// <param name="pCodigoPromotora">Código da Promotora</param>
        /// <param name="pCodigoEmpregador">Código do Empregador</param>
        /// <param name="pStatus">Status da Tabela</param>
        /// <param name="pTipoProposta">Tipo de Proposta</param>
        /// <param name="pOrderByField">Ordenar Campo.</param>
        /// <param name="pOrderByDirection">Ordenar Direção.</param>
        /// <returns>Quantidade de Taxas de Financiamento da Pesquisa Paginada.</returns>
        public int ConsultarTabFin_QtdListaPaginada(string pCodigoTabela, string pNomeTabela, int pCodigoPromotora, int pCodigoEmpregador, TiposCartao.TipoSituacao pStatus, TiposCartao.TipoProposta pTipoProposta,
            string pOrderByField, string pOrderByDirection)
        {
            // Returns the total count for the same filters as the paged list, so the two must be
            // called with matching arguments to keep the page count consistent.
            DispatcherTabFin dspTabFin = new DispatcherTabFin();
            return dspTabFin.ConsultarTabFin_QtdListaPaginada(pCodigoTabela, pNomeTabela, pCodigoPromotora, pCodigoEmpregador, pStatus, pTipoProposta,
                                                              pOrderByField, pOrderByDirection);
        }

        /// <summary>
        /// Método responsável por consultar Promotoras de Tabela(s).
        /// </summary>
        /// <param name="pTipoConsulta">Tipo de Consulta para consultar a(s) Promotora(s).</param>
        /// <param name="pCodigo">Código de acordo com o Tipo de Consulta.</param>
        /// <returns>Lista de Promotoras</returns>
        public List<TabFinPromotoras> ConsultarTabelaFinanciamentoPromotoras(string pTipoConsulta, int pCodigo)
        {
            // The meaning of pCodigo depends on pTipoConsulta, which is passed through without
            // validation.
            DispatcherTabFin dspTabFin = new DispatcherTabFin();
            return dspTabFin.ConsultarTabelaFinanciamentoPromotoras(pTipoConsulta, pCodigo);
        }

        /// <summary>
        /// Método responsável por alterar a lista de Promotoras.
        /// </summary>
        /// <param name="pIDTabela">ID da Tabela.</param>
        /// <param name="pPromotoras">Promotoras que serão migradas para a Tabela.</param>
        public void AtualizarListaPromotoras(int pIDTabela, List<TabFinPromotoras> pPromotoras, string pIPlogado, int pCodigoUsuario)
        {
            // Utilizando a Classe de Transação para incluir os dados
            DispatcherTabFin dspTabFin = new DispatcherTabFin();
            // The audit entry, the delete and the inserts all share one transaction, so a failure
            // discards the audit row as well.
            DispatcherTransacionalJD dspTrans = new DispatcherTransacionalJD();
            // The dispatcher is enlisted before BeginTrans so that its commands join the
            // transaction.
            dspTrans.AddDispatcher(dspTabFin);

            // The whole list is replaced: all current promotoras are deleted and then the given
            // ones are inserted.
            dspTrans.BeginTrans();

            // A null pPromotoras throws inside the try block, so the delete is rolled back.
            try
            {
                // Obter o ID para ser gravado no Extrato de Transação
                BoExtratoTransacao boExtrato = new BoExtratoTransacao(TiposAcesso.TipoProduto.Cartao);
                // This is recorded as an Alterar routine in the audit trail.
                int pIDExtratoTransacao = boExtrato.IncluirExtratoTransacao(pIPlogado, pCodigoUsuario, TiposAcesso.RotinaTransacao.Alterar);

                // Excluir a(s) Promotora(s)
                dspTabFin.ExcluirTabelaFinanciamentoPromotoras(pIDTabela, 0, pIDExtratoTransacao);

                // Incluir a(s) Promotora(s)
                pPromotoras.ForEach(delegate (TabFinPromotoras item)
                {
                    // Each promotora is inserted as given; duplicates in the list are not filtered
                    // here.
                    dspTabFin.IncluirTabelaFinanciamentoPromotora(pIDTabela, item.CodigoPromotora);
                });

                // Commit runs only when every insert has succeeded.
                dspTrans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback restores the previous promotora links and removes the audit entry.
                dspTrans.Rollback();

                // Only the inner message is kept in the rethrown exception.
                throw new Exception("Erro na atualização das Promotoras: " + ex.Message);
            }
        }

        /// <summary>
        /// Método responsável por consultar Empregadores de Tabela.
        /// </summary>
        /// <param name="pTipoConsulta">Tipo de Consulta para consultar o(s) Empregador(es).</param>
        /// <param name="pCodigo">Código de acordo com o Tipo de Consulta.</param>
        /// <returns>Lista de Empregadores</returns>
        public List<TabFinEmpregadores> ConsultarTabelaFinanciamentoEmpregadores(string pTipoConsulta, int pCodigo)
        {
            // The meaning of pCodigo depends on pTipoConsulta.
            DispatcherTabFin dspTabFin = new DispatcherTabFin();
            return dspTabFin.ConsultarTabelaFinanciamentoEmpregadores(pTipoConsulta, pCodigo);
        }

        /// <summary>
        /// Método responsável por alterar a lista de Empregadores.
        /// </summary>
        /// <param name="pIDTabela">ID da Tabela.</param>
        /// <param name="pEmpregadores">Empregadores que serão migrados para a Tabela.</param>
        public void AtualizarListaEmpregadores(int pIDTabela, List<TabFinEmpregadores> pEmpregadores, string pIPlogado, int pCodigoUsuario)
        {
            // Utilizando a Classe de Transação para incluir os dados
            DispatcherTabFin dspTabFin = new DispatcherTabFin();
            // Same replace-all pattern as AtualizarListaPromotoras, inside a single transaction.
            DispatcherTransacionalJD dspTrans = new DispatcherTransacionalJD();
            // The dispatcher must be enlisted before BeginTrans.
            dspTrans.AddDispatcher(dspTabFin);

            // Existing employer links are deleted and then the given list is reinserted.
            dspTrans.BeginTrans();

            // A null or failing list rolls back the delete and the audit entry.
            try
            {
                // Obter o ID para ser gravado no Extrato de Transação
                BoExtratoTransacao boExtrato = new BoExtratoTransacao(TiposAcesso.TipoProduto.Cartao);
                // This update is logged in the audit trail with the Excluir routine, not Alterar.
                int pIDExtratoTransacao = boExtrato.IncluirExtratoTransacao(pIPlogado, pCodigoUsuario, TiposAcesso.RotinaTransacao.Excluir);

                // Excluir o(s) Empregador(es)
                dspTabFin.ExcluirTabelaFinanciamentoEmpregadores(pIDTabela, 0, pIDExtratoTransacao);

                // Incluir o(s) Empregador(es)
                foreach (var item in pEmpregadores)
                {
                    // Employers are inserted one by one, in list order, with no duplicate check.
                    dspTabFin.IncluirTabelaFinanciamentoEmpregador(pIDTabela, item.CodigoEmpregador);
                }

                // Commit runs only after every employer has been inserted.
                dspTrans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback restores the previous employer links.
                dspTrans.Rollback();

                // The rethrow carries only the inner message.
                throw new Exception("Erro na atualização dos Empregadores: " + ex.Message);
            }
        }

        /// <summary>
        /// Consulta a Tabela de Financiamento a partir do tipo da proposta, e da promotora e/ou do empregador
        /// </summary>
        /// <param name="pTipoProposta">Tipo da proposta</param>
        /// <param name="pCodigoPromotora">Código da promotora</param>
        /// <param name="pCodigoEmpregador">Código do empregador</param>
        /// <returns>Dados da tabela de financiamento</returns>
        public TabsFin ConsultarTabelasFinanciamento(int pTipoProposta, string pCodigoPromotora, int pCodigoEmpregador)
        {
            // Here the promotora code is a string, while the paged query takes it as an int.
            DispatcherTabFin dspTabFin = new DispatcherTabFin();
            return dspTabFin.ConsultarTabelasFinanciamento(pTipoProposta, pCodigoPromotora, pCodigoEmpregador);
        }
        /// <summary>
        /// Consulta lista de Tabelas de Financiamento para o consignado.
        /// </summary>
        /// <param name="pCodigoPromotora">Código da Promotora.</param>
        /// <param name="pCodigoEmpregador">Código do Empregador.</param>
        public TabsFin ConsultarTabelasFinanciamentoConsignado(string pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta, int pTipoProduto)
        {
            // This query has no term filter; the overload below adds pPrazo.
            DispatcherTabFin dspTabFin = new DispatcherTabFin();
            return dspTabFin.ConsultarTabelasFinanciamentoConsignado(pCodigoPromotora, pCodigoEmpregador, pTipoDeProposta, pTipoProduto);
        }

        /// <summary>
        /// Consulta lista de Tabelas de Financiamento para o consignado filtrando por prazo.
        /// </summary>
        /// <param name="pCodigoPromotora">Código da Promotora.</param>
        /// <param name="pCodigoEmpregador">Código do Empregador.</param>
        public TabsFin ConsultarTabelasFinanciamento(string pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta, int pTipoProduto, int pPrazo)
        {
            // This overload differs from the three-argument version by its parameter types; pPrazo
            // filters the tables by term.
            DispatcherTabFin dspTabFin = new DispatcherTabFin();
            return dspTabFin.ConsultarTabelasFinanciamento(pCodigoPromotora, pCodigoEmpregador, pTipoDeProposta, pTipoProduto, pPrazo);
        }

        /// <summary>
        /// Método responsável por Sincronizar uma Tabela.
        /// </summary>
        /// <param name="pIDTabela">ID da Tabela de Financiamento.</param>
        /// <param name="pLoginUsuario">Login de quem efetivou a alteração na Tabela.</param>
        [Obsolete("Descontinuado! Favor utilizar o novo módulo de Tabelas!")]
        public void SincronizarTabelaFinanciamento(int pIDTabela, string pLoginUsuario)
        {
            // Marked obsolete, so callers get a compiler warning; the call is still passed
            // straight to the dispatcher.
            var dspTabFin = new DispatcherTabFin();
            dspTabFin.SincronizarTabelaFinanciamento(pIDTabela, pLoginUsuario);
        }

        /// <summary>
        /// Obter a lista de Tabelas do sistema TabsFin.
        /// </summary>
        /// <returns>Lista com os dados das Tabelas.</returns>
        public TabsFin ConsultarListaTabsFin()
        {
            // Returns every table with no filter or paging.
            DispatcherTabFin dspTabFin = new DispatcherTabFin();
            return dspTabFin.ConsultarListaTabsFin();
        }

        /// <summary>
        /// Métododo para obter os dados para gerar o CSV.
        /// </summary>
        /// <param name="pLoginUsuario">Usuário que está validando o retorno dos dados.</param>
        /// <returns>Dataset com os dados para geração de CSV.</returns>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            // Used through IExtrairDadosCSV; the login is passed straight to the dispatcher.
            var dspTabFin = new DispatcherTabFin();
            return dspTabFin.GetDataSetToCSV(pLoginUsuario);
        }
    }
}
