/*
 * Business rules for employer records, each reaching the database through a DispatcherEmpregador
 * that every method creates for itself, so no state is kept between calls. The insert and update
 * methods copy their many parameters into a new Empregador, replace null text with empty strings,
 * send the object to the dispatcher, and then optionally write the employer's card data. Most of
 * the other methods are one-line pass-throughs to a dispatcher method of the same name. The two
 * list-update methods replace a whole set of promoter or union links in one transaction: they
 * delete the existing links, re-insert each item, and commit, or roll back on any error. The limit
 * check uses the employer's limit due date, and when that date has not passed it compares the
 * stored limit with a balance read from the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TELVOVIO.BPOAcesso.BLL;
using static TELVOVIO.BPOAcesso.DML.TiposAcesso;
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using TELVOVIO.BPOPadrao.Interfaces;

namespace TELVOVIO.BPOCartao.BLL
{
    /// <summary>
    /// Implements IExtrairDadosCSV through GetDataSetToCSV. The class declares no fields, so one
    /// instance can serve any number of calls.
    /// </summary>
    public class BoEmpregador : IExtrairDadosCSV
    {
        #region Métodos Públicos
        /// <summary>
        /// Método responsável por Incluir um Empregador
        /// </summary>
        /// <param name="pLayoutConsig"></param>
        /// <param name="pNomeEmpregador"></param>
        /// <param name="pCNPJ"></param>
        /// <param name="pValorMinimoParcela"></param>
        /// <param name="pValorMinimoSaque"></param>
        /// <param name="pDiaCorte"></param>
        /// <param name="pDiaVencimento"></param>
        /// <param name="pFaixaCarencia"></param>
        /// <param name="pConsultaMargem"></param>
        /// <param name="pReservaMargem"></param>
        /// <param name="pTamanhoMatricula"></param>
        /// <param name="pCodigoBanco"></param>
        /// <param name="pPossuiMargemExclusiva"></param>
        /// <param name="pDadosCartao"></param>
        /// <param name="pUtilizarPoliticaIdadeDoProduto"></param>
        /// <param name="pPoliticaIdade"></param>
        /// <param name="pCodigoConvenio"></param>
        /// <param name="pTipoAverbacao"></param>
        /// <param name="pTipoDiaVencimento"></param>
        /// <param name="pDiaRepasse"></param>
        /// <param name="pQtdeContratos"></param>
        /// <param name="pTipoQtdeContratos"></param>
        /// <param name="pCompletarMatricula"></param>
        /// <param name="pUsuario"></param>
        /// <param name="pQuantidadeDeServidores"></param>
        /// <param name="pCalculoManual"></param>
        /// <param name="pCodigoConvenioBritetec"></param>
        /// <param name="tipoCalculoConvenio"></param>
        /// <param name="dadosConsignacao"></param>
        /// <returns></returns>
        public int IncluirEmpregador(LayoutConsignacao pLayoutConsig, string pNomeEmpregador, string pCNPJ, double pValorMinimoParcela, double pValorMinimoSaque, int pDiaCorte, int pDiaVencimento,
                                     int pFaixaCarencia, bool pConsultaMargem, bool pReservaMargem, int pTamanhoMatricula, string pCodigoBanco, bool pPossuiMargemExclusiva,
                                     EmpregadorCartao pDadosCartao, bool pUtilizarPoliticaIdadeDoProduto, List<ProdutoIdade> pPoliticaIdade, string pCodigoConvenio, TipoAverbacaoEmpregador pTipoAverbacao,
                                     string pTipoDiaVencimento, int pDiaRepasse, int pQtdeContratos, TipoQuantidadeDeOperacoes pTipoQtdeContratos, bool pCompletarMatricula,
                                     int pUsuario, int pQuantidadeDeServidores, double pVlrNotifLimite, double pVlrLimite, DateTime pDtVctoLimite, bool pCalculoManual, int pCodigoConvenioBritetec,
                                     TipoCalculoConvenio tipoCalculoConvenio, List<DadosConsignacao> dadosConsignacao, Boolean pPossRemConsig, int pCodigoGerenteComercial)
        {
            // A new dispatcher is built on each call, and no transaction wraps the two writes this
            // method can make.
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            // Parameters map one to one, except that pCodigoBanco is stored as CodigoExterno.
            // Codigo is not set here, and that is what separates this insert object from the one
            // built by AlterarEmpregador.
            Empregador objDML = new Empregador
            {
                LayoutConsig = pLayoutConsig,
                NomeEmpregador = pNomeEmpregador,
                CNPJ = pCNPJ,
                ValorMinimoParcela = pValorMinimoParcela,
                ValorMinimoSaque = pValorMinimoSaque,
                DiaCorte = pDiaCorte,
                DiaRepasse = pDiaRepasse,
                DiaVencimento = pDiaVencimento,
                FaixaDeCarencia = pFaixaCarencia,
                PossuiConsultaMargem = pConsultaMargem,
                PossuiReservaMargem = pReservaMargem,
                TamanhoMatricula = pTamanhoMatricula,
                CodigoExterno = pCodigoBanco,
                PossuiMargemExclusiva = pPossuiMargemExclusiva,
                UtilizarPoliticaDeIdadeDoProduto = pUtilizarPoliticaIdadeDoProduto,
                LimitesIdade = pPoliticaIdade,
                CodigoConvenio = pCodigoConvenio,
                TipoAverbacaoEmpregador = pTipoAverbacao,
                TipoDiaVencimento = pTipoDiaVencimento,
                QuantidadeDeContratos = pQtdeContratos,
                TipoDeQuantidadeDeOperacoes = pTipoQtdeContratos,
                CompletarMatricula = pCompletarMatricula,
                QuantidadeDeServidores = pQuantidadeDeServidores,
                CalculoManual = pCalculoManual,
                CodigoConvenioBritetec = pCodigoConvenioBritetec,
                ValorNotificacaoLimite = pVlrNotifLimite,
                ValorLimite = pVlrLimite,
                DataVencimentoLimite = pDtVctoLimite,
                TipoCalculoConvenio = tipoCalculoConvenio,
                DadosConsignacao = dadosConsignacao,
                PossuiRemessaConsignacao = pPossRemConsig,
                CodigoGerenteComercial = pCodigoGerenteComercial
            };

            // A null list is skipped entirely, and an empty list gives a loop that does nothing.
            if (objDML.DadosConsignacao != null)
            {
                foreach (var item in objDML.DadosConsignacao)
                {
                    // Each text field of every consignment item that is null becomes an empty
                    // string, so the dispatcher receives empty text instead of null. Values that
                    // are already set, including empty ones, are kept as they are.
                    item.CodVerba = item.CodVerba ?? string.Empty;
                    item.CodServico = item.CodServico ?? string.Empty;
                    item.CodConvenio = item.CodConvenio ?? string.Empty;
                    item.CodCliente = item.CodCliente ?? string.Empty;
                    item.UsuarioConvenio = item.UsuarioConvenio ?? string.Empty;
                    item.SenhaConvenio = item.SenhaConvenio ?? string.Empty;
                    item.CodExtra = item.CodExtra ?? string.Empty;
                    item.ParamExtra = item.ParamExtra ?? string.Empty;
                    item.ValorExtra = item.ValorExtra ?? string.Empty;
                }
            }

            // No parameter feeds these eight fields, and each is set to empty text on every
            // insert, whatever the caller intended.
            objDML.ProcessadoraMargem = string.Empty;
            objDML.CodigoVerba = string.Empty;
            objDML.CodigoServico = string.Empty;
            objDML.CodigoCliente = string.Empty;
            objDML.CodigoExtra = string.Empty;
            objDML.ParametroExtra = string.Empty;
            objDML.UsuarioGestora = string.Empty;
            objDML.SenhaGestora = string.Empty;

            //Incluindo o Empregador
            int retVal = objDAO.IncluirEmpregador(objDML, pUsuario);
            // Card data is optional. When it is given, its CodigoEmpregador is overwritten with
            // the value the insert returned, so any code the caller put there is discarded. For
            // example, if the insert returns 57, the card row is written with employer 57.
            if (pDadosCartao != null)
            {
                //Vai incluir os dados referente ao empregador em EmpregadoresCartoes
                pDadosCartao.CodigoEmpregador = retVal;
                // This call runs only after the employer insert has returned its code, because the
                // card row needs that code.
                objDAO.IncluirEmpregadorCartao(pDadosCartao);
            }
            // The dispatcher's insert result is returned whether or not the card step ran.
            return retVal;
        }

        /// <summary>
        /// Método responsável por alterar um Empregador no banco de dados com os dados da View
        /// </summary>
        /// <param name="pCodigoEmpregador"></param>
        /// <param name="pLayoutConsig"></param>
        /// <param name="pNomeEmpregador"></param>
        /// <param name="pCNPJ"></param>
        /// <param name="pValorMinimoParcela"></param>
        /// <param name="pValorMinimoSaque"></param>
        /// <param name="pDiaCorte"></param>
        /// <param name="pDiaVencimento"></param>
        /// <param name="pFaixaCarencia"></param>
        /// <param name="pConsultaMargem"></param>
        /// <param name="pReservaMargem"></param>
        /// <param name="pTamanhoMatricula"></param>
        /// <param name="pCodigoBanco"></param>
        /// <param name="pPossuiMargemExclusiva"></param>
        /// <param name="pDadosCartao"></param>
        /// <param name="pUtilizarPoliticaIdadeDoProduto"></param>
        /// <param name="pPoliticaIdade"></param>
        /// <param name="pCodigoConvenio"></param>
        /// <param name="pTipoAverbacao"></param>
        /// <param name="pTipoDiaVencimento"></param>
        /// <param name="pDiaRepasse"></param>
        /// <param name="pQtdeContratos"></param>
        /// <param name="pTipoQtdeContratos"></param>
        /// <param name="pCompletarMatricula"></param>
        /// <param name="pUsuario"></param>
        /// <param name="pQuantidadeDeServidores"></param>
        /// <param name="pVlrNotifLimite"></param>
        /// <param name="pVlrLimite"></param>
        /// <param name="pDtVctoLimite"></param>
        /// <param name="pCampoCalculoManual"></param>
        /// <param name="pCodigoConvenioBritetec"></param>
        /// <param name="tipoCalculoConvenio"></param>
        /// <param name="dadosConsignacao"></param>
        /// <param name="pCodigoGerenteComercial"></param>
        public void AlterarEmpregador(string pCodigoEmpregador, LayoutConsignacao pLayoutConsig, string pNomeEmpregador, string pCNPJ, double pValorMinimoParcela, double pValorMinimoSaque, int pDiaCorte,
                                      int pDiaVencimento, int pFaixaCarencia, bool pConsultaMargem, bool pReservaMargem, int pTamanhoMatricula, string pCodigoBanco,
                                      bool pPossuiMargemExclusiva, EmpregadorCartao pDadosCartao, bool pUtilizarPoliticaIdadeDoProduto, List<ProdutoIdade> pPoliticaIdade, string pCodigoConvenio, TipoAverbacaoEmpregador pTipoAverbacao,
                                      string pTipoDiaVencimento, int pDiaRepasse, int pQtdeContratos, TipoQuantidadeDeOperacoes pTipoQtdeContratos, bool pCompletarMatricula, int pUsuario,
                                      int pQuantidadeDeServidores, double pVlrNotifLimite, double pVlrLimite, DateTime pDtVctoLimite, bool pCampoCalculoManual, int pCodigoConvenioBritetec,
                                      TipoCalculoConvenio tipoCalculoConvenio, List<DadosConsignacao> dadosConsignacao, Boolean pPossRemConsig, int pCodigoGerenteComercial)
        {
            // The shape matches the insert method, but here the record is picked out by the code
            // passed as text.
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            // The mapping matches the insert path field for field, plus Codigo taken as text.
            Empregador objDML = new Empregador
            {
                Codigo = pCodigoEmpregador,
                LayoutConsig = pLayoutConsig,
                NomeEmpregador = pNomeEmpregador,
                CNPJ = pCNPJ,
                ValorMinimoParcela = pValorMinimoParcela,
                ValorMinimoSaque = pValorMinimoSaque,
                DiaCorte = pDiaCorte,
                DiaRepasse = pDiaRepasse,
                DiaVencimento = pDiaVencimento,
                FaixaDeCarencia = pFaixaCarencia,
                PossuiConsultaMargem = pConsultaMargem,
                PossuiReservaMargem = pReservaMargem,
                PossuiMargemExclusiva = pPossuiMargemExclusiva,
                TamanhoMatricula = pTamanhoMatricula,
                CodigoExterno = pCodigoBanco,
                UtilizarPoliticaDeIdadeDoProduto = pUtilizarPoliticaIdadeDoProduto,
                LimitesIdade = pPoliticaIdade,
                CodigoConvenio = pCodigoConvenio,
                TipoAverbacaoEmpregador = pTipoAverbacao,
                TipoDiaVencimento = pTipoDiaVencimento,
                QuantidadeDeContratos = pQtdeContratos,
                TipoDeQuantidadeDeOperacoes = pTipoQtdeContratos,
                CompletarMatricula = pCompletarMatricula,
                QuantidadeDeServidores = pQuantidadeDeServidores,
                CalculoManual = pCampoCalculoManual,
                CodigoConvenioBritetec = pCodigoConvenioBritetec,
                ValorNotificacaoLimite = pVlrNotifLimite,
                ValorLimite = pVlrLimite,
                DataVencimentoLimite = pDtVctoLimite,
                TipoCalculoConvenio = tipoCalculoConvenio,
                DadosConsignacao = dadosConsignacao,
                PossuiRemessaConsignacao = pPossRemConsig,
                CodigoGerenteComercial = pCodigoGerenteComercial
            };

            // This null-to-empty pass is identical to the one in IncluirEmpregador. A change to
            // either block leaves the two paths writing different values unless both are edited.
            if (objDML.DadosConsignacao != null)
            {
                foreach (var item in objDML.DadosConsignacao)
                {
                    item.CodVerba = item.CodVerba ?? string.Empty;
                    item.CodServico = item.CodServico ?? string.Empty;
                    item.CodConvenio = item.CodConvenio ?? string.Empty;
                    item.CodCliente = item.CodCliente ?? string.Empty;
                    item.UsuarioConvenio = item.UsuarioConvenio ?? string.Empty;
                    item.SenhaConvenio = item.SenhaConvenio ?? string.Empty;
                    item.CodExtra = item.CodExtra ?? string.Empty;
                    item.ParamExtra = item.ParamExtra ?? string.Empty;
                    item.ValorExtra = item.ValorExtra ?? string.Empty;
                }
            }

            // These fields are blanked on update as well, so any values already stored for them
            // receive empty text whenever the dispatcher writes them.
            objDML.ProcessadoraMargem = string.Empty;
            objDML.CodigoVerba = string.Empty;
            objDML.CodigoServico = string.Empty;
            objDML.CodigoCliente = string.Empty;
            objDML.CodigoExtra = string.Empty;
            objDML.ParametroExtra = string.Empty;
            objDML.UsuarioGestora = string.Empty;
            objDML.SenhaGestora = string.Empty;

            //Alterando o Empregador
            objDAO.AlterarEmpregador(objDML, pUsuario);
            // Unlike the insert path, this one does not set pDadosCartao.CodigoEmpregador. The
            // dispatcher receives whatever employer code the caller already placed on the card
            // object, through the same include call the insert uses.
            if (pDadosCartao != null)
            {
                //Vai alterar os dados referente ao empregador em EmpregadoresCartoes
                objDAO.IncluirEmpregadorCartao(pDadosCartao);
            }
        }

        /// <summary>
        /// Método responsável em consultar uma lista de Empregadores
        /// </summary>
        /// <param name="pSituacao"></param>
        /// <param name="pLoginUsuario"></param>
        /// <returns></returns>
        public Empregadores ConsultarListaEmpregador(TipoSituacao pSituacao, string pLoginUsuario)
        {
            // Filters by situation and user login; the result is the dispatcher's collection,
            // returned unchanged.
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            return (objDAO.ConsultarListaEmpregador(pSituacao, pLoginUsuario));
        }

        public Empregadores ConsultarListaEmpregadorPorNome(TipoSituacao pSituacao, string pLoginUsuario, string pNomeEmpr)
        {
            // The same query as above with an added name filter, passed through unchanged.
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            return objDAO.ConsultarListaEmpregadorPorNome(pSituacao, pLoginUsuario, pNomeEmpr);
        }

        /// <summary>
        /// Método responsável em realizar uma busca paginado de Empregadores
        /// </summary>
        /// <param name="pFiltroNome"></param>
        /// <param name="pStartRow"></param>
        /// <param name="pMaxRows"></param>
        /// <returns></returns>
        public Empregadores ConsultarEmpregador_ListaPaginada(string pFiltroNome, int pStartRow, int pMaxRows)
        {
            // pStartRow and pMaxRows reach the dispatcher unchanged. Pair this with
            // ConsultarEmpregador_QtdListaPaginada and the same pFiltroNome to page through
            // results.
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            return objDAO.ConsultarEmpregador_ListaPaginada(pFiltroNome, pStartRow, pMaxRows);
        }

        /// <summary>
        /// Método responsável em retornar a quantidade total de registros de Empregadores que foram listados na paginação
        /// </summary>
        /// <param name="pFiltroNome"></param>
        /// <returns></returns>
        public int ConsultarEmpregador_QtdListaPaginada(string pFiltroNome)
        {
            // Returns the total for the same name filter used by the paged list. For example, a
            // count of 45 at 20 rows per page gives 3 pages for a caller.
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            return objDAO.ConsultarEmpregador_QtdListaPaginada(pFiltroNome);
        }

        /// <summary>
        /// Método responsável em Consultar um Empregador no banco de dados
        /// </summary>
        /// <param name="pCodigoEmpregador"></param>
        /// <returns></returns>
        public Empregador ConsultarEmpregador(int pCodigoEmpregador)
        {
            // Looks up a single employer by its numeric code.
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            return objDAO.ConsultarEmpregador(pCodigoEmpregador);
        }

        public Empregadores ConsultarEmpregadorCodExterno(string pCodigoExterno)
        {
            // Searches by the external code that the insert stores from pCodigoBanco. The result
            // is the collection type, not a single Empregador.
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            return objDAO.ConsultarEmpregadorCodExterno(pCodigoExterno);
        }

        /// <summary>
        /// Método responsável em consultar a descrição de um empregador
        /// </summary>
        /// <param name="pCodigoEmpregador"></param>
        /// <returns></returns>
        public string ConsultarDescricaoEmpregador(int pCodigoEmpregador)
        {
            // Returns only the descriptive text for the given employer code.
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            return objDAO.ConsultarDescricaoEmpregador(pCodigoEmpregador);
        }
        /// <summary>
        /// Método responsável em Alterar o status do Empregador
        /// </summary>
        /// <param name="pCodigoEmpregador"></param>
        /// <param name="pStatus"></param>
        public void AlterarStatus(int pCodigoEmpregador, TipoSituacao pStatus)
        {
            // Changes only the situation; nothing else on the record is edited here.
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            objDAO.AlterarStatus(pCodigoEmpregador, pStatus);
        }
        /// <summary>
        /// Método responsável em Incluir uma Promotora a emprgador existente
        /// </summary>
        /// <param name="pCodigoEmpregador"></param>
        /// <param name="pCodigoPromotora"></param>
        /// <param name="pConsultaMargem"></param>
        /// <param name="pReservaMargem"></param>
        public void IncluirPromotoraEmpregador(int pCodigoPromotora, int pCodigoEmpregador, bool pConsultaMargem, bool pReservaMargem)
        {
            // Writes one promoter–employer link with its margin-inquiry and margin-reservation
            // flags. Note that the promoter code comes first in the parameter order.
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            objDAO.IncluirPromotoraEmpregador(pCodigoPromotora, pCodigoEmpregador, pConsultaMargem, pReservaMargem);
        }
        /// <summary>
        /// Método responsavel em Consultar a lista de Promotoras do Empregador
        /// </summary>
        /// <param name="pLoginUsuario"></param>
        /// <param name="pTipoConsulta"></param>
        /// <param name="pCodigo"></param>
        /// <returns></returns>
        public EmpregadorPromotoras ConsultarPromotoraEmpregador(String pLoginUsuario, TipoConsultaEmpregador pTipoConsulta, Int32 pCodigo)
        {
            // pTipoConsulta tells the dispatcher how to read pCodigo; it is passed through along
            // with the user login.
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            return (objDAO.ConsultarPromotoraEmpregador(pLoginUsuario, pTipoConsulta, pCodigo));
        }

        /// <summary>
        /// This overload fetches links by an explicit employer and promoter pair instead of a query
        /// type.
        /// </summary>
        public EmpregadorPromotoras ConsultarPromotoraEmpregador(Int32 pCodigoEmpregador, Int32 pCodigoPromotora)
        {
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            return objDAO.ConsultarPromotoraEmpregador(pCodigoEmpregador, pCodigoPromotora);
        }

        /// <summary>
        /// The list form of the promoter query, filtered by situation.
        /// </summary>
        public EmpregadorPromotoras ConsultarPromotoraEmpregador_Lista(TipoConsultaEmpregador pTipoConsulta, int pCodigo, TipoSituacao pStatus)
        {
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            return objDAO.ConsultarPromotoraEmpregador_Lista(pTipoConsulta, pCodigo, pStatus);
        }

        /// <summary>
        /// Same as the list form, with an added employer name filter.
        /// </summary>
        public EmpregadorPromotoras ConsultarPromotoraEmpregadorPorNome(TipoConsultaEmpregador pTipoConsulta, int pCodigo, TipoSituacao pStatus, string pNomeEmpr)
        {
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            return objDAO.ConsultarPromotoraEmpregadorPorNome(pTipoConsulta, pCodigo, pStatus, pNomeEmpr);
        }

        /// <summary>
        /// Union links for an employer or a union, chosen by pTipoConsulta and filtered by
        /// situation.
        /// </summary>
        public EmpregadorSindicatos ConsultarSindicatoEmpregador_Lista(TipoConsultaEmpregador pTipoConsulta, int pCodigo, TipoSituacao pStatus)
        {
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            return objDAO.ConsultarSindicatoEmpregador_Lista(pTipoConsulta, pCodigo, pStatus);
        }

        /// <summary>
        /// Replaces every promoter link on one side, either an employer's promoters or a promoter's
        /// employers, with the contents of pLista as a single transaction.
        /// </summary>
        public void AtualizarListaEmpregadorPromotora(TipoConsultaEmpregador pTipoLista, int pCodigo, EmpregadorPromotoras pLista,
                                                      string pIPlogado, int pCodigoUsuario)
        {
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            // objDAO is registered with the transactional dispatcher before BeginTrans, so its
            // delete and insert calls below run inside the transaction opened next.
            DispatcherTransacionalJD objConnectionTransacionalCartao = new DispatcherTransacionalJD();

            // Registration comes first and the transaction opens second; the statements below rely
            // on this order.
            objConnectionTransacionalCartao.AddDispatcher(objDAO);
            objConnectionTransacionalCartao.BeginTrans();

            try
            {
                // A transaction-extract entry is recorded first, and its code is passed to the
                // delete call so that the removal is tied to this logged change.
                BoExtratoTransacao boAcesso = new BoExtratoTransacao(BPOAcesso.DML.TiposAcesso.TipoProduto.BOCartao);
                int codigoExtratoTransacao = boAcesso.IncluirExtratoTransacao(pIPlogado, pCodigoUsuario, RotinaTransacao.AlterarEmpregador);

                // pTipoLista decides what is cleared. For Empregador, all promoters of employer
                // pCodigo are removed; for Promotora, all employers of promoter pCodigo are
                // removed. For any other value nothing is deleted and the items are only added.
                if (pTipoLista == TipoConsultaEmpregador.Empregador)
                {
                    objDAO.ExcluirPromotorasDoEmpregador(pCodigo, codigoExtratoTransacao);
                }
                else if (pTipoLista == TipoConsultaEmpregador.Promotora)
                {
                    objDAO.ExcluirEmpregadoresDaPromotora(pCodigo, codigoExtratoTransacao);
                }

                // Each item is inserted with its own promoter and employer codes and flags;
                // pCodigo is not checked against them. An empty list leaves the side with no links
                // at all once the commit runs.
                foreach (var item in pLista)
                {
                    objDAO.IncluirPromotoraEmpregador(item.CodigoPromotora, item.CodigoEmpregador, item.PossuiConsultaMargem, item.PossuiReservaMargem);
                }

                // The commit is reached only when the extract entry, the delete and every insert
                // have completed without throwing.
                objConnectionTransacionalCartao.Commit();
            }
            catch (Exception ex)
            {
                // On any error the transaction is rolled back and a new Exception carrying the
                // prefixed message is thrown. The original exception is not attached as its inner
                // exception.
                objConnectionTransacionalCartao.Rollback();
                throw new Exception("Erro na atualização da lista: " + ex.Message);
            }
        }

        /// <summary>
        /// The union version of the list replacement. It follows the same delete-then-insert order
        /// inside one transaction, but records no transaction-extract entry.
        /// </summary>
        public void AtualizarListaEmpregadorSindicato(TipoConsultaEmpregador pTipoLista, int pCodigo, EmpregadorSindicatos pLista)
        {
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            DispatcherTransacionalJD objConnectionTransacionalCartao = new DispatcherTransacionalJD();

            // The dispatcher is registered before the transaction begins, as in the promoter
            // version, so its calls share that transaction.
            objConnectionTransacionalCartao.AddDispatcher(objDAO);
            objConnectionTransacionalCartao.BeginTrans();

            try
            {
                // Empregador clears the unions of employer pCodigo, and Sindicato clears the
                // employers of union pCodigo. Any other value deletes nothing.
                if (pTipoLista == TipoConsultaEmpregador.Empregador)
                {
                    objDAO.ExcluirSindicatosDoEmpregador(pCodigo);
                }
                else if (pTipoLista == TipoConsultaEmpregador.Sindicato)
                {
                    objDAO.ExcluirEmpregadoresDoSindicato(pCodigo);
                }

                // Each item is inserted from its own union and employer codes, whatever the value
                // of pCodigo.
                foreach (var item in pLista)
                {
                    objDAO.IncluirSindicatoEmpregador(item.CodigoSindicato, item.CodigoEmpregador);
                }

                objConnectionTransacionalCartao.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back and rethrows with the same prefix as the promoter method, again
                // without the inner exception.
                objConnectionTransacionalCartao.Rollback();
                throw new Exception("Erro na atualização da lista: " + ex.Message);
            }
        }

        /// <summary>
        /// This method satisfies IExtrairDadosCSV, and the data set comes straight from the
        /// dispatcher for the given login.
        /// </summary>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            DispatcherEmpregador objDAO = new DispatcherEmpregador();
            return objDAO.GetDataSetToCSV(pLoginUsuario);
        }

        /// <summary>
        /// Returns false when the limit due date is earlier than today, or when a nonzero limit has
        /// already been reached. A null argument throws instead of returning.
        /// </summary>
        public bool EmpregadorPossuiLimite(Empregador pEmpregador)
        {
            bool retVal = true;
            if (pEmpregador == null)
            {
                retVal = false;
                throw (new Exception("Objeto Empregador está nulo para consulta de limite!"));
            }

            // A due date equal to today still counts as valid, because only a strictly earlier
            // date fails. When the date has passed, the balance query is skipped.
            if (pEmpregador.DataVencimentoLimite < DateTime.Today)
                retVal = false;
            else
            {
                // Codigo is text and is converted here, so a code that is not numeric makes
                // Convert.ToInt32 throw before any query runs.
                double vlrContratos = new DispatcherEmpregador().ConsultarLimiteSaldo(Convert.ToInt32(pEmpregador.Codigo));
                // A ValorLimite of 0 means no cap, so only a positive limit is compared. For
                // example, with a limit of 10000, a balance of 10000 returns false and 9999.99
                // returns true.
                if (pEmpregador.ValorLimite != 0 && vlrContratos >= pEmpregador.ValorLimite)
                    retVal = false;
            }
            return retVal;
        }

        public double ConsultarLimiteSaldo(int pCodigoEmpregador)
        {
            // Gives the raw balance that the limit check compares with ValorLimite, without the
            // due-date rule.
            return new DispatcherEmpregador().ConsultarLimiteSaldo(pCodigoEmpregador);
        }
        #endregion
    }
}
