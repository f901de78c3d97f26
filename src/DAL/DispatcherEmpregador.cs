/*
 * Reads and writes employer records, plus their age limits, card settings, consignment data,
 * NeoConsig data and links to promotoras and sindicatos, through stored procedures called via
 * AcessoTabelasJD. Writes build an object array of values and call ExecutarRequisicao; where the
 * last slot is an output, they read it back from the same array, which is passed by ref. Reads
 * call ObterRegistros and turn each DataRow into a domain object through the private
 * PreencherDataSet methods. Saving an employer is a fixed sequence: the main record, then the age
 * limits, then the consignment rows are excluded and reinserted. ConsultarEmpregador rebuilds the
 * same pieces with separate lookups.
 */
using TELVOVIO.BPOCartao.DML;

using TELVOVIO.BPOPadrao.Interfaces;

using TELVOVIO.Util;

using System;

using System.Collections.Generic;

using System.Data;

using System.Linq;


namespace TELVOVIO.BPOCartao.DAL

{

    /// <summary>

    /// Implementação do repositoŕio de Empregador

    /// </summary>

    class DispatcherEmpregador : DispatcherBaseJD, IExtrairDadosCSV, IDispatcherEmpregador

    {

        #region Nome das procedures

        /// <summary>
        /// Stored procedure names used by the methods below. The object arrays built for them hold
        /// bare values with no parameter names, so each array's element order has to follow the
        /// order its procedure expects.
        /// </summary>
        const string PROC_EMPREGADOR_INCLUIR                = "JD_SP_EMPREGADOR_INCLUIR_V18";

        const string PROC_EMPREGADOR_CARTAO_INCLUIR         = "JD_SP_EMPREGADOR_CARTAO_INCLUIR";

        const string PROC_EMPREGADOR_ALTERAR                = "JD_SP_EMPREGADOR_ALTERAR_V17";

        const string PROC_EMPREGADOR_CONSULTA_PAGINADA      = "JD_SP_EMPREGADORCONSULTA_PAG_V17";

        const string PROC_EMPREGADOR_CONSULTA               = "JD_SP_EMPREGADOR_CONSULTA_V16";

        const string PROC_EMPREGADOR_CONSULTA_CODEXT        = "JD_SP_EMPREGADOR_CONSULTA_CODEXT_V15";

        const string PROC_EMPREGADOR_CONSULTA_DESCRICAO     = "JD_SP_EMPREGADOR_CONSULTA_DESCRICAO";

        const string PROC_EMPREGADOR_CARTAO_CONSULTA        = "JD_SP_EMPREGADOR_CARTAO_CONSULTA";

        const string PROC_EMPREGADOR_ALTERARSTATUS          = "JD_SP_EMPREGADOR_ALTERAR_V4STATUS";

        const string PROC_EMPREGADOR_LISTA                  = "JD_SP_EMPREGADOR_LISTA_V16";

        const string PROC_EMPREGADOR_LISTA_POR_NOME         = "JD_SP_EMPREGADOR_LISTA_POR_NOME_V3";

        const string PROC_EMPREGADOR_CONSULTA_LIMITE_SALDO  = "JD_SP_EMPREGADOR_CONSULTA_LIMITE_SALDO_V1";

        const string PROC_EMPREGADOR_DATASET_CSV            = "JD_SP_EMPREGADOR_DATASET_CSV_V4";



        const string PROC_PROMOTORAEMPREGADOR_INCLUIR               = "JD_SP_PROMOTORAEMPREGADOR_INCLUIR";

        const string PROC_PROMOTORAEMPREGADOR_EXCLUIR_PROMOTORA     = "JD_SP_PROMOTORAEMPREGADOR_EXCLUIR_PROMOTORA_V2";

        const string PROC_PROMOTORAEMPREGADOR_EXCLUIR_EMPREGADOR    = "JD_SP_PROMOTORAEMPREGADOR_EXCLUIR_EMPREGADOR_V2";

        const string PROC_PROMOTORAEMPREGADOR_CONSULTA_USUARIO      = "JD_SP_PROMOTORAEMPREGADOR_CONSULTA_USUARIO_V2";

        const string PROC_PROMOTORAEMPREGADOR_VALIDAR               = "JD_SP_PROMOTORAEMPREGADOR_VALIDAR";

        const string PROC_PROMOTORAEMPREGADOR_LISTA                 = "JD_SP_PROMOTORAEMPREGADOR_LISTA_V3";

        const string PROC_PROMOTORAEMPREGADOR_POR_NOME              = "JD_SP_PROMOTORAEMPREGADOR_POR_NOME_V1";



        const string PROC_EMPREGADOR_IDADE_INCLUIR          = "JD_SP_EMPREGADOR_IDADE_INCLUIR";

        const string PROC_EMPREGADOR_IDADE_EXCLUIR          = "JD_SP_EMPREGADOR_IDADE_EXCLUIR";



        const string PROC_SINDICATOEMPREGADOR_INCLUIR                 = "JD_SP_SINDICATOEMPREGADOR_INCLUIR";

        const string PROC_SINDICATOEMPREGADOR_LISTA                   = "JD_SP_SINDICATOEMPREGADOR_LISTA";

        const string PROC_SINTICATOEMPREGADOR_EXCLUIR_SINDICATO       = "JD_SP_SINDICATOEMPREGADOR_EXCLUIR_SINDICATO";

        const string PROC_SINTICATOEMPREGADOR_EXCLUIR_EMPREGADOR      = "JD_SP_SINDICATOEMPREGADOR_EXCLUIR_EMPREGADOR";

        const string PROC_EMPREGADOR_DADOS_NEOCONSIG_INCLUIR          = "JD_SP_EMPREGADOR_DADOS_NEOCONSIG_INCLUIR_V1";

        const string PROC_EMPREGADOR_DADOS_NEOCONSIG_EXCLUIR          = "JD_SP_EMPREGADOR_DADOS_NEOCONSIG_EXCLUIR_V1";

        const string PROC_EMPREGADOR_DADOS_NEOCONSIG_CONSULTAR        = "JD_SP_EMPREGADOR_DADOS_NEOCONSIG_CONSULTAR_V1";

        const string PROC_EMPREGADOR_DADOS_CONSIGNACAO_INCLUIR        = "JD_SP_EMPREGADOR_DADOS_CONSIGNACAO_INCLUIR_V1";

        const string PROC_EMPREGADOR_DADOS_CONSIGNACAO_EXCLUIR        = "JD_SP_EMPREGADOR_DADOS_CONSIGNACAO_EXCLUIR_V1";

        const string PROC_EMPREGADOR_DADOS_CONSIGNACAO_CONSULTAR      = "JD_SP_EMPREGADOR_DADOS_CONSIGNACAO_CONSULTAR_V1";

        #endregion



        #region Métodos de acesso ao banco de dados


        /// <summary>

        /// Inclui o registro do empregador no banco

        /// </summary>

        /// <param name="pEmpr">Dados do empregador</param>

        /// <param name="pUsuario">Usuario</param>

        /// <returns>Código do novo empregador</returns>

        public int IncluirEmpregador(Empregador pEmpr, int pUsuario)

