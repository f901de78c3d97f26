/*
 * Stores and reads price factors keyed by table ID, base date, term and rate. Each method creates
 * a DispatcherFatorPrice and passes its arguments on unchanged, with no validation or error
 * handling in this layer.
 */
using System;
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.Dados.Exceptions;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoFatorPrice
    {
        #region Métodos
        
        public void IncluirFatorPrice(int pIDTabela, DateTime pDataBase, int pPrazo, double pTaxa, double pFator)
        {
            DispatcherFatorPrice dsp32 = new DispatcherFatorPrice();

            dsp32.IncluirFatorPrice(pIDTabela, pDataBase, pPrazo, pTaxa, pFator);

        }

        public FatorPrice ConsultarFatorPrice(int pIDTabela, DateTime pDataBase, int pPrazo, double pTaxa)
        {
            DispatcherFatorPrice dsp32 = new DispatcherFatorPrice();

            return dsp32.ConsultarFatorPrice(pIDTabela, pDataBase, pPrazo, pTaxa);

        }

        #endregion

    }
}
