/*
 * Stores and reads margin lookups made against a margin processor (the gestora) for a CPF and
 * registration, and updates the margin value and status through the webhook procedure. An insert
 * stamps DateTime.Now and returns the new ID from the last parameter slot. Both reads go through
 * ExecutarConsultaGestoraMargem, which maps at most one row with PreencheObjetoGestoraMargem.
 */
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using TELVOVIO.Dados;
using TELVOVIO.Util.Tipos;
using System;
using System.Collections.Generic;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL.Dispatchers.GestoraMargem
{
    class DispatcherGestMarg : DispatcherBaseJD
    {
        const string PROC_GESTORA_MARGEM_INCLUIR = "JD_SP_GESTORA_MARGEM_INCLUIR_V2";

        const string PROC_GESTORA_MARGEM_CONSULTAR_CPF = "JD_SP_GESTORA_MARGEM_CONSULTAR_CPF_V2";
        const string PROC_GESTORA_MARGEM_CONSULTAR_WEBHOOK = "JD_SP_GESTORA_MARGEM_CONSULTAR_WEBHOOK_V2";
        const string PROC_GESTORA_MARGEM_ALTERAR_WEBHOOK = "JD_SP_GESTORA_MARGEM_ALTERAR_WEBHOOK_V2";

        public int IncluirGestoraMargem(string pLoginUsuario, string pIP, string pCPF, string pServMatri, ProcessadoraMargem pGestora, TipoServicoGestora pTipoServico, float pMargem, string pTipoMargem, int pCodigoPromotora, int pCodEmpr, int pStatusErro, bool pStatusReq, string pStatusMargem)
        {
            // The parameter order must match the procedure: request time first, then the call's
            // arguments, then a 0 slot that is read back as the new ID.
            object[] sqlVetor = new object[] {
                    DateTime.Now, pLoginUsuario, pIP, pCPF, pServMatri, pGestora, pTipoServico, pMargem, pTipoMargem, pCodigoPromotora, pCodEmpr, pStatusErro, pStatusReq, pStatusMargem, 0 };
            AcessoTabelasJD.ExecutarRequisicao(PROC_GESTORA_MARGEM_INCLUIR, ref sqlVetor);
            // Guards against an empty array coming back through ref by returning 0 instead of
            // indexing past the end.
            if (sqlVetor.Length == 0) { return 0; };
            return Convert.ToInt32(sqlVetor[sqlVetor.Length - 1]);
        }

        public List<TELVOVIO.BPOCartao.DML.GestoraMargem> ConsultarGestoraMargem(string pCPF, string pServMatri, ProcessadoraMargem pGestora, int pCodEmpr, string pTipoMargem)
        {
            // Filters by CPF, registration, gestora, employer code and margin type; the webhook
            // lookup below filters by CPF and registration only.
            object[] sqlVetor = new object[] {
                    pCPF, pServMatri, pGestora, pCodEmpr, pTipoMargem };
            return ExecutarConsultaGestoraMargem(PROC_GESTORA_MARGEM_CONSULTAR_CPF, sqlVetor);
        }

        public void AlterarValorMargemStatus(int pCodigoGestorMargem, float pMargem, string pStatus)
        {
            // Sends code, margin and status, in that order, to the webhook update procedure.
            object[] sqlVetor = new object[] {
                    pCodigoGestorMargem, pMargem, pStatus };
            AcessoTabelasJD.ExecutarRequisicao(PROC_GESTORA_MARGEM_ALTERAR_WEBHOOK, ref sqlVetor);
        }

        public List<TELVOVIO.BPOCartao.DML.GestoraMargem> ConsultarGestoraMargemWebHook(string pCPF, string pServMatri)
        {
            object[] sqlVetor = new object[] {
                    pCPF, pServMatri };
            return ExecutarConsultaGestoraMargem(PROC_GESTORA_MARGEM_CONSULTAR_WEBHOOK, sqlVetor);
        }

        private List<TELVOVIO.BPOCartao.DML.GestoraMargem> ExecutarConsultaGestoraMargem(string storedProcedure, object[] param)
        {
            List<TELVOVIO.BPOCartao.DML.GestoraMargem> objetoRetorno = new List<TELVOVIO.BPOCartao.DML.GestoraMargem>();
            // Reads the first table's rows and stops after mapping the first one because of the
            // break, so the list holds one element or none even when more rows match.
            DataRowCollection registros = AcessoTabelasJD.ObterRegistros(storedProcedure, ref param).Tables[0].Rows;
            foreach (DataRow registro in registros)
            {
                objetoRetorno.Add(PreencheObjetoGestoraMargem(registro));
                break;
            }
            return objetoRetorno;
        }

        private TELVOVIO.BPOCartao.DML.GestoraMargem PreencheObjetoGestoraMargem(DataRow dr)
        {
            TELVOVIO.BPOCartao.DML.GestoraMargem gestora = new TELVOVIO.BPOCartao.DML.GestoraMargem();
            gestora.Id = Convert.ToInt32(dr["GMID"]);
            gestora.LoginUsuario = Convert.ToString(dr["GMLOGIN"]);
            gestora.IP = Convert.ToString(dr["GMIP"]);
            gestora.CPF = Convert.ToString(dr["GMSERVCPF"]);
            gestora.ServMatri = Convert.ToString(dr["GMSERVMATRI"]);
            // Gestora and service type are stored as enum descriptions and turned back into enum
            // values by GetEnumValueFromDescription.
            gestora.Gestora = Convert.ToString(dr["GMGESTORA"]).GetEnumValueFromDescription<ProcessadoraMargem>();
            gestora.TipoServico = Convert.ToString(dr["GMTIPOSERVICO"]).GetEnumValueFromDescription<TipoServicoGestora>();
            // The margin is read as a double, although inserts send a float.
            gestora.Margem = Convert.ToDouble(dr["GMMARGEM"]);
            gestora.TipoMargem = Convert.ToString(dr["GMTIPOMARGEM"]);
            gestora.CodEmpr = Convert.ToInt32(dr["GMCODEMPR"]);
            gestora.CodigoPromotora = Convert.ToInt32(dr["GMCODPROM"]);
            gestora.CodigoRetornoAPI = Convert.ToInt32(dr["GMIDERRO"]);
            gestora.StatusRequest = Convert.ToBoolean(dr["GMSTATUSREQ"]);
            gestora.DataConsulta = Convert.ToDateTime(dr["GMDTREQ"]);

            // Campo que pode ser nulo
            Object objStatusMargem = dr["GMSTATUSMARGEM"];
            // A null or DBNull status falls back to TipoStatusMargem.Concluido; any other text is
            // matched to the enum through its default value.
            if (objStatusMargem != null && objStatusMargem != DBNull.Value)
            {
                string statusMargem = Convert.ToString(objStatusMargem);
                gestora.StatusMargem = statusMargem.GetEnumValueFromDefaultValue<TipoStatusMargem>();
            }
            else
            {
                gestora.StatusMargem = TipoStatusMargem.Concluido;
            }

            return gestora;
        }
    }
}