        {

            // Booleans go out as "S"/"N" and enums go through the TiposCartao converters.
            // CodigoGerenteComercial has three cases: a value of 0 is sent as DBNull, no value
            // boxes to a null reference, and any other number is sent as is (for example 0 gives
            // DBNull and 7 gives 7). The trailing 0 is a placeholder slot that holds the new
            // employer code after the call.
            object[] pParams =

            {

                TiposCartao.ConverterLayoutConsignacao(pEmpr.LayoutConsig),

                pEmpr.NomeEmpregador,

                pEmpr.ValorMinimoParcela,

                pEmpr.ValorMinimoSaque,

                pEmpr.DiaCorte,

                pEmpr.DiaVencimento,

                pEmpr.FaixaDeCarencia,

                pEmpr.PossuiConsultaMargem ? "S" : "N",

                pEmpr.PossuiReservaMargem ? "S" : "N",

                pEmpr.TamanhoMatricula,

                pEmpr.CodigoExterno,

                pEmpr.PossuiMargemExclusiva ? "S" : "N",

                pEmpr.UtilizarPoliticaDeIdadeDoProduto ? "S" : "N",

                pEmpr.CodigoConvenio,

                pEmpr.CNPJ,

                TiposCartao.ConverterTipoAverbacaoEmpregador(pEmpr.TipoAverbacaoEmpregador),

                pEmpr.TipoDiaVencimento,

                pEmpr.DiaRepasse,

                pEmpr.QuantidadeDeContratos,

                TiposCartao.ConverterTipoQuantidadeDeOperacoes(pEmpr.TipoDeQuantidadeDeOperacoes),

                pEmpr.ProcessadoraMargem,

                pEmpr.CodigoVerba,

                pEmpr.CodigoServico,

                pEmpr.CodigoCliente,

                pEmpr.CodigoExtra,

                pEmpr.ParametroExtra,

                pEmpr.CompletarMatricula ? "S" : "N",

                pUsuario,

                pEmpr.QuantidadeDeServidores,

                pEmpr.ValorNotificacaoLimite,

                pEmpr.ValorLimite,

                pEmpr.DataVencimentoLimite,

                pEmpr.CalculoManual ? "S" : "N",

                pEmpr.CodigoConvenioBritetec,

                Convert.ToInt32(TiposCartao.ConverterTipoCalculoConvenio(pEmpr.TipoCalculoConvenio)),

                pEmpr.UsuarioGestora,

                pEmpr.SenhaGestora,

                pEmpr.PossuiRemessaConsignacao,

                pEmpr.CodigoGerenteComercial.GetValueOrDefault() == 0 && pEmpr.CodigoGerenteComercial.HasValue ? (object)System.DBNull.Value  : pEmpr.CodigoGerenteComercial,

                0

            };



            // pParams is passed by ref, so the output value written by the call can be read back
            // from the same array afterwards.
            AcessoTabelasJD.ExecutarRequisicao(PROC_EMPREGADOR_INCLUIR, ref pParams);

            // The new employer code is read from the last slot, the one that held the trailing 0
            // placeholder. If the call leaves 345 there, 345 is the code used for the child rows
            // below and the value returned.
            int empregador = Convert.ToInt32(pParams[pParams.Length - 1]);



            // A null LimitesIdade skips the age-limit inserts entirely. An empty list gets through
            // the check but inserts nothing.
            if (pEmpr.LimitesIdade != null)

            {

                foreach (var limite in pEmpr.LimitesIdade)

                {

                    // pParams is reused with a fresh four-element array for each limit, keyed by
                    // the code just returned rather than by pEmpr.Codigo, which is not known yet
                    // for a new record.
                    pParams = new object[]

                    {

                        empregador,

                        limite.IdadeMaxima,

                        limite.FatorRMC,

                        limite.ValorMaximoOperacao,

                    };



                    // One insert call is made per limit, in list order. Nothing is excluded first
                    // because the employer has only just been created.
                    AcessoTabelasJD.ExecutarRequisicao(PROC_EMPREGADOR_IDADE_INCLUIR, ref pParams);

                }

            }

            // Exclusion runs before the insert, as it does in AlterarEmpregador, so both paths run
            // the same exclude-then-insert sequence for consignment data.
            ExcluirDadosConsignacao(empregador);

            // A null or empty DadosConsignacao returns inside the called method without inserting
            // anything.
            IncluirEmpregadorDadosConsignacao(empregador, pEmpr.DadosConsignacao);



            return empregador;

        }



        /// <summary>
        /// Card settings are sent in a single call. PossuiAnuidade travels as its own "S"/"N" flag,
        /// but PreencherDataSetEmpregadorCartao rebuilds it from ValorAnuidade &gt; 0 on read. A
        /// true flag saved with a value of 0 therefore reads back as false.
        /// </summary>
        public void IncluirEmpregadorCartao(EmpregadorCartao pEmpr)

        {

            object[] pParams =

            {

                pEmpr.CodigoEmpregador,

                pEmpr.ValorTarifaCartao,

                pEmpr.PorcentagemRMC,

                pEmpr.DiaCorteFatura,

                pEmpr.DiaCortePrevia,

                pEmpr.PossuiAnuidade ? "S" : "N",

                pEmpr.ValorAnuidade

            };



            // No output slot here, so nothing is read back from pParams.
            AcessoTabelasJD.ExecutarRequisicao(PROC_EMPREGADOR_CARTAO_INCLUIR, ref pParams);

        }



        /// <summary>

        /// Alterar o registro do empregador no banco

        /// </summary>

        /// <param name="pEmpr">Dados do empregador</param>

        /// <param name="pUsuario">Usuario</param>

        public void AlterarEmpregador(Empregador pEmpr, int pUsuario)

