/*
 * Records one installment of a cession operation by forwarding every field unchanged to
 * DispatcherCessaoVellevik; no validation or conversion happens here.
 */
using TELVOVIO.BPOCartao.DAL;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoCessaoVellevik
    {
        public void IncluirOperacaoCessaoVellevik(string pCodigoRegistro, string pCodigoCliente, int pNumeroProposta,
            string pNumeroContrato, string pNumeroCessao, string pCPF, int pNumeroParcela, System.DateTime pDataParcela,
            double pValorParcela,double pSomaValorParcela)
        {
            // A new dispatcher is created per call, so nothing is shared between calls.
            var dao = new DispatcherCessaoVellevik();
            dao.IncluirOperacaoCessaoVellevik(pCodigoRegistro, pCodigoCliente, pNumeroProposta, pNumeroContrato,
                pNumeroCessao, pCPF, pNumeroParcela, pDataParcela, pValorParcela,pSomaValorParcela);
        }
    }
}
