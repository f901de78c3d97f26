/*
 * Business-layer entry points for mandatory-field configuration, where each method creates its own
 * DispatcherCamposObrigatorios and returns the dispatcher's result unchanged, so no state is
 * shared between calls. Saving details is the one multi-step operation: it enlists the dispatcher
 * in a DispatcherTransacionalJD transaction, deletes the stored details for the ID and sequence
 * number, inserts one row per field, then commits.
 */
using System;
using TELVOVIO.Util;
using TELVOVIO.BPOAcesso.BLL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.DAL;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoCamposObrigatorios
    {
        public CamposDisponiveis ConsultarListaCamposDisponiveis()
        {
            DispatcherCamposObrigatorios vDispatcher = new DispatcherCamposObrigatorios();
            return vDispatcher.ConsultarListaCamposDisponiveis();
        }

        public int IncluirCamposObrigatorios(string pNome, string pLoginUsuario)
        {
            DispatcherCamposObrigatorios vDispatcher = new DispatcherCamposObrigatorios();
            return vDispatcher.IncluirCamposObrigatorios(pNome, pLoginUsuario);
        }

        public void IncluirCamposObrigatoriosDetalhes(int pID, int pNumeroSequencial, CamposDisponiveis pCamposDisponiveis)
        {
            DispatcherCamposObrigatorios vDispatcherCamposObrigatorios = new DispatcherCamposObrigatorios();
            DispatcherTransacionalJD vDispatcherTransacionalJD = new DispatcherTransacionalJD();
            // The dispatcher is enlisted before BeginTrans so that its delete and inserts run
            // inside the same transaction.
            vDispatcherTransacionalJD.AddDispatcher(vDispatcherCamposObrigatorios);
            vDispatcherTransacionalJD.BeginTrans();

            try
            {
                // Deleting first makes a save replace the whole set, not append to it; an empty
                // collection leaves the set with no rows.
                vDispatcherCamposObrigatorios.ExcluirCamposObrigatoriosDetalhes(pID, pNumeroSequencial);
                foreach (CampoCadCliente vCampo in pCamposDisponiveis)
                {
                    vDispatcherCamposObrigatorios.IncluirCamposObrigatoriosDetalhes(pID, pNumeroSequencial, vCampo.NomeCampo, vCampo.Obrigatorio, vCampo.Exibir);
                }

                vDispatcherTransacionalJD.Commit();
            }
            catch (Exception ex)
            {
                // Rollback also undoes the delete, and the rethrown exception keeps only the
                // original message.
                vDispatcherTransacionalJD.Rollback();
                throw new Exception("Erro no cadastro de Campos Obrigatórios: " + ex.Message);
            }
        }

        public CamposObrigatorios ConsultarListaCamposObrigatorios()
        {
            DispatcherCamposObrigatorios vDispatcher = new DispatcherCamposObrigatorios();
            return vDispatcher.ConsultarListaCamposObrigatorios();
        }

        public CampoObrigatorio ConsultarCampoObrigatorio(int pID, int pNumeroSequencial)
        {
            DispatcherCamposObrigatorios vDispatcher = new DispatcherCamposObrigatorios();
            return vDispatcher.ConsultarCampoObrigatorio(pID, pNumeroSequencial);
        }
    }
}
