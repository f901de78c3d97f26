/*
 * Reads and writes financing tables through DispatcherTabelaFinanciamento, creating a new
 * dispatcher on each call. The read methods are marked Obsolete in favour of BoTabFin and only
 * forward their filters, while the write methods carry no such mark. Callers give the promoter
 * code as a string, and Convert.ToInt32 turns it into the int the dispatcher takes for delete and
 * insert. IncluirListaTabelaFinanciamento replaces a group: it first deletes by proposal type,
 * promoter and employer, then inserts each list item through IncluirTabelaFinanciamento.
 */
using System;

using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.DAL;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoTabelaFinanciamento
    {
        [Obsolete("Descontinuado! Favor utilizar o BoTabFin!")]
        public string ConsultarDescricaoTabela(int pIDTabela)
        {
            DispatcherTabelaFinanciamento oDispTF = new DispatcherTabelaFinanciamento();
            return oDispTF.ConsultarDescricaoTabela(pIDTabela);
        }
        
        /// <summary>
        /// Filters by proposal type, promoter and employer. On this read side the promoter code
        /// stays a string for the dispatcher, unlike the delete and insert calls, which convert it.
        /// </summary>
        [Obsolete("Descontinuado! Favor utilizar o BoTabFin!")]
        public TabelasFinanciamento ConsultarListaTabelasFinanciamento(int pTipoProposta, string pCodigoPromotora, int pCodigoEmpregador)
        {
            DispatcherTabelaFinanciamento oDispTF = new DispatcherTabelaFinanciamento();
            return oDispTF.ConsultarListaTabelasFinanciamento(pTipoProposta, pCodigoPromotora, pCodigoEmpregador);
        }
        
        /// <summary>
        /// Takes the same arguments as ConsultarListaTabelasFinanciamento but calls a different
        /// dispatcher query.
        /// </summary>
        [Obsolete("Descontinuado! Favor utilizar o BoTabFin!")]
        public TabelasFinanciamento ConsultarTabelasFinanciamento(int pTipoProposta, string pCodigoPromotora, int pCodigoEmpregador)
        {
            DispatcherTabelaFinanciamento oDispTF = new DispatcherTabelaFinanciamento();
            return oDispTF.ConsultarTabelasFinanciamento(pTipoProposta, pCodigoPromotora, pCodigoEmpregador);
        }
        
        /// <summary>
        /// This overload is told apart from the one above by its signature: promoter first, then
        /// employer and proposal type, plus product type and term as extra filters.
        /// </summary>
        [Obsolete("Descontinuado! Favor utilizar o BoTabFin!")]
        public TabelasFinanciamento ConsultarTabelasFinanciamento(string pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta, int pTipoProduto, int pPrazo)
        {
            DispatcherTabelaFinanciamento oDispTF = new DispatcherTabelaFinanciamento();
            return oDispTF.ConsultarTabelasFinanciamento(pCodigoPromotora, pCodigoEmpregador, pTipoDeProposta, pTipoProduto, pPrazo);
        }
        
        /// <summary>
        /// Filters by promoter, employer and proposal type; the overload below adds a table code
        /// and a product type.
        /// </summary>
        [Obsolete("Descontinuado! Favor utilizar o BoTabFin!")]
        public TabelasFinanciamento ConsultarPrazoTabelasConsignado(string pCodigoPromotora, int pCodigoEmpregador, int pTipoProposta)
        {
            DispatcherTabelaFinanciamento oDispTF = new DispatcherTabelaFinanciamento();
            return oDispTF.ConsultarPrazoTabelasConsignado(pCodigoPromotora, pCodigoEmpregador, pTipoProposta);
        }
        
        [Obsolete("Descontinuado! Favor utilizar o BoTabFin!")]
        public TabelasFinanciamento ConsultarPrazoTabelasConsignado(string pCodigoPromotora, int pCodigoEmpregador, string pCodigoTabela, int pTipoProposta, int pTipoProduto)
        {
            DispatcherTabelaFinanciamento oDispTF = new DispatcherTabelaFinanciamento();
            return oDispTF.ConsultarPrazoTabelasConsignado(pCodigoPromotora, pCodigoEmpregador, pCodigoTabela, pTipoProposta, pTipoProduto);
        }
        
        /// <summary>
        /// Works like the five-argument ConsultarTabelasFinanciamento without the term filter, but
        /// is routed to the consignado query.
        /// </summary>
        [Obsolete("Descontinuado! Favor utilizar o BoTabFin!")]
        public TabelasFinanciamento ConsultarTabelasFinanciamentoConsignado(string pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta, int pTipoProduto)
        {
            DispatcherTabelaFinanciamento oDispTF = new DispatcherTabelaFinanciamento();
            return oDispTF.ConsultarTabelasFinanciamentoConsignado(pCodigoPromotora, pCodigoEmpregador, pTipoDeProposta, pTipoProduto);

        }
        
        /// <summary>
        /// Fetches a single TabelaFinanciamento by its id rather than a collection.
        /// </summary>
        [Obsolete("Descontinuado! Favor utilizar o BoTabFin!")]
        public TabelaFinanciamento ConsultarTabelaFinanciamento(int pID)
        {
            DispatcherTabelaFinanciamento oDispTF = new DispatcherTabelaFinanciamento();
            return oDispTF.ConsultarTabelaFinanciamento(pID);
        }

        /// <summary>
        /// Convert.ToInt32 parses pCodigoPromotora: "0123" becomes 123 and null becomes 0.
        /// Non-numeric text throws FormatException and out-of-range text throws OverflowException,
        /// both before the dispatcher is reached.
        /// </summary>
        public void ExcluirTabelaFinanciamento(int pTipoProposta, string pCodigoPromotora, int pCodigoEmpregador, string pLoginUsuario)
        {
            DispatcherTabelaFinanciamento oDispTF = new DispatcherTabelaFinanciamento();
            oDispTF.ExcluirTabelaFinanciamento(pTipoProposta,
                                               Convert.ToInt32(pCodigoPromotora),
                                               pCodigoEmpregador,
                                               pLoginUsuario);
        }

        /// <summary>
        /// Deletes one table by id and, unlike the group delete, needs no promoter conversion.
        /// </summary>
        public void ExcluirTabelaFinanciamentoPorID(int pID, string pLoginUsuario)
        {
            DispatcherTabelaFinanciamento oDispTF = new DispatcherTabelaFinanciamento();
            oDispTF.ExcluirTabelaFinanciamentoPorID(pID,pLoginUsuario);
        }

        /// <summary>
        /// Deleting the group before inserting makes the list replace whatever was stored. An empty
        /// list leaves the group deleted with nothing added, and a null list throws
        /// NullReferenceException in the foreach only after the delete has been issued. Each insert
        /// is a separate dispatcher call, so if one throws, the delete and the earlier inserts have
        /// already been sent and the remaining items are skipped.
        /// </summary>
        public void IncluirListaTabelaFinanciamento(int pTipoProposta,
                                                    string pCodigoPromotora,
                                                    int pCodigoEmpregador,
                                                    string pLoginUsuario,
                                                    TabelasFinanciamento pListaTabelaFinanciamento)
        {
            ExcluirTabelaFinanciamento(pTipoProposta,
                                       pCodigoPromotora,
                                       pCodigoEmpregador,
                                       pLoginUsuario);
            // The group key comes from this method's arguments, not from the item.
            foreach (TabelaFinanciamento vTabelaFinanciamento in pListaTabelaFinanciamento)
            {
                IncluirTabelaFinanciamento(pTipoProposta,
                                           pCodigoPromotora,
                                           pCodigoEmpregador,
                                           pLoginUsuario,
                                           vTabelaFinanciamento);
            }
        }

        /// <summary>
        /// Sends the product code first, then the group key, then the item's table fields in
        /// dispatcher order, with pLoginUsuario last. A null pTabelaFinanciamento throws
        /// NullReferenceException on the first property read, and the promoter string is converted
        /// exactly as in ExcluirTabelaFinanciamento.
        /// </summary>
        public void IncluirTabelaFinanciamento(int pTipoProposta,
                                               string pCodigoPromotora,
                                               int pCodigoEmpregador,
                                               string pLoginUsuario,
                                               TabelaFinanciamento pTabelaFinanciamento)
        {
            DispatcherTabelaFinanciamento oDispTF = new DispatcherTabelaFinanciamento();
            oDispTF.IncluirTabelaFinanciamento(pTabelaFinanciamento.CodigoProduto,
                                               pTipoProposta,
                                               Convert.ToInt32(pCodigoPromotora),
                                               pCodigoEmpregador,
                                               pTabelaFinanciamento.CodigoTabela,
                                               pTabelaFinanciamento.NomeTabela,
                                               pTabelaFinanciamento.Prazo,
                                               pTabelaFinanciamento.Coeficiente,
                                               pTabelaFinanciamento.Taxa,
                                               pTabelaFinanciamento.ValorTC,
                                               pTabelaFinanciamento.ValorDespesa,
                                               pTabelaFinanciamento.Carencia,
                                               pTabelaFinanciamento.PorcentagemComissao,
                                               pTabelaFinanciamento.IntegracaoOnline,
                                               pTabelaFinanciamento.TipoFormalizacao,
                                               pLoginUsuario);
        }

        /// <summary>
        /// Identifies the row by pIdTabela and passes no proposal type, promoter or employer, so
        /// only the table's own fields and the login reach the dispatcher. The argument order
        /// differs from the insert, with table code and name coming before the product code, so
        /// each call must stay aligned with its own dispatcher method.
        /// </summary>
        public void AlterarTabelaFinanciamento(int pIdTabela, 
                                               string pLoginUsuario, 
                                               TabelaFinanciamento pTabelaFinanciamento)
        {
            DispatcherTabelaFinanciamento oDispTF = new DispatcherTabelaFinanciamento();
            oDispTF.AlterarTabelaFinanciamento(pIdTabela,
                                               pTabelaFinanciamento.CodigoTabela,
                                               pTabelaFinanciamento.NomeTabela,
                                               pTabelaFinanciamento.CodigoProduto,
                                               pTabelaFinanciamento.Prazo,
                                               pTabelaFinanciamento.Coeficiente,
                                               pTabelaFinanciamento.Taxa,
                                               pTabelaFinanciamento.ValorTC,
                                               pTabelaFinanciamento.ValorDespesa,
                                               pTabelaFinanciamento.Carencia,
                                               pTabelaFinanciamento.PorcentagemComissao,
                                               pTabelaFinanciamento.IntegracaoOnline,
                                               pTabelaFinanciamento.TipoFormalizacao,
                                               pLoginUsuario);
        }
    }
}
