using System;
using System.Data;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Campaigns (banner, video or file notices), their types, and the view and read confirmations
    /// of each user. List queries return null, not an empty collection, when nothing matches.
    /// </summary>
    class DispatcherCampanhas : DispatcherBaseJD, IDispatcherCampanhas
    {
        #region Constantes

        private const string PROC_CAMPANHA_INCLUIR = "JD_SP_CAMPANHA_INCLUIR";
        private const string PROC_CAMPANHA_ALTERAR = "JD_SP_CAMPANHA_ALTERAR";
        private const string PROC_CAMPANHA_CONSULTAR_CODIGO = "JD_SP_CAMPANHA_CONSULTAR_CODIGO";
        private const string PROC_CAMPANHA_CONSULTAR_USUARIO = "JD_SP_CAMPANHA_CONSULTAR_USUARIO";
        private const string PROC_CAMPANHA_CONSULTAR_VIGENTE = "JD_SP_CAMPANHA_CONSULTAR_VIGENTE";
        private const string PROC_CAMPANHA_CONSULTA_PAGINADA = "JD_SP_CAMPANHA_CONSULTA_PAG";
        private const string PROC_CAMPANHA_CONFIRMACAO_LEITURA = "JD_SP_CAMPANHA_CONFIRMACAO_LEITURA_CONSULTAR";
        private const string PROC_CAMPANHA_VISUALIZACAO_INCLUIR = "JD_SP_CAMPANHA_VISUALIZACAO_INCLUIR";
        private const string PROC_CAMPANHA_CONFIRMACAO_INCLUIR = "JD_SP_CAMPANHA_CONFIRMACAO_INCLUIR";
        private const string PROC_CAMPANHA_TIPO_LISTA = "JD_SP_CAMPANHA_TIPO_LISTA";
        private const string PROC_CAMPANHA_TIPO_INCLUIR = "JD_SP_CAMPANHA_TIPO_INCLUIR";
        private const string PROC_CAMPANHA_TIPO_EXCLUIR = "JD_SP_CAMPANHA_TIPO_EXCLUIR";

        #endregion Constantes

        /// <summary>
        /// Construtor
        /// </summary>
        public DispatcherCampanhas()
        {
        }

        #region Campanha

        /// <summary>
        /// Inserts a campaign and returns its new ID from the final output slot. Booleans go as
        /// "S"/"N"; the registration date is the local clock at call time.
        /// </summary>
        public int IncluirCampanha(Campanha pCampanha)
        {
            var parametros = new object[] {
                pCampanha.CodigoPromotora,
                pCampanha.Nome,
                pCampanha.IntervaloExibicao,
                pCampanha.ExtensaoArquivo,
                pCampanha.AcessoCampanha,
                pCampanha.DataVigenciaIni,
                pCampanha.DataVigenciaFim,
                pCampanha.CodigoTipoCampanha,
                pCampanha.Obrigatorio ? "S" : "N",
                pCampanha.ApenasDownload ? "S" : "N",
                pCampanha.NomeArquivoOriginal,
                pCampanha.LoginCadastro,
                pCampanha.Descricao,
                DateTime.Now,
                0
            };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CAMPANHA_INCLUIR, ref parametros);

            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }

        /// <summary>
        /// Rewrites the campaign with the given ID: the ID, then the same thirteen fields in the
        /// same order as the insert. LoginCadastro carries the user making the change.
        /// </summary>
        public void AlterarCampanha(Campanha pCampanha)
        {
            var parametros = new object[] {
                pCampanha.ID,
                pCampanha.CodigoPromotora,
                pCampanha.Nome,
                pCampanha.IntervaloExibicao,
                pCampanha.ExtensaoArquivo,
                pCampanha.AcessoCampanha,
                pCampanha.DataVigenciaIni,
                pCampanha.DataVigenciaFim,
                pCampanha.CodigoTipoCampanha,
                pCampanha.Obrigatorio ? "S" : "N",
                pCampanha.ApenasDownload ? "S" : "N",
                pCampanha.NomeArquivoOriginal,
                pCampanha.LoginCadastro,
                pCampanha.Descricao
            };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CAMPANHA_ALTERAR, ref parametros);
        }

        /// <summary>
        /// Returns null when no campaign has this ID.
        /// </summary>
        public Campanha ConsultarCampanhaCodigo(int pIDCampanha)
        {
            Campanha campanha = null;
            object[] parametros = new object[] { pIDCampanha };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_CAMPANHA_CONSULTAR_CODIGO, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                campanha = PreencherDataSetCampanha(ds.Tables[0].Rows[0]);
            }

            return campanha;
        }

        /// <summary>
        /// Campaigns the user's access group may see, whatever their validity dates.
        /// </summary>
        public Campanhas ConsultarCampanhasUsuario(string pLoginUsuario)
        {
            object[] parametros = new object[] { pLoginUsuario };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_CAMPANHA_CONSULTAR_USUARIO, ref parametros);

            return PreencherListaCampanhas(ds);
        }

        /// <summary>
        /// Campaigns the user's access group may see whose validity includes today.
        /// </summary>
        public Campanhas ConsultarCampanhaVigente(string pLoginUsuario)
        {
            object[] parametros = new object[] { pLoginUsuario };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_CAMPANHA_CONSULTAR_VIGENTE, ref parametros);

            return PreencherListaCampanhas(ds);
        }

        /// <summary>
        /// The paged listing and ConsultarCampanha_QtdListaPaginada call the same procedure. The
        /// "N" flag asks for rows, "S" only for the total count, returned in the last slot.
        /// </summary>
        public Campanhas ConsultarCampanha_ListaPaginada(int pCodigoPromotora, int pTipoFiltro, int pStartRow, int pMaxRows)
        {
            var parametros = new object[] {
                pCodigoPromotora,
                pTipoFiltro,
                "N",
                pStartRow,
                pMaxRows,
                0
            };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_CAMPANHA_CONSULTA_PAGINADA, ref parametros);

            return PreencherListaCampanhas(ds);
        }

        /// <summary>
        /// Total number of campaigns for the same filters; the paging slots go as 0.
        /// </summary>
        public int ConsultarCampanha_QtdListaPaginada(int pCodigoPromotora, int pTipoFiltro)
        {
            var parametros = new object[] {
                pCodigoPromotora,
                pTipoFiltro,
                "S",
                0,
                0,
                0
            };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CAMPANHA_CONSULTA_PAGINADA, ref parametros);

            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }

        /// <summary>
        /// Raw DataSet, shaped by the procedure, for the read-confirmation report.
        /// </summary>
        public DataSet ConsultarConfirmacaoDeLeitura(int pCodigoTipoCampanha, string pNomeCampanha, string pLoginUsuario, int pQtdRegistros)
        {
            object[] parametros = new object[] { pCodigoTipoCampanha, pNomeCampanha, pLoginUsuario, pQtdRegistros };
            return AcessoTabelasJD.ObterRegistros(PROC_CAMPANHA_CONFIRMACAO_LEITURA, ref parametros);
        }

        /// <summary>
        /// Records that the user has seen the campaign, stamped with the local clock.
        /// </summary>
        public void IncluirVisualizacaoCampanha(int pIDCampanha, string pLoginUsuario)
        {
            object[] parametros = new object[] { pIDCampanha, pLoginUsuario, DateTime.Now };
            AcessoTabelasJD.ExecutarRequisicao(PROC_CAMPANHA_VISUALIZACAO_INCLUIR, ref parametros);
        }

        /// <summary>
        /// Records that the user has confirmed reading the campaign, stamped with the local clock.
        /// </summary>
        public void IncluirConfirmacaoCampanha(int pIDCampanha, string pLoginUsuario)
        {
            object[] parametros = new object[] { pIDCampanha, pLoginUsuario, DateTime.Now };
            AcessoTabelasJD.ExecutarRequisicao(PROC_CAMPANHA_CONFIRMACAO_INCLUIR, ref parametros);
        }

        #endregion Campanha

        #region Tipos de Campanha

        /// <summary>
        /// Returns null when no campaign type is registered.
        /// </summary>
        public CampanhasTipo ConsultarTiposCampanha()
        {
            CampanhasTipo tipos = null;
            object[] parametros = new object[] { };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_CAMPANHA_TIPO_LISTA, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                tipos = new CampanhasTipo();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    tipos.Add(new CampanhaTipo()
                    {
                        Codigo = Convert.ToInt32(dr["TCCODTPCAMP"]),
                        Descricao = Convert.ToString(dr["TCDESCRICAO"])
                    });
                }
            }

            return tipos;
        }

        public void IncluirTiposCampanha(string pDescricao)
        {
            object[] parametros = new object[] { pDescricao };
            AcessoTabelasJD.ExecutarRequisicao(PROC_CAMPANHA_TIPO_INCLUIR, ref parametros);
        }

        public void ExcluirTiposCampanha(int pCodigoTipoCampanha)
        {
            object[] parametros = new object[] { pCodigoTipoCampanha };
            AcessoTabelasJD.ExecutarRequisicao(PROC_CAMPANHA_TIPO_EXCLUIR, ref parametros);
        }

        #endregion Tipos de Campanha

        #region Métodos Internos

        /// <summary>
        /// Maps every row of the first table; null when there is none.
        /// </summary>
        private Campanhas PreencherListaCampanhas(DataSet ds)
        {
            Campanhas campanhas = null;

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                campanhas = new Campanhas();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    campanhas.Add(PreencherDataSetCampanha(dr));
                }
            }

            return campanhas;
        }

        /// <summary>
        /// Preenche uma Campanha a partir de uma linha do DataSet retornado. CMVISUALIZADO exists
        /// only in the per-user queries; elsewhere Visualizado stays false. A DBNull in a date
        /// column makes Convert throw.
        /// </summary>
        private Campanha PreencherDataSetCampanha(DataRow dr)
        {
            Campanha campanha = new Campanha()
            {
                ID = Convert.ToInt32(dr["CMIDCAMP"]),
                CodigoPromotora = Convert.ToInt32(dr["CMCODPROM"]),
                Nome = Convert.ToString(dr["CMNOMECAMP"]),
                IntervaloExibicao = Convert.ToInt32(dr["CMINTEXIB"]),
                ExtensaoArquivo = Convert.ToString(dr["CMEXTARQ"]),
                AcessoCampanha = Convert.ToString(dr["CMACESSO"]),
                DataVigenciaIni = Convert.ToDateTime(dr["CMDTVIGINI"]),
                DataVigenciaFim = Convert.ToDateTime(dr["CMDTVIGFIM"]),
                DataCadastro = Convert.ToDateTime(dr["CMDTCAD"]),
                LoginCadastro = Convert.ToString(dr["CMUSUCAD"]),
                CodigoTipoCampanha = Convert.ToInt32(dr["CMCODTPCAMP"]),
                DescricaoTipoCampanha = Convert.ToString(dr["TCDESCRICAO"]),
                Obrigatorio = Convert.ToString(dr["CMOBRIG"]) == "S",
                ApenasDownload = Convert.ToString(dr["CMAPENASDOWN"]) == "S",
                NomeArquivoOriginal = Convert.ToString(dr["CMNOMEARQORIG"]),
                Descricao = Convert.ToString(dr["CMDESCRICAO"])
            };

            if (dr.Table.Columns.Contains("CMVISUALIZADO"))
            {
                campanha.Visualizado = Convert.ToString(dr["CMVISUALIZADO"]) == "S";
            }

            return campanha;
        }

        #endregion Métodos Internos
    }
}
