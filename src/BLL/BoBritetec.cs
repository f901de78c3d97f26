using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.BLL
{
    /// <summary>
    /// Business facade for BRITETEC agreement lookups; delegates entirely to the data layer.
    /// </summary>
    public class BoBritetec
    {
        #region Métodos

        //Pesquisar Convenio BRITETEC
        public BritetecConvenio ConsultarBritetecEmpregador(int pCodigoEmpregador)
        {
            // A new dispatcher is built per call; no instance state is shared between lookups.
            DispatcherBRITETEC dispatcher = new DispatcherBRITETEC();
            return dispatcher.ConsultarConvenioBRITETECEmpregador(pCodigoEmpregador);
        }
        #endregion
    }
}