        {

            // Codigo comes first and there is no output slot. The order also differs from
            // IncluirEmpregador: here PossuiMargemExclusiva comes right after PossuiReservaMargem,
            // ahead of TamanhoMatricula and CodigoExterno. The two arrays cannot be shared or
            // reordered independently of their procedures. CodigoGerenteComercial uses the same
            // 0-to-DBNull rule as on insert.
            object[] pParams =

            {

                pEmpr.Codigo,

                TiposCartao.ConverterLayoutConsignacao(pEmpr.LayoutConsig),

                pEmpr.NomeEmpregador,

                pEmpr.ValorMinimoParcela,

                pEmpr.ValorMinimoSaque,

                pEmpr.DiaCorte,

                pEmpr.DiaVencimento,

                pEmpr.FaixaDeCarencia,

                pEmpr.PossuiConsultaMargem ? "S" : "N",

                pEmpr.PossuiReservaMargem ? "S" : "N",

                pEmpr.PossuiMargemExclusiva ? "S" : "N",

                pEmpr.TamanhoMatricula,

                pEmpr.CodigoExterno,

                pEmpr.UtilizarPoliticaDeIdadeDoProduto ? "S" : "N",

                pEmpr.CodigoConvenio,

                pEmpr.CNPJ,

                TiposCartao.ConverterTipoAverbacaoEmpregador(pEmpr.TipoAverbacaoEmpregador),

                pEmpr.TipoDiaVencimento,

                pEmpr.DiaRepasse,

                pEmpr.QuantidadeDeContratos,

                TiposCartao.ConverterTipoQuantidadeDeOperacoes(pEmpr.TipoDeQuantidadeDeOperacoes),

                pEmpr.ProcessadoraMargem,

                pEmpr.CodigoVerba,

                pEmpr.CodigoServico,

                pEmpr.CodigoCliente,

                pEmpr.CodigoExtra,

                pEmpr.ParametroExtra,

                pEmpr.CompletarMatricula ? "S" : "N",

                pUsuario,

                pEmpr.QuantidadeDeServidores,

                pEmpr.ValorNotificacaoLimite,

                pEmpr.ValorLimite,

                pEmpr.DataVencimentoLimite,

                pEmpr.CalculoManual ? "S" : "N",

                pEmpr.CodigoConvenioBritetec,

                Convert.ToInt32(TiposCartao.ConverterTipoCalculoConvenio(pEmpr.TipoCalculoConvenio)),

                pEmpr.UsuarioGestora,

                pEmpr.SenhaGestora,

                pEmpr.PossuiRemessaConsignacao,

                pEmpr.CodigoGerenteComercial.GetValueOrDefault() == 0 && pEmpr.CodigoGerenteComercial.HasValue ? (object)System.DBNull.Value : pEmpr.CodigoGerenteComercial

            };



            // The main record is updated first, and the child data below is then rewritten for the
            // same Codigo.
            AcessoTabelasJD.ExecutarRequisicao(PROC_EMPREGADOR_ALTERAR, ref pParams);

            // pParams is replaced with a one-element array holding only the employer code, for the
            // age-limit exclusion.
            pParams = new object[]

            {

                    pEmpr.Codigo

            };

            // All age limits of the employer are excluded before the list is reinserted, so the
            // saved limits end up matching LimitesIdade. A null or empty list leaves the employer
            // with none.
            AcessoTabelasJD.ExecutarRequisicao(PROC_EMPREGADOR_IDADE_EXCLUIR, ref pParams);

            if (pEmpr.LimitesIdade != null)

            {

                foreach (var limite in pEmpr.LimitesIdade)

                {

                    // These inserts key on pEmpr.Codigo because an existing employer already has
                    // its code, unlike the insert path, which uses the returned value.
                    pParams = new object[]

                    {

                pEmpr.Codigo,

                limite.IdadeMaxima,

                limite.FatorRMC,

                limite.ValorMaximoOperacao,

                     };



                    // One insert call is made per limit, in list order.
                    AcessoTabelasJD.ExecutarRequisicao(PROC_EMPREGADOR_IDADE_INCLUIR, ref pParams);

                }

            }

            // Codigo goes through Convert.ToInt32 because the consignment methods take an int
            // code. The exclusion runs even when DadosConsignacao is null or empty, which leaves
            // the employer with no consignment rows.
            ExcluirDadosConsignacao(Convert.ToInt32(pEmpr.Codigo));

            // Reinserts each DadosConsignacao item after the exclusion above, so the stored rows
            // match the list.
            IncluirEmpregadorDadosConsignacao(Convert.ToInt32(pEmpr.Codigo), pEmpr.DadosConsignacao);

        }

        




        /// <summary>

        /// Recebe de parâmetro a opção de consulta...

        /// 1 - Todos, 2 - Ativos, 3 - Inativos

        /// </summary>

        /// <param name="pSituacao">Tipo de consulta</param>

        /// <returns></returns>

        public Empregadores ConsultarListaEmpregador(TiposCartao.TipoSituacao pSituacao, string pLoginUsuario)

        {

            // Unlike the paginated and external-code lookups, this one returns an empty collection
            // rather than null when nothing matches.
            Empregadores colEmpr = new Empregadores();



            // The situation enum goes through TiposCartao.ConverterTipoSituacao before it is sent,
            // and the login restricts the list to that user's employers.
            object[] pParams = new object[]

            {

                TiposCartao.ConverterTipoSituacao(pSituacao),

                pLoginUsuario

            };



            // Only the first table of the result is used.
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_EMPREGADOR_LISTA, ref pParams);



            // Both the table count and the row count are checked, so an empty result falls through
            // to the empty collection.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)

            {

                foreach (DataRow dr in ds.Tables[0].Rows)

                    colEmpr.Add(PreencherDataSetEmpregador(dr));

            }



            return colEmpr;

        }


        /// <summary>
        /// Same as ConsultarListaEmpregador, with an extra name filter sent as the third parameter.
        /// It also returns an empty collection when there are no rows.
        /// </summary>
        public Empregadores ConsultarListaEmpregadorPorNome(TiposCartao.TipoSituacao pSituacao, string pLoginUsuario, string pNomeEmpr)

