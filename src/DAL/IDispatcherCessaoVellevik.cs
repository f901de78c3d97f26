/*
 * Declares how one installment of a cession operation is recorded, with both its own value and a
 * summed value.
 */
namespace TELVOVIO.BPOCartao.DAL
{
    interface IDispatcherCessaoVellevik
    {
        void IncluirOperacaoCessaoVellevik(string pCodigoRegistro, string pCodigoCliente, int pNumeroProposta, string pNumeroContrato, string pNumeroCessao, string pCPF, int pNumeroParcela, System.DateTime pDataParcela, double pValorParcela, double pSomaValorParcela);
    }
}
