using System;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Interface de Fator Price para dispatcher
    /// </summary>
    interface IDispatcherFatorPrice
    {
        /// <summary>
        /// The factor is looked up by table, base date, term and rate.
        /// </summary>
        FatorPrice ConsultarFatorPrice(int pIDTabela, DateTime pDataBase, int pPrazo, double pTaxa);
        /// <summary>
        /// Stores the factor under the same four-part key.
        /// </summary>
        void IncluirFatorPrice(int pIDTabela, DateTime pDataBase, int pPrazo, double pTaxa ,double pFator);
    }
}
