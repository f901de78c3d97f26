using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using TELVOVIO.BPOCartao.DML.Exceptions;
using TELVOVIO.BPOPadrao.Interfaces;
using TELVOVIO.BPOAcesso.DML;
using TELVOVIO.Util.Tipos;

namespace TELVOVIO.BPOCartao.BLL
{
    /// <summary>
    /// This class is the business layer for approval workflows and their activities. Its simple
    /// queries pass straight through to the dispatcher.
    /// </summary>
    public class BoEsteira : IExtrairDadosCSV
    {
        #region Métodos Públicos

        /// <summary>
        /// Método responsável em Consultar uma Estiera no Banco de dados
        /// </summary>
        /// <param name="pCodigoEsteira"></param>
        /// <returns></returns>
        public Esteira ConsultarEsteira(int pCodigoEsteira)
        {
            DispatcherEsteira objDAO = new DispatcherEsteira();
            return objDAO.ConsultarEsteira(pCodigoEsteira);
        }

        /// <summary>
        /// Método responsável em Consultar uma lista de Esteiras
        /// </summary>
        /// <returns></returns>
        public Esteiras ConsultarListaEsteiras()
        {
            DispatcherEsteira objDAO = new DispatcherEsteira();
            return objDAO.ConsultarListaEsteiras();
        }

        public int IncluirEsteira(Esteira pEsteira)
        {
            DispatcherEsteira objDAO = new DispatcherEsteira();
            return objDAO.IncluirEsteira(pEsteira);
        }

        public void AlterarEsteira(Esteira pEsteira)
        {
            DispatcherEsteira objDAO = new DispatcherEsteira();
            objDAO.AlterarEsteira(pEsteira);
        }

