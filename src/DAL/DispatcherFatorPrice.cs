/*
 * Stores and looks up price factors keyed by table ID, base date, term and rate through two stored
 * procedures. IncluirFatorPrice sends all five values including the factor. ConsultarFatorPrice
 * sends the four key values and maps the first row, if any, into a FatorPrice.
 */
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOPadrao.DAL;
using System;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Classe que gerencia o acesso ao SQLSERVER
    /// </summary>
    internal class DispatcherFatorPrice : DispatcherBaseJD,
                                              IDispatcherFatorPrice
    {
        #region Constantes
        private const string PROC_FATOR_PRICE_CONSULTAR = "JD_SP_FATOR_PRICE_CONSULTAR_V2";

        private const string PROC_FATOR_PRICE_INCLUIR = "JD_SP_FATOR_PRICE_INCLUIR_V2"; 
        #endregion Constantes



        public void IncluirFatorPrice(int pIDTabela, DateTime pDataBase, int pPrazo, double pTaxa, double pFator)
        {
            // The values follow the same order as the lookup key in ConsultarFatorPrice, with the
            // factor appended last.
            object[] Params = {
                                  pIDTabela, pDataBase, pPrazo, pTaxa, pFator
                              };

            AcessoTabelasJD.ExecutarRequisicao(PROC_FATOR_PRICE_INCLUIR, ref Params);
        }

        public FatorPrice ConsultarFatorPrice(int pIDTabela, DateTime pDataBase, int pPrazo, double pTaxa)
        {
            object[] Params = {
                                  pIDTabela, pDataBase, pPrazo, pTaxa
                              };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_FATOR_PRICE_CONSULTAR, ref Params);

            FatorPrice fatorPrice = null;
            // With no rows the method returns null; when several come back only the first is
            // mapped.
            if (ds.Tables[0].Rows.Count > 0)
            {
                fatorPrice = new FatorPrice()
                {
                    IDTabela = Convert.ToInt32(ds.Tables[0].Rows[0]["FPID"]),
                    DataBase = Convert.ToDateTime(ds.Tables[0].Rows[0]["FPDTBASE"]),
                    Fator = Convert.ToDouble(ds.Tables[0].Rows[0]["FPFATOR"]),
                    Prazo = Convert.ToInt32(ds.Tables[0].Rows[0]["FPPRAZO"]),
                    Taxa = Convert.ToDouble(ds.Tables[0].Rows[0]["FPTAXA"])
                };
            }

            return fatorPrice;
        }
    }
}
