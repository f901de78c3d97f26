/*
 * Stores and reads margin query records through DispatcherGestMarg, creating one new dispatcher
 * per call. Insert returns the new record's ID. A filtered lookup and a webhook lookup keyed by
 * CPF and registration return lists, and an update changes value and status by ID.
 */
using System.Collections.Generic;
using TELVOVIO.BPOCartao.DAL.Dispatchers.GestoraMargem;
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoGestoraMargem
    {
        /// <summary>
        /// Inclui um margem e retorna o ID incluido
        /// </summary>
        public int IncluirGestoraMargem(string pLoginUsuario,string pIP, string pCPF, string pServMatri, ProcessadoraMargem pGestora, TipoServicoGestora pTipoServico, float pMargem, string pTipoMargem, int pCodigoPromotora, int pCodEmpr, int pStatusErro, bool statusReq, string pStatusMargem)
        {
            DispatcherGestMarg dsp = new DispatcherGestMarg();

            // All thirteen arguments, including request IP and error status, pass through
            // unchanged; the returned int is the dispatcher's ID for the new record.
            return dsp.IncluirGestoraMargem(pLoginUsuario,pIP, pCPF, pServMatri, pGestora, pTipoServico, pMargem, pTipoMargem, pCodigoPromotora, pCodEmpr, pStatusErro, statusReq,pStatusMargem);
        }

        /// <summary>
        /// Consulta Margem cadastradas
        /// </summary>
        public List<GestoraMargem> ConsultaGestoraMargem(string pCPF, string pServMatri, ProcessadoraMargem pGestora, TipoServicoGestora pTipoServico, int pCodEmpr, string pTipoMargem)
        {
            DispatcherGestMarg dsp = new DispatcherGestMarg();

            return dsp.ConsultarGestoraMargem(pCPF, pServMatri, pGestora, pCodEmpr,pTipoMargem);
        }

        /// <summary>
        /// Alterar Valor e Status
        /// </summary>
        public void AlterarValorMargemStatus(int pCodigoGestorMargem, float pMargem, string pStatus)
        {
            DispatcherGestMarg dsp = new DispatcherGestMarg();
            // Changes value and status of one existing record identified by its code; nothing is
            // returned.
            dsp.AlterarValorMargemStatus(pCodigoGestorMargem, pMargem, pStatus);
        }

        /// <summary>
        /// Consulta margem do cliente que chegaram atráves do webhook
        /// </summary>
        public List<GestoraMargem> ConsultaGestoraMargemWebhook(string pCPF, string pServMatri)
        {
            DispatcherGestMarg dsp = new DispatcherGestMarg();

            // Reads the records that arrived through the webhook path, filtered only by CPF and
            // registration.
            return dsp.ConsultarGestoraMargemWebHook(pCPF, pServMatri);
        }
    }
}