        public void AtualizarAtividadesEsteira(int pCodigoEsteira, string pLoginUsuario, AtividadesEsteira pAtividadesEsteira)
        {
            DispatcherEsteira objDAO = new DispatcherEsteira();
            DispatcherTransacionalJD objConnectionTransacionalCartao = new DispatcherTransacionalJD();

            // The dispatcher joins the transaction first, so that deleting the old activities and
            // inserting the new ones commit or roll back together.
            objConnectionTransacionalCartao.AddDispatcher(objDAO);
            objConnectionTransacionalCartao.BeginTrans();

            try
            {
                objDAO.ExcluirAtividadesEsteira(pCodigoEsteira, pLoginUsuario);

                // All activities are replaced with the given list. An empty list leaves the
                // workflow with no activities.
                foreach (var item in pAtividadesEsteira)
                {
                    objDAO.IncluirAtividadeEsteira(pCodigoEsteira, item);
                }
                objConnectionTransacionalCartao.Commit();
            }
            catch (Exception ex)
            {
                objConnectionTransacionalCartao.Rollback();
                // The exception is thrown again with only its message, and the original type is
                // lost.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Método responsável em realizar uma busca paginado de Esteiras
        /// </summary>
        /// <param name="pCodigoEsteira"></param>
        /// <param name="pNomeEsteira"></param>
        /// <param name="pStartRow"></param>
        /// <param name="pMaxRows"></param>
        /// <returns></returns>
        public Esteiras ConsultarEsteira_ListaPaginada(int pCodigoEsteira, string pNomeEsteira, int pStartRow, int pMaxRows)
        {
            DispatcherEsteira objDAO = new DispatcherEsteira();
            return objDAO.ConsultarEsteira_ListaPaginada(pCodigoEsteira, pNomeEsteira, pStartRow, pMaxRows);
        }

        /// <summary>
        /// Método responsável em retornar a quantidade total de registros de Esteiras que foram listados na paginação
        /// </summary>
        /// <param name="pCodigoEsteira"></param>
        /// <param name="pNomeEsteira"></param>
        /// <returns></returns>
        public int ConsultarEsteira_QtdListaPaginada(int pCodigoEsteira, string pNomeEsteira)
        {
            DispatcherEsteira objDAO = new DispatcherEsteira();
            return objDAO.ConsultarEsteira_QtdListaPaginada(pCodigoEsteira, pNomeEsteira);
        }

        public AtividadesEsteira ConsultarAtividadesEsteira(int pCodigoEsteira)
        {
            DispatcherEsteira objDAO = new DispatcherEsteira();
            return objDAO.ConsultarAtividadesEsteira(pCodigoEsteira);
        }

        public AtividadeEsteira ConsultarAtividadeEsteira(int pCodigoEsteira, int pNumeroAtividade)
        {
            DispatcherEsteira objDAO = new DispatcherEsteira();
            return objDAO.ConsultarAtividadeEsteira(pCodigoEsteira, pNumeroAtividade);
        }

        /// <summary>
        /// Consulta a atividade da esteira em que se encontra uma proposta
        /// </summary>
        /// <param name="pNumeroProposta"></param>
        /// <returns></returns>
        public AtividadeEsteira ConsultarAtividadeEsteiraProposta(Int32 pNumeroProposta)
        {
            DispatcherEsteira objDAO = new DispatcherEsteira();
            return objDAO.ConsultarAtividadeEsteiraProposta(pNumeroProposta);
        }

        /// <summary>
        /// Consulta as atividades da esteira ativa para uma determinada promotora e empregador
        /// </summary>
        /// <param name="pCodigoPromotora"></param>
        /// <param name="pCodigoEmpregador"></param>
        /// <returns></returns>
        public DataSet ObterAtividadesEsteiraPorOrigem(Int32 pCodigoPromotora, Int32 pCodigoEmpregador)
        {
            DispatcherEsteira objDAO = new DispatcherEsteira();
            return objDAO.ObterAtividadesEsteiraPorOrigem(pCodigoPromotora, pCodigoEmpregador);
        }

        /// <summary>
        /// Metodo para Extrair Esteiras para exportação CSV
        /// </summary>
        /// <param name="pLoginUsuario"></param>
        /// <returns></returns>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            DispatcherEsteira objDAO = new DispatcherEsteira();
            return objDAO.GetDataSetToCSV(pLoginUsuario);
        }

        /// <summary>
        /// Consulta o diagrama de uma esteira
        /// </summary>
        /// <param name="pCodigoEsteira"></param>
        /// <returns></returns>
        public string ConsultarDiagramaEsteira(int pCodigoEsteira)
        {
            DispatcherEsteira objDAO = new DispatcherEsteira();
            return objDAO.ConsultarDiagramaEsteira(pCodigoEsteira);
        }

        /// <summary>
        /// Método responsável em gerar o diagrama PlantUML de uma esteira
        /// </summary>
        /// <param name="atividades"></param>
        /// <param name="pAtividadeInicial"></param>
        /// <returns></returns>
        public static string GerarDiagramaEsteira(List<AtividadeEsteira> atividades, Int32 pAtividadeInicial = 1)
        {
            // A null or empty list yields an empty string rather than a partial diagram.
            if (atividades == null || atividades.Count <= 0)
            {
                return String.Empty;
            }

            // The title is looked up from the first activity's workflow code, which assumes every
            // activity belongs to the same workflow.
            Esteira dadosEsteira = new BoEsteira().ConsultarEsteira(atividades[0].CodigoEsteira);

            StringBuilder plantUmlText = new StringBuilder();
            plantUmlText.AppendLine("@startuml");

            if (dadosEsteira != null)
            {
                plantUmlText.AppendLine($"title {dadosEsteira.CodigoENomeEsteira}");
            }

            plantUmlText.AppendLine("start");

            // If the starting activity is not in the list, the result is an empty string, not a
            // diagram with only start and no stop.
            AtividadeEsteira currentAtividade = atividades.Find(a => a.NumeroAtividade == pAtividadeInicial);

            if (currentAtividade == null)
            {
                return String.Empty;
            }

            // Visited activities are tracked so that a cycle in the approval path is reported
            // instead of looping forever.
            List<AtividadeEsteira> atividadesProcessadas = new List<AtividadeEsteira>();

            while (currentAtividade != null)
            {
                // Contains uses the equality of AtividadeEsteira, which is reference equality
                // unless that type overrides it.
                if (atividadesProcessadas.Contains(currentAtividade))
                {
                    throw new Exception($"Loop nas Atividades de Aprovado encontrado.");
                }

                plantUmlText.AppendLine($":{currentAtividade.NumeroAtividade} - {currentAtividade.DescricaoAtividade};");
                if (currentAtividade.ProcessoEsteira != ProcessoEsteira.NaoDefinido)
                {
                    plantUmlText.AppendLine($"-> {currentAtividade.ProcessoEsteira.ToDescricao()};");
                }

                // An activity with no defined action ends the path. It is drawn, but it is not
                // added to the visited list.
                if (currentAtividade.AcaoProcessoEsteira == TipoAcaoProcessoEsteira.NaoDefinido)
                {
                    break;
                }

                // The approval target is followed first, and the alternate target is used only
                // when the approval target is 0. A next number that is not found ends the loop
                // through a null Find result.
                int proximaAtividade = currentAtividade.AtividadeAPR > 0 ? currentAtividade.AtividadeAPR : currentAtividade.AtividadeAPRF;
                // An activity that points to itself is treated as a terminal step rather than as a
                // loop.
                if (proximaAtividade == currentAtividade.NumeroAtividade)
                {
                    break;
                }

                atividadesProcessadas.Add(currentAtividade);
                currentAtividade = atividades.Find(a => a.NumeroAtividade == proximaAtividade);
            }

            plantUmlText.AppendLine("stop");
            plantUmlText.AppendLine("@enduml");

            return plantUmlText.ToString();
        }

        /// <summary>
        /// Faz as criticas para realizar alguma ação da destinação na esteira
        /// </summary>
        /// <param name="pNumeroProposta"></param>
        /// <param name="pTipoAcao"></param>
        /// <param name="pMotivoRecusa"></param>
        /// <param name="pUsuario"></param>
        /// <returns></returns>
        public AtividadeEsteira CriticarAcionamentoProposta(Int32 pNumeroProposta, TipoAcaoEsteira pTipoAcao, Usuario pUsuario, Int32 pMotivoRecusa = 0)
        {
            AtividadeEsteira objAtividade = ConsultarAtividadeEsteiraProposta(pNumeroProposta);

            // Caso não encontre, então lança uma exception
            if (objAtividade == null)
            {
                throw new MsgWarningException("Proposta não localizada");
            }

            // Critica para verificar se a Esteira possui Ações para APR, REP, PEN - Caso não possua dispara exception
            if ((pTipoAcao == TipoAcaoEsteira.Aprovar && objAtividade.AcaoProcessoEsteira == TipoAcaoProcessoEsteira.NaoDefinido) || (pTipoAcao == TipoAcaoEsteira.Pendenciar && objAtividade.AcaoPenProcessoEsteira == TipoAcaoProcessoEsteira.NaoDefinido) || (pTipoAcao == TipoAcaoEsteira.Reprovar && objAtividade.AcaoRepProcessoEsteira == TipoAcaoProcessoEsteira.NaoDefinido))
            {
                throw new MsgWarningException("Proposta Finalizada e não pode seguir esteira por este caminho!");
            }

            // Critica para Motivo de Recusa - Caso não tenha encontrado e a acao for pendenciar ou recusar lança uma exception
            if ((pTipoAcao == TipoAcaoEsteira.Pendenciar || pTipoAcao == TipoAcaoEsteira.Reprovar))
            {
                if (pMotivoRecusa == 0)
                {
                    throw new MsgWarningException("Favor informar um Motivo de Recusa!");
                }
            }

            // Critica para Validar o Usuário x Fase
            if (objAtividade.ValidaFase)
            {
                // The phase number is padded to two digits so it matches the user's phase codes.
                // Example: phase 3 becomes "03".
                string numeroFaseProcesso = Convert.ToString(objAtividade.NumeroFase).PadLeft(2, '0');

                if ((pUsuario.AlcadaUsuario?.Fases.Length ?? 0) == 0 || !pUsuario.AlcadaUsuario.Fases.Contains(numeroFaseProcesso))
                {
                    throw new MsgWarningException("Usuário não pode atuar nesta fase da Esteira!");
                }
            }

            // Se a acao for de aprovar então verificar se existe a atividade de aprovacao, pois pode ser que a etapa seja somente para reprovar ou pendenciar
            if (pTipoAcao == TipoAcaoEsteira.Aprovar)
            {
                if (objAtividade.AtividadeAPR == 0)
                {
                    throw new MsgErroException($"Essa atividade não permite {pTipoAcao.ToDescription()}");
                }
            }

            // Critica de Horário de Aprovação
            if (TimeSpan.TryParse(objAtividade.HoraMaximaAprovacao, out TimeSpan horaMaximaAprovacao) && horaMaximaAprovacao < DateTime.Now.TimeOfDay)
                throw new MsgErroException("Horário excedeu o horário de aprovação configurado!");

            //Critica 1 - Verificar se a ultima atualizacao desta esteira foi pelo mesmo que esta logado - Caso não permita
            PropostaSituacao objSituacao = new BoProposta()
                                            .ConsultarSituacaoProposta(pNumeroProposta, true)
                                            .First();

            if (pTipoAcao == TipoAcaoEsteira.Aprovar && objAtividade.PermiteAprovacaoConsecutiva == false)
            {
                // An approval is refused when the last update was made by the same user, unless
                // consecutive approval is allowed on this activity.
                if (objSituacao.CodigoUsuario == pUsuario.CodigoUsuario)
                {
                    throw new MsgErroException("Essa atividade não permite Aprovação Consecutiva!");
                }
            }

            return objAtividade;
        }
        #endregion
    }
}
