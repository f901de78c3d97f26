using System;
using TELVOVIO.Util;
using TELVOVIO.BPOAcesso.BLL;
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOPadrao.DML;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoCargaDados
    {
        /// <summary>
        /// Método para Carga de Origens
        /// </summary>
        /// <param name="pDataReferencia">Data de Referencia para Carga</param>
        /// <param name="pDataIni">Data de Ínicio para Carga</param>
        /// <param name="pDataFim">Data de Fim para Carga</param>
        public void ExecutarCargaOrigens(DateTime pDataReferencia, DateTime pDataIni, DateTime pDataFim, int pCodigoUsuario)
        {
            DispatcherCargaDados vDispatcher = new DispatcherCargaDados();

            // A reference date holds at most one origin load; any earlier load for it is removed
            // first so rerunning does not duplicate data.
            if (vDispatcher.ExisteCargaOrigens(pDataReferencia))
            {
                vDispatcher.ApagarCargaOrigens(pDataReferencia);
            }

            // The delete and the new load are not in one transaction, so a failed load leaves the
            // date empty.
            vDispatcher.ExecutarCargaOrigens(pDataReferencia, pDataIni, pDataFim, pCodigoUsuario);
        }
    }
}