        {
            Empregadores colEmpr = new Empregadores();



            object[] pParams = new object[]

            {

                TiposCartao.ConverterTipoSituacao(pSituacao),

                pLoginUsuario,

                pNomeEmpr

            };



            // Each row is mapped with PreencherDataSetEmpregador, so the procedure must return
            // every column that method reads.
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_EMPREGADOR_LISTA_POR_NOME, ref pParams);



            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)

            {

                foreach (DataRow dr in ds.Tables[0].Rows)

                    colEmpr.Add(PreencherDataSetEmpregador(dr));

            }



            return colEmpr;

        }



        /// <summary>
        /// Returns null, not an empty collection, when the page has no rows, so callers must check
        /// for null.
        /// </summary>
        public Empregadores ConsultarEmpregador_ListaPaginada(string pFiltroNome, int pStartRow, int pMaxRows)

        {

            Empregadores colEmpr = null;



            // The "N" in the second slot together with the start row and maximum row count asks
            // the procedure for a page of rows. ConsultarEmpregador_QtdListaPaginada calls the
            // same procedure with "S" to get only the total.
            object[] pParams = new object[]

            {

                pFiltroNome,

                "N",

                pStartRow,

                pMaxRows,

                0

            };



            // The rows come back in the dataset, and the trailing 0 output slot is ignored on this
            // path.
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_EMPREGADOR_CONSULTA_PAGINADA, ref pParams);



            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)

            {

                // The collection is created only once rows exist, which is why the empty case
                // returns null.
                colEmpr = new Empregadores();

                foreach (DataRow dr in ds.Tables[0].Rows)

                    colEmpr.Add(PreencherDataSetEmpregador(dr));

            }



            return colEmpr;

        }



        /// <summary>
        /// Gets the total row count for a name filter by calling the paginated procedure with "S"
        /// and zero paging values. The count is read back from the last slot.
        /// </summary>
        public int ConsultarEmpregador_QtdListaPaginada(string pFiltroNome)

        {

            object[] pParams = new object[]

            {

                pFiltroNome,

                "S",

                0,

                0,

                0

            };



            // ExecutarRequisicao is used instead of ObterRegistros because only the output
            // parameter matters here.
            AcessoTabelasJD.ExecutarRequisicao(PROC_EMPREGADOR_CONSULTA_PAGINADA, ref pParams);



            // For a filter that matches 42 employers, the last slot holds 42 after the call, and
            // that value is returned.
            return Convert.ToInt32(pParams[pParams.Length - 1]);

        }



        /// <summary>
        /// Builds a full Empregador from four sources: table 0 gives the main row and table 1 gives
        /// the age limits, both from one call, and then separate calls fetch the card settings and
        /// consignment data. Returns null when the code has no row, and the extra calls are then
        /// skipped.
        /// </summary>
        public Empregador ConsultarEmpregador(int pCodigoEmpregador)

        {

            object[] pParams = new object[]

            {

                pCodigoEmpregador

            };



            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_EMPREGADOR_CONSULTA, ref pParams);



            Empregador emp = null;

            // Table 0 is indexed without checking the table count, so the procedure is expected to
            // return it. When a row exists, table 1 is expected as well.
            if (ds.Tables[0].Rows.Count > 0)

            {

                emp = this.PreencherDataSetEmpregador(ds.Tables[0].Rows[0]);

                // A new list is assigned even when table 1 has no rows, so a found employer always
                // has a non-null LimitesIdade.
                emp.LimitesIdade = new System.Collections.Generic.List<ProdutoIdade>();

                foreach (DataRow dr in ds.Tables[1].Rows)

                {

                    emp.LimitesIdade.Add(this.PreencherDataSetEmpregadorIdade(dr));

                }

                // Null when the employer has no card row.
                emp.CartaoConsignado = ConsultarEmpregadorCartao(pCodigoEmpregador);

                // Never null: ConsultarDadosConsignacao returns an empty list when there are no
                // rows.
                emp.DadosConsignacao = ConsultarDadosConsignacao(pCodigoEmpregador);

            }



            return emp;

        }



        /// <summary>
        /// Returns a collection because several employers can share one external code. Returns null
        /// when none match.
        /// </summary>
        public Empregadores ConsultarEmpregadorCodExterno(string pCodigoExterno)

        {

            Empregadores colEmpr = null;



            object[] pParams = new object[]

            {

                pCodigoExterno

            };



            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_EMPREGADOR_CONSULTA_CODEXT, ref pParams);



            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)

            {

                colEmpr = new Empregadores();

                foreach (DataRow dr in ds.Tables[0].Rows)

                    colEmpr.Add(PreencherDataSetEmpregador(dr));

            }



            return colEmpr;

        }



        /// <summary>
        /// The description comes back through an output parameter rather than a result table. The
        /// 80-space string is the slot the call fills, and the dataset returned by ObterRegistros
        /// is discarded.
        /// </summary>
        public string ConsultarDescricaoEmpregador(int pCodigoEmpregador)

        {

            object[] pParams = new object[]

            {

                pCodigoEmpregador,

                string.Empty.PadLeft(80, ' ')

            };



            AcessoTabelasJD.ObterRegistros(PROC_EMPREGADOR_CONSULTA_DESCRICAO, ref pParams);



            // Returns whatever the call left in the last slot. If the slot is not overwritten, the
            // 80 spaces are returned unchanged.
            return Convert.ToString(pParams[pParams.Length - 1]);

        }



        /// <summary>
        /// Private lookup used only by ConsultarEmpregador. Returns null when there is no card row.
        /// </summary>
        EmpregadorCartao ConsultarEmpregadorCartao(int pCodigoEmpregador)

        {

            object[] pParams = new object[]

            {

                pCodigoEmpregador

            };



            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_EMPREGADOR_CARTAO_CONSULTA, ref pParams);



            EmpregadorCartao cart = null;



            // Table 0 is indexed without a count check, and only the first row is mapped.
            if (ds.Tables[0].Rows.Count > 0)

            {

                cart = this.PreencherDataSetEmpregadorCartao(ds.Tables[0].Rows[0]);

            }



            return cart;

        }



        /// <summary>

        /// Dispatcher de Alteração de status do Empregador

        /// </summary>

        /// <param name="pCodigoEmpregador">Código do Empregador</param>

        /// <param name="pStatus">Status</param>

        public void AlterarStatus(int pCodigoEmpregador, TiposCartao.TipoSituacao pStatus)

        {

            // The status enum is converted by TiposCartao.ConverterTipoSituacao, the same
            // converter used to filter the lists.
            object[] pParams = new object[]

            {

                pCodigoEmpregador,

                TiposCartao.ConverterTipoSituacao(pStatus),

            };



            // No output is read back from this call.
            AcessoTabelasJD.ExecutarRequisicao(PROC_EMPREGADOR_ALTERARSTATUS, ref pParams);

        }



        #endregion



        #region "Dispatcher PROMOTORA / EMPREGADOR"



        /// <summary>
        /// Links one promotora to one employer. The two margin flags go out as "S"/"N".
        /// </summary>
        public void IncluirPromotoraEmpregador(int pCodigoPromotora, int pCodigoEmpregador, bool pConsultaMargem, bool pReservaMargem)

        {

            object[] pParams =

            {

                pCodigoPromotora,

                pCodigoEmpregador,

                pConsultaMargem ? "S" : "N",

                pReservaMargem ? "S" : "N",

            };



            // One call creates one link. Nothing here checks whether the link already exists.
            AcessoTabelasJD.ExecutarRequisicao(PROC_PROMOTORAEMPREGADOR_INCLUIR, ref pParams);

        }


        /// <summary>

        /// Exclui todas as associações de promotoras do empregador informado

        /// </summary>

        /// <param name="pCodigoEmpregador">Código do empregador</param>

        /// <param name="pIdTrans">Id da transação</param>

        public void ExcluirPromotorasDoEmpregador(int pCodigoEmpregador, int pIdTrans)

        {

            // pIdTrans is passed to the procedure as its second parameter.
            object[] pParams =

            {

                pCodigoEmpregador,

                pIdTrans

            };



            // Calls the procedure tied to the employer side of the promotora links.
            AcessoTabelasJD.ExecutarRequisicao(PROC_PROMOTORAEMPREGADOR_EXCLUIR_EMPREGADOR, ref pParams);

        }



        /// <summary>

        /// Exclui todas as associações de empregadores da promotora informada

        /// </summary>

        /// <param name="pCodigoPromotora">Código da promotora</param>

        /// <param name="pIdTrans">Id da transação</param>

        public void ExcluirEmpregadoresDaPromotora(int pCodigoPromotora, int pIdTrans)

        {

            // Mirror of ExcluirPromotorasDoEmpregador keyed by the promotora code. It calls the
            // procedure for the promotora side and passes pIdTrans the same way.
            object[] pParams =

            {

                pCodigoPromotora,

                pIdTrans

            };



            AcessoTabelasJD.ExecutarRequisicao(PROC_PROMOTORAEMPREGADOR_EXCLUIR_PROMOTORA, ref pParams);

        }


        /// <summary>

        /// Consulta os empregadores ou promotores permitidos ao usuario, informado pelo identificador do login

        /// </summary>

        /// <param name="pLoginUsuario">Identificador do login</param>

        /// <param name="pTipoConsulta">Tipo da consulta</param>

        /// <param name="pCodigo">Código do empregador ou promotora</param>

        /// <returns>Coleção de EmpregadorPromotora</returns>

        public EmpregadorPromotoras ConsultarPromotoraEmpregador(string pLoginUsuario, TiposCartao.TipoConsultaEmpregador pTipoConsulta, int pCodigo)

        {

            // pTipoConsulta says whether pCodigo is an employer or a promotora code, and the login
            // is sent first.
            object[] pParams =

            {

                pLoginUsuario,

                TiposCartao.ConverterTipoConsultaEmpregador(pTipoConsulta),

                pCodigo

            };



            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_PROMOTORAEMPREGADOR_CONSULTA_USUARIO, ref pParams);



            EmpregadorPromotoras colEmpregadorPromotora = null;



            // Returns null when there are no rows.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)

            {

                colEmpregadorPromotora = new EmpregadorPromotoras();



                // The grid fields show the other side of the link. For a row with EPCODEMPR 12 and
                // EPCODPROM 7, an Empregador query gives CodigoGrid "7" and the promotora name,
                // and any other query type gives "12" and the employer name.
                foreach (DataRow dr in ds.Tables[0].Rows)

                    colEmpregadorPromotora.Add(

                        new EmpregadorPromotora()

                        {

                            CodigoEmpregador = Convert.ToInt32(dr["EPCODEMPR"]),

                            NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"]),

                            CodigoPromotora = Convert.ToInt32(dr["EPCODPROM"]),

                            NomePromotora = Convert.ToString(dr["PRNOMEPROM"]),

                            PossuiConsultaMargem = Convert.ToString(dr["EPCNSMARG"]) == "S",

                            PossuiReservaMargem = Convert.ToString(dr["EPRSVMARG"]) == "S",

                            CodigoGrid = Convert.ToString(pTipoConsulta == TiposCartao.TipoConsultaEmpregador.Empregador ? Convert.ToInt32(dr["EPCODPROM"]) : Convert.ToInt32(dr["EPCODEMPR"])),

                            DescricaoGrid = pTipoConsulta == TiposCartao.TipoConsultaEmpregador.Empregador ? Convert.ToString(dr["PRNOMEPROM"]) : Convert.ToString(dr["EMNOMEEMP"]),

                        });

            }



            return colEmpregadorPromotora;

        }


        /// <summary>
        /// Checks one employer/promotora pair. Unlike the other promotora lookups, it fills neither
        /// the grid fields nor Ativo, and it returns null when the pair has no row.
        /// </summary>
        public EmpregadorPromotoras ConsultarPromotoraEmpregador(int pCodigoEmpregador, int pCodigoPromotora)

        {

            object[] pParams =

            {

                pCodigoEmpregador,

                pCodigoPromotora

            };



            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_PROMOTORAEMPREGADOR_VALIDAR, ref pParams);



            EmpregadorPromotoras colEmpregadorPromotora = null;



            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)

            {

                colEmpregadorPromotora = new EmpregadorPromotoras();



                foreach (DataRow dr in ds.Tables[0].Rows)

                    colEmpregadorPromotora.Add(

                        new EmpregadorPromotora()

                        {

                            CodigoEmpregador = Convert.ToInt32(dr["EPCODEMPR"]),

                            NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"]),

                            CodigoPromotora = Convert.ToInt32(dr["EPCODPROM"]),

                            NomePromotora = Convert.ToString(dr["PRNOMEPROM"]),

                            PossuiConsultaMargem = Convert.ToString(dr["EPCNSMARG"]) == "S",

                            PossuiReservaMargem = Convert.ToString(dr["EPRSVMARG"]) == "S"

                        });

            }



            return colEmpregadorPromotora;

        }


        /// <summary>

        /// Consulta a listagem da EmpregadorPromotora

        /// </summary>

        /// <param name="pTipoConsulta">Tipo da consulta</param>

        /// <param name="pCodigo">Código do empregador ou promotora</param>

        /// <returns>Coleção de EmpregadorPromotora</returns>

        public EmpregadorPromotoras ConsultarPromotoraEmpregador_Lista(TiposCartao.TipoConsultaEmpregador pTipoConsulta, int pCodigo, TiposCartao.TipoSituacao pStatus)

        {

            // Same keying as ConsultarPromotoraEmpregador, plus a situation filter. The result
            // columns differ, though: CODIGOEMPREGADOR and CODIGOPROMOTORA replace the EP-prefixed
            // ones.
            object[] pParams =    {

                TiposCartao.ConverterTipoConsultaEmpregador(pTipoConsulta),

                pCodigo,

                TiposCartao.ConverterTipoSituacao(pStatus)

            };



            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_PROMOTORAEMPREGADOR_LISTA, ref pParams);



            EmpregadorPromotoras colEmpregadorPromotora = null;



            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)

            {

                colEmpregadorPromotora = new EmpregadorPromotoras();



                // Ativo is true for any ATIVO value above 0. LayoutConsignacao is converted from
                // the employer's EMLAYOUT column, and the grid fields follow the same side-swap
                // rule as in ConsultarPromotoraEmpregador.
                foreach (DataRow dr in ds.Tables[0].Rows)

                    colEmpregadorPromotora.Add(

                        new EmpregadorPromotora()

                        {

                            Ativo = Convert.ToInt32(dr["ATIVO"]) > 0,

                            CodigoEmpregador = Convert.ToInt32(dr["CODIGOEMPREGADOR"]),

                            NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"]),

                            CodigoPromotora = Convert.ToInt32(dr["CODIGOPROMOTORA"]),

                            NomePromotora = Convert.ToString(dr["PRNOMEPROM"]),

                            PossuiConsultaMargem = Convert.ToString(dr["EPCNSMARG"]) == "S",

                            PossuiReservaMargem = Convert.ToString(dr["EPRSVMARG"]) == "S",

                            CodigoGrid = Convert.ToString(pTipoConsulta == TiposCartao.TipoConsultaEmpregador.Empregador ? Convert.ToInt32(dr["CODIGOPROMOTORA"]) : Convert.ToInt32(dr["CODIGOEMPREGADOR"])),

                            DescricaoGrid = pTipoConsulta == TiposCartao.TipoConsultaEmpregador.Empregador ? Convert.ToString(dr["PRNOMEPROM"]) : Convert.ToString(dr["EMNOMEEMP"]),

                            LayoutConsignacao = TiposCartao.ConverterLayoutConsignacao(Convert.ToString(dr["EMLAYOUT"]))

                        });

            }



            return colEmpregadorPromotora;

        }

  

        /// <summary>
        /// Same mapping as ConsultarPromotoraEmpregador_Lista, with a name filter as the fourth
        /// parameter. Returns null when nothing matches.
        /// </summary>
        public EmpregadorPromotoras ConsultarPromotoraEmpregadorPorNome(TiposCartao.TipoConsultaEmpregador pTipoConsulta, int pCodigo, TiposCartao.TipoSituacao pStatus, string pNomeEmpr)

        {

            object[] pParams =    {

                TiposCartao.ConverterTipoConsultaEmpregador(pTipoConsulta),

                pCodigo,

                TiposCartao.ConverterTipoSituacao(pStatus),

                pNomeEmpr

            };



            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_PROMOTORAEMPREGADOR_POR_NOME, ref pParams);



            EmpregadorPromotoras colEmpregadorPromotora = null;



            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)

            {

                colEmpregadorPromotora = new EmpregadorPromotoras();



                foreach (DataRow dr in ds.Tables[0].Rows)

                    colEmpregadorPromotora.Add(

                        new EmpregadorPromotora()

                        {

                            Ativo = Convert.ToInt32(dr["ATIVO"]) > 0,

                            CodigoEmpregador = Convert.ToInt32(dr["CODIGOEMPREGADOR"]),

                            NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"]),

                            CodigoPromotora = Convert.ToInt32(dr["CODIGOPROMOTORA"]),

                            NomePromotora = Convert.ToString(dr["PRNOMEPROM"]),

                            PossuiConsultaMargem = Convert.ToString(dr["EPCNSMARG"]) == "S",

                            PossuiReservaMargem = Convert.ToString(dr["EPRSVMARG"]) == "S",

                            CodigoGrid = Convert.ToString(pTipoConsulta == TiposCartao.TipoConsultaEmpregador.Empregador ? Convert.ToInt32(dr["CODIGOPROMOTORA"]) : Convert.ToInt32(dr["CODIGOEMPREGADOR"])),

                            DescricaoGrid = pTipoConsulta == TiposCartao.TipoConsultaEmpregador.Empregador ? Convert.ToString(dr["PRNOMEPROM"]) : Convert.ToString(dr["EMNOMEEMP"]),

                            LayoutConsignacao = TiposCartao.ConverterLayoutConsignacao(Convert.ToString(dr["EMLAYOUT"]))

                        });

            }



            return colEmpregadorPromotora;

        }

        #endregion


        #region Dispatcher Empregador / Sindicato

        /// <summary>
        /// The employer/sindicato list uses the same keying and situation filter as the promotora
        /// list. It returns null when empty.
        /// </summary>
        public EmpregadorSindicatos ConsultarSindicatoEmpregador_Lista(TiposCartao.TipoConsultaEmpregador pTipoConsulta, int pCodigo, TiposCartao.TipoSituacao pStatus)

        {

            object[] pParams =    {

                TiposCartao.ConverterTipoConsultaEmpregador(pTipoConsulta),

                pCodigo,

                TiposCartao.ConverterTipoSituacao(pStatus)

            };



            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_SINDICATOEMPREGADOR_LISTA, ref pParams);



            EmpregadorSindicatos colEmpregadorSindicato = null;



            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)

            {

                colEmpregadorSindicato = new EmpregadorSindicatos();



                // When pTipoConsulta is Empregador, the grid shows the sindicato code and
                // SDNOMESIND. Otherwise it shows the employer code and EMNOMEEMP.
                foreach (DataRow dr in ds.Tables[0].Rows)

                    colEmpregadorSindicato.Add(

                        new EmpregadorSindicato()

                        {

                            Ativo = Convert.ToInt32(dr["ATIVO"]) > 0,

                            CodigoEmpregador = Convert.ToInt32(dr["CODIGOEMPREGADOR"]),

                            NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"]),

                            CodigoSindicato = Convert.ToInt32(dr["CODIGOSINDICATO"]),

                            NomeSindicato = Convert.ToString(dr["SDNOMESIND"]),

                            CodigoGrid = Convert.ToString(pTipoConsulta == TiposCartao.TipoConsultaEmpregador.Empregador ? Convert.ToInt32(dr["CODIGOSINDICATO"]) : Convert.ToInt32(dr["CODIGOEMPREGADOR"])),

                            DescricaoGrid = pTipoConsulta == TiposCartao.TipoConsultaEmpregador.Empregador ? Convert.ToString(dr["SDNOMESIND"]) : Convert.ToString(dr["EMNOMEEMP"]),


                        });

            }



            return colEmpregadorSindicato;

        }

        /// <summary>

        /// Exclui todas as associações de sindicatos do empregador informado

        /// </summary>

        /// <param name="pCodigoEmpregador">Código do empregador</param>

        public void ExcluirSindicatosDoEmpregador(int pCodigoEmpregador)

        {

            // Single parameter. Unlike the promotora exclusions, no transaction id is passed.
            object[] pParams =

            {

                pCodigoEmpregador

            };



            AcessoTabelasJD.ExecutarRequisicao(PROC_SINTICATOEMPREGADOR_EXCLUIR_EMPREGADOR, ref pParams);

        }


        /// <summary>

        /// Exclui todas as associações de empregadores do sindicato informado

        /// </summary>

        /// <param name="pCodigoSindicato">Código do sindicato</param>

        public void ExcluirEmpregadoresDoSindicato(int pCodigoSindicato)

        {

            // Mirror of ExcluirSindicatosDoEmpregador keyed by the sindicato code.
            object[] pParams =

            {

                pCodigoSindicato

            };



            AcessoTabelasJD.ExecutarRequisicao(PROC_SINTICATOEMPREGADOR_EXCLUIR_SINDICATO, ref pParams);

        }

        /// <summary>
        /// Note the order: the sindicato code goes first and the employer code second, the reverse
        /// of IncluirPromotoraEmpregador.
        /// </summary>
        public void IncluirSindicatoEmpregador(int pCodigoSindicato, int pCodigoEmpregador)

        {

            object[] pParams =

            {

                pCodigoSindicato,

                pCodigoEmpregador

            };



            AcessoTabelasJD.ExecutarRequisicao(PROC_SINDICATOEMPREGADOR_INCLUIR, ref pParams);

        }

        #endregion

        #region Preenchimento do dataset



        Empregador PreencherDataSetEmpregador(DataRow dr)

        {

            Empregador emp = new Empregador();



            // The raw code is converted to a string and passed through Caracter.StrZ with the
            // argument 6. Callers convert Codigo back with Convert.ToInt32 when they need a
            // number.
            emp.Codigo = Caracter.StrZ(Convert.ToString(dr["EMCODEMPR"]), 6);

            emp.NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"]);

            emp.CNPJ = Convert.ToString(dr["EMCNPJ"]);

            emp.ValorMinimoParcela = Convert.ToDouble(dr["EMVLRMINPARC"]);

            emp.ValorMinimoSaque = Convert.ToDouble(dr["EMVLRMINSAQUE"]);

            // These four flags compare against Constantes.CondicaoSim, while the other flags in
            // this method compare against the literal "S". Anything else reads as false.
            emp.Ativo = Convert.ToString(dr["EMATIVO"]) == Constantes.CondicaoSim;

            emp.PossuiConsultaMargem = Convert.ToString(dr["EMCNSMARG"]) == Constantes.CondicaoSim;

            emp.PossuiReservaMargem = Convert.ToString(dr["EMRSVMARG"]) == Constantes.CondicaoSim;

            emp.PossuiMargemExclusiva = Convert.ToString(dr["EMMRGEXCLUSIV"]) == Constantes.CondicaoSim;

            // Convert.ToDateTime throws on DBNull, so EMDTCAD must be filled.
            emp.DataCadastro = Convert.ToDateTime(dr["EMDTCAD"]);

            // LayoutConsig is converted from the stored string with the same TiposCartao converter
            // that IncluirEmpregador and AlterarEmpregador use on write.
            emp.LayoutConsig = TiposCartao.ConverterLayoutConsignacao(Convert.ToString(dr["EMLAYOUT"]));

            emp.DiaCorte = Convert.ToInt32(dr["EMDIACORTE"]);

            emp.DiaRepasse = Convert.ToInt32(dr["EMDIAREPASSE"]);

            emp.DiaVencimento = Convert.ToInt32(dr["EMDIAVCTO"]);

            emp.FaixaDeCarencia = Convert.ToInt32(dr["EMFXCAR"]);

            emp.TamanhoMatricula = Convert.ToInt32(dr["EMTAMMATR"]);

            emp.CodigoExterno = Convert.ToString(dr["EMCODEXT"]);

            emp.CodigoConvenio = Convert.ToString(dr["EMCODCONV"]);

            emp.UtilizarPoliticaDeIdadeDoProduto = Convert.ToString(dr["EMPLTIDADEPRD"]) == "S";

            emp.TipoAverbacaoEmpregador = TiposCartao.ConverterTipoAverbacaoEmpregador(Convert.ToString(dr["EMTPAVERB"]));

            emp.TipoDiaVencimento = Convert.ToString(dr["EMTPDIAVCTO"]);

            emp.QuantidadeDeContratos = Convert.ToInt32(dr["EMQTDOPER"]);

            // This type is read as an int before conversion, unlike the layout and averbação
            // types, which are read as strings.
            emp.TipoDeQuantidadeDeOperacoes = TiposCartao.ConverterTipoQuantidadeDeOperacoes(Convert.ToInt32(dr["EMTPQTDOPER"]));

            emp.ProcessadoraMargem = Convert.ToString(dr["EMPROCMAR"]);

            emp.CodigoVerba = Convert.ToString(dr["EMCODVERBA"]);

            emp.CodigoServico = Convert.ToString(dr["EMCODSERV"]);

            emp.CodigoCliente = Convert.ToString(dr["EMCODCLI"]);

            emp.CodigoExtra = Convert.ToString(dr["EMCODEXTRA"]);

            emp.ParametroExtra = Convert.ToString(dr["EMPAEXTRA"]);

            emp.UsuarioGestora = Convert.ToString(dr["EMUSUGESTORA"]);

            emp.SenhaGestora = Convert.ToString(dr["EMSENHAGESTORA"]);

            emp.CompletarMatricula = Convert.ToString(dr["EMCOMPLETARMATR"]) == "S";

            emp.ValorNotificacaoLimite = Convert.ToDouble(dr["EMVLRNOTIFLIMITE"]);

            emp.ValorLimite = Convert.ToDouble(dr["EMVLRLIMITE"]);

            // Like EMDTCAD, EMDTVCTOLIMITE must be non-null or the conversion throws.
            emp.DataVencimentoLimite = Convert.ToDateTime(dr["EMDTVCTOLIMITE"]);

            emp.QuantidadeDeServidores = Convert.ToInt32(dr["EMQTDESERVID"]);

            emp.CalculoManual = Convert.ToString(dr["EMCALCMANU"]) == "S";

            // Some procedures do not return this column. When it is missing or null,
            // CodigoConvenioBritetec keeps its default.
            if (dr.Table.Columns.Contains("EMIDCONVCIP"))

            {

                 // A DBNull value leaves CodigoConvenioBritetec at its default instead of failing
                 // the conversion.
                 if (dr["EMIDCONVCIP"] != DBNull.Value)

                {

                    emp.CodigoConvenioBritetec = new int?(Convert.ToInt32(dr["EMIDCONVCIP"]));

                }

            }

            // A null or DBNull column gives TipoCalculoConvenio.Padrao, and any other value goes
            // through the converter. Unlike EMIDCONVCIP, the column itself must exist.
            emp.TipoCalculoConvenio = (dr["EMTIPOCALCULOCONVENIO"] == null || dr["EMTIPOCALCULOCONVENIO"] == DBNull.Value) ? TiposCartao.TipoCalculoConvenio.Padrao : TiposCartao.ConverterTipoCalculoConvenio(Convert.ToString(dr["EMTIPOCALCULOCONVENIO"]));

            // Convert.ToBoolean accepts a bit or boolean column value, but not the "S"/"N" strings
            // used by the other flags.
            emp.PossuiRemessaConsignacao = Convert.ToBoolean(dr["EMPOSSREMCONSIG"]);

            // Convert.ToString turns DBNull into an empty string, which maps to 0. A null column
            // therefore reads as 0, and on the next save that 0 is written back as DBNull rather
            // than as 0.
            emp.CodigoGerenteComercial = new int?(Convert.ToString(dr["EMCODGERCOMERC"]) == string.Empty ? 0 : Convert.ToInt32(dr["EMCODGERCOMERC"]));

            return emp;

        }



        /// <summary>
        /// Maps one row of table 1 from the employer lookup into an age limit. It has the same
        /// three fields that the save methods send to the age-limit insert procedure.
        /// </summary>
        ProdutoIdade PreencherDataSetEmpregadorIdade(DataRow dr)

        {

            return new ProdutoIdade()

            {

                IdadeMaxima = Convert.ToInt32(dr["EIIDADEMAX"]),

                FatorRMC = Convert.ToDouble(dr["EIFATORRMC"]),

                ValorMaximoOperacao = Convert.ToDouble(dr["EIVLROPERMAX"])

            };

        }



        /// <summary>
        /// Maps the card settings row. ECCODEMPR is read here as well, even though the caller
        /// already knows the code.
        /// </summary>
        EmpregadorCartao PreencherDataSetEmpregadorCartao(DataRow dr)

        {

            var ret = new EmpregadorCartao()

            {

                CodigoEmpregador = Convert.ToInt32(dr["ECCODEMPR"]),

                DiaCorteFatura = Convert.ToInt32(dr["ECDIACORTE"]),

                DiaCortePrevia = Convert.ToInt32(dr["ECDIACPREV"]),

                ValorTarifaCartao = Convert.ToDouble(dr["ECVLRTARIFA"]),

                ValorAnuidade = Convert.ToDouble(dr["ECVLRANUID"])

            };



            // PossuiAnuidade is derived rather than stored: a ValorAnuidade of 0 gives false and
            // 12.5 gives true.
            ret.PossuiAnuidade = ret.ValorAnuidade > 0;

            ret.PorcentagemRMC = Convert.ToDouble(dr["ECPRCRMC"]);



            return ret;

        }

        #endregion


        /// <summary>
        /// Consulta o Saldo do limite de crédito do Empregador
        /// </summary>
        /// <param name="pCodigoEmpregador">Código do empregador</param>
        /// <returns></returns>
        public double ConsultarLimiteSaldo(int pCodigoEmpregador)
        {
            // Today's date is sent with the code, so the balance is evaluated for the day of the
            // call.
            object[] pParams = new object[]
        {
                pCodigoEmpregador,
                    DateTime.Today
            };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_EMPREGADOR_CONSULTA_LIMITE_SALDO, ref pParams);

            double saldo = 0;

            // Returns 0 when the dataset is null or has no rows, which cannot be told apart from a
            // real balance of 0.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                saldo = Convert.ToDouble(ds.Tables[0].Rows[0]["SALDO"]);
            }

            return saldo;
        }


        /// <summary>
        /// Returns the procedure's dataset unchanged for CSV export, scoped by the user's login.
        /// </summary>
        public System.Data.DataSet GetDataSetToCSV(string pLoginUsuario)

        {

            object[] pParams = new object[]

            {

                pLoginUsuario

                

            };



            return AcessoTabelasJD.ObterRegistros(PROC_EMPREGADOR_DATASET_CSV, ref pParams);



        }

        /// <summary>
        /// Inclui o registro do empregador dados NeoConsig no banco
        /// </summary>
        /// <param name="empregador">Empregador</param>
        /// <param name="DadosNeoConsig">DadosNeoConsig</param>
        public void IncluirEmpregadorDadosNeoConsig(int empregador, Dictionary<TiposCartao.TipoProduto, int> DadosNeoConsig)

        {

            // Nothing is inserted when the dictionary is null or the employer code is 0 or
            // negative. No exclusion happens here, so callers that replace data call
            // ExcluirDadosNeoConsig first.
            if (DadosNeoConsig != null && empregador > 0)//se não tem dados não inclui nada

            {
                foreach (KeyValuePair<TiposCartao.TipoProduto, int> entry in DadosNeoConsig)

                {
                    // The product type key is cast to its underlying int, and the value is the
                    // margin code.
                    object[] pParams = new object[]
                    {
                empregador,
                    (int) entry.Key,//tipo produto
                    entry.Value
                    };

                    // One insert call is made per dictionary entry.
                    AcessoTabelasJD.ExecutarRequisicao(PROC_EMPREGADOR_DADOS_NEOCONSIG_INCLUIR, ref pParams);

                }
            }

        }

        /// <summary>
        /// Inserts one row per item, keyed by the given employer code rather than by each item's
        /// CodEmpregador. It does not exclude existing rows itself.
        /// </summary>
        public void IncluirEmpregadorDadosConsignacao(int pCodigoEmpregador, List<DadosConsignacao> dadosConsignacoes)

        {
            // A null or empty list returns before any call is made.
            if (dadosConsignacoes == null || !dadosConsignacoes.Any())
                return;

            foreach (DadosConsignacao dado in dadosConsignacoes)
            {
                // Unlike the card and employer calls, the product type is cast to int directly
                // here instead of going through a TiposCartao converter.
                object[] pParams = new object[]
                {

                    pCodigoEmpregador
                    , (int)dado.TipoProduto
                    , dado.CodMargem
                    , dado.CodVerba
                    , dado.CodServico
                    , dado.CodConvenio
                    , dado.CodCliente
                    , dado.UsuarioConvenio
                    , dado.SenhaConvenio
                    , dado.CodExtra
                    , dado.ParamExtra
                    , dado.ValorExtra

                };

                AcessoTabelasJD.ExecutarRequisicao(PROC_EMPREGADOR_DADOS_CONSIGNACAO_INCLUIR, ref pParams);
            }
        }

        /// <summary>
        /// Returns an empty list, never null, when the dataset is null or has no rows.
        /// </summary>
        private List<DadosConsignacao> ConsultarDadosConsignacao(int pCodigoEmpregador)

        {
            List<DadosConsignacao> dadosConsignacoes = new List<DadosConsignacao>();

            object[] pParams = new object[]
            { pCodigoEmpregador };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_EMPREGADOR_DADOS_CONSIGNACAO_CONSULTAR, ref pParams);

            if (ds != null)
            {
                if (ds.Tables?.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)

                    {
                        DadosConsignacao dado = new DadosConsignacao();
                        dado.CodEmpregador = Convert.ToInt32(dr["ECCODEMPR"]);
                        // The stored product type is converted back with
                        // TiposCartao.ConverterTipoProduto, the reverse of the plain int cast used
                        // on insert.
                        dado.TipoProduto = TiposCartao.ConverterTipoProduto(Convert.ToInt32(dr["ECTPROP"]));
                        dado.CodMargem = Convert.ToInt32(dr["ECCODMARGEM"]);
                        // DBNull.ToString() gives an empty string, so both null and empty columns
                        // become null in the object. A row whose ECCODVERBA holds "" and one
                        // holding DBNull read back the same way.
                        dado.CodVerba = dr["ECCODVERBA"].ToString() != string.Empty ? dr["ECCODVERBA"].ToString() : null;
                        dado.CodServico = dr["ECCODSERVICO"].ToString() != string.Empty ? dr["ECCODSERVICO"].ToString() : null;
                        dado.CodConvenio = dr["ECCODCONVENIO"].ToString() != string.Empty ? dr["ECCODCONVENIO"].ToString() : null;
                        dado.CodCliente = dr["ECCODCLIENTE"].ToString() != string.Empty ? dr["ECCODCLIENTE"].ToString() : null;
                        dado.UsuarioConvenio = dr["ECUSUCONVENIO"].ToString() != string.Empty ? dr["ECUSUCONVENIO"].ToString() : null;
                        dado.SenhaConvenio = dr["ECSENCONVENIO"].ToString() != string.Empty ? dr["ECSENCONVENIO"].ToString() : null;
                        dado.CodExtra = dr["ECCODEXTRA"].ToString() != string.Empty ? dr["ECCODEXTRA"].ToString() : null;
                        dado.ParamExtra = dr["ECPARAMEXTRA"].ToString() != string.Empty ? dr["ECPARAMEXTRA"].ToString() : null;
                        dado.ValorExtra = dr["ECVALOREXTRA"].ToString() != string.Empty ? dr["ECVALOREXTRA"].ToString() : null;

                        // Rows are added in the order the procedure returns them.
                        dadosConsignacoes.Add(dado);
                    }
                }
            }
            return dadosConsignacoes;
        }

        /// <summary>
        /// Called before the inserts in both IncluirEmpregador and AlterarEmpregador.
        /// </summary>
        public void ExcluirDadosConsignacao(int empregador)
        {
            object[] pParams = new object[]
                {
                    empregador
                };

            AcessoTabelasJD.ExecutarRequisicao(PROC_EMPREGADOR_DADOS_CONSIGNACAO_EXCLUIR, ref pParams);
        }

        /// <summary> 
        /// Consulta o registro do Empregador DadosNeoConsig
        /// </summary>
        /// <param name="empregador">Código do Empregador</param>
        /// <returns></returns>
        public Dictionary<TiposCartao.TipoProduto, int> ConsultarDadosNeoConsig(string empregador)
        {

            // Keyed by product type, so two rows with the same ENTPPROP would make Dictionary.Add
            // throw an ArgumentException.
            Dictionary<TiposCartao.TipoProduto, int> DadosNeoConsig = new Dictionary<TiposCartao.TipoProduto, int>();
            // The code is sent as the string received, while the NeoConsig insert and exclude
            // methods take an int.
            object[] pParams = new object[]
               {
                   empregador
               };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_EMPREGADOR_DADOS_NEOCONSIG_CONSULTAR, ref pParams);
            // A null dataset or one with no rows returns the empty dictionary instead of null.
            if (ds != null)
            {
                if (ds.Tables?.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The product type column is read as an int and converted to TipoProduto,
                        // and the margin code becomes the value.
                        DadosNeoConsig.Add(TiposCartao.ConverterTipoProduto(Convert.ToInt32(dr [ "ENTPPROP"])),Convert.ToInt32(dr["ENCODMARGEM"]));
                    }
                }
            }
            return DadosNeoConsig;
        }

        /// <summary>
        /// Deleta o registro do empregador DadosNeoConsig no banco
        /// </summary>
        /// <param name="empregador">Código do empregador</param>
        public void ExcluirDadosNeoConsig(int empregador)
        {
            // A one-element array holding the employer code. Callers that replace NeoConsig data
            // run this before IncluirEmpregadorDadosNeoConsig, which does not exclude anything
            // itself.
            object[] pParams = new object[]
                {
                        empregador
                };
            AcessoTabelasJD.ExecutarRequisicao(PROC_EMPREGADOR_DADOS_NEOCONSIG_EXCLUIR, ref pParams);
        }
    }

}
