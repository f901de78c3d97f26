/*
 * Fetches the proposals for a CNAB remittance as a DataSet, straight from DispatcherCNABGalrator.
 */
using TELVOVIO.BPOCartao.DAL;
using System.Data;

namespace TELVOVIO.BPOCartao.BLL
{
   public class BoCNABGalrator
    {
        public DataSet ConsultarPropostasRemessaCNAB()
        {
            var dao = new DispatcherCNABGalrator();

            return dao.ConsultarPropostasRemessaCNAB();
        }
    }
}
