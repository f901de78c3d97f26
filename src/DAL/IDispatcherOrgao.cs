/*
 * Declares the data-access contract for EmpregadorOrgao records, each scoped under an empregador
 * code when listed or searched by external code.
 */
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherOrgao
    {
        int IncluirOrgao(EmpregadorOrgao pOrgao);
        void AlterarOrgao(EmpregadorOrgao pOrgao);
        void AlterarStatus(int pCodigoOrgao, TiposCartao.TipoSituacao pStatus);
        EmpregadorOrgao ConsultarOrgao(int pCodigoOrgao);
        string ConsultarDescricaoOrgao(int pCodigoOrgao);
        /// <summary>
        /// Returns a collection, so an external code may match several orgaos or none under one
        /// empregador.
        /// </summary>
        EmpregadorOrgaos ConsultarOrgaoCodExterno(int pCodigoEmpregador, string pCodigoExterno);
        EmpregadorOrgaos ConsultarOrgao_ListaEmpregador(int pCodigoEmpregador, TiposCartao.TipoSituacao pTipoSituacao);
    }
}
