using System;
using System.Data;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Dispatcher para manter os Campos Obrigatórios do cadastro de cliente: the catalog of fields
    /// the registration offers, the named configurations (ID and sequence) and, per configuration,
    /// which fields are shown and which are required.
    /// </summary>
    class DispatcherCamposObrigatorios : DispatcherBaseJD, IDispatcherCamposObrigatorios
    {
        #region Constantes

        private const string PROC_CAMPOS_OBRIGATORIOS_INCLUIR = "JD_SP_CAMPOS_OBRIGATORIOS_INCLUIR";
        private const string PROC_CAMPOS_OBRIGATORIOS_CONSULTAR = "JD_SP_CAMPOS_OBRIGATORIOS_CONSULTAR";
        private const string PROC_CAMPOS_OBRIGATORIOS_LISTA = "JD_SP_CAMPOS_OBRIGATORIOS_LISTA";
        private const string PROC_CAMPOS_OBRIGATORIOS_DETALHES_INCLUIR = "JD_SP_CAMPOS_OBRIGATORIOS_DETALHES_INCLUIR";
        private const string PROC_CAMPOS_OBRIGATORIOS_DETALHES_EXCLUIR = "JD_SP_CAMPOS_OBRIGATORIOS_DETALHES_EXCLUIR";
        private const string PROC_CAMPOS_OBRIGATORIOS_DETALHES_CONSULTAR = "JD_SP_CAMPOS_OBRIGATORIOS_DETALHES_CONSULTAR";
        private const string PROC_CAMPOS_DISPONIVEIS_LISTA = "JD_SP_CAMPOS_DISPONIVEIS_LISTA";

        #endregion Constantes

        /// <summary>
        /// Construtor
        /// </summary>
        public DispatcherCamposObrigatorios()
        {
        }

        #region Consultas

        /// <summary>
        /// Reads the configuration and then, in a second call, its fields with their flags.
        /// Returns null when the configuration has no row.
        /// </summary>
        public CampoObrigatorio ConsultarCampoObrigatorio(int pID, int pNumeroSequencial)
        {
            CampoObrigatorio campo = null;
            object[] parametros = new object[] { pID, pNumeroSequencial };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_CAMPOS_OBRIGATORIOS_CONSULTAR, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                campo = PreencherDataSetCampoObrigatorio(ds.Tables[0].Rows[0]);
                campo.CamposDisponiveis = ConsultarCamposDisponiveis(pID, pNumeroSequencial);
            }

            return campo;
        }

        /// <summary>
        /// Every field of the catalog with its shown and required flags in the given configuration.
        /// Never returns null: with no rows the collection is empty.
        /// </summary>
        public CamposDisponiveis ConsultarCamposDisponiveis(int pID, int pNumeroSequencial)
        {
            CamposDisponiveis campos = new CamposDisponiveis();
            object[] parametros = new object[] { pID, pNumeroSequencial };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_CAMPOS_OBRIGATORIOS_DETALHES_CONSULTAR, ref parametros);

            if (ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    campos.Add(PreencherDataSetCamposDetalhesDisponiveis(dr));
                }
            }

            return campos;
        }

        /// <summary>
        /// The catalog of registration fields, with both flags false. Returns null when the
        /// catalog is empty.
        /// </summary>
        public CamposDisponiveis ConsultarListaCamposDisponiveis()
        {
            CamposDisponiveis campos = null;
            object[] parametros = new object[] { };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_CAMPOS_DISPONIVEIS_LISTA, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                campos = new CamposDisponiveis();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    campos.Add(PreencherDataSetCamposDisponiveis(dr));
                }
            }

            return campos;
        }

        /// <summary>
        /// Lists the configurations without their fields (CamposDisponiveis stays null). Returns
        /// null when there is none.
        /// </summary>
        public CamposObrigatorios ConsultarListaCamposObrigatorios()
        {
            CamposObrigatorios campos = null;
            object[] parametros = new object[] { };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_CAMPOS_OBRIGATORIOS_LISTA, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                campos = new CamposObrigatorios();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    campos.Add(PreencherDataSetCampoObrigatorio(dr));
                }
            }

            return campos;
        }

        #endregion Consultas

        #region Manutenção

        /// <summary>
        /// Inserts a configuration and returns its new ID from the final output slot.
        /// </summary>
        public int IncluirCamposObrigatorios(string pNome, string pLoginUsuario)
        {
            object[] parametros = new object[] { pNome, pLoginUsuario, DateTime.Now, 0 };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CAMPOS_OBRIGATORIOS_INCLUIR, ref parametros);

            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }

        /// <summary>
        /// Deletes every field line of one configuration and sequence.
        /// </summary>
        public void ExcluirCamposObrigatoriosDetalhes(int pID, int pNumeroSequencial)
        {
            object[] parametros = new object[] { pID, pNumeroSequencial };
            AcessoTabelasJD.ExecutarRequisicao(PROC_CAMPOS_OBRIGATORIOS_DETALHES_EXCLUIR, ref parametros);
        }

        /// <summary>
        /// One field line; both flags go as "S"/"N".
        /// </summary>
        public void IncluirCamposObrigatoriosDetalhes(int pID, int pNumeroSequencial, string pNomeCampo, bool pObrigatorio, bool pExibir)
        {
            object[] parametros = new object[] {
                pID,
                pNumeroSequencial,
                pNomeCampo,
                pObrigatorio ? "S" : "N",
                pExibir ? "S" : "N"
            };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CAMPOS_OBRIGATORIOS_DETALHES_INCLUIR, ref parametros);
        }

        #endregion Manutenção

        #region Helpers para Preencher DataSet

        /// <summary>
        /// Preenche um Campo Obrigatório (sem os campos) a partir de uma linha do DataSet.
        /// </summary>
        public CampoObrigatorio PreencherDataSetCampoObrigatorio(DataRow dr)
        {
            return new CampoObrigatorio()
            {
                ID = Convert.ToInt32(dr["CBIDCMPOBRIG"]),
                NumeroSequencial = Convert.ToInt32(dr["CBNRSEQ"]),
                Nome = Convert.ToString(dr["CBNOME"])
            };
        }

        /// <summary>
        /// A catalog field joined with its line in a configuration. A field without a line there
        /// comes with null flags, read as false: only the exact value "S" is true.
        /// </summary>
        public CampoCadCliente PreencherDataSetCamposDetalhesDisponiveis(DataRow dr)
        {
            return new CampoCadCliente()
            {
                NomeCampo = Convert.ToString(dr["CSNOMECAMPO"]),
                DescricaoCampo = Convert.ToString(dr["CSDESCCAMPO"]),
                Obrigatorio = Convert.ToString(dr["CFOBRIG"]) == "S",
                Exibir = Convert.ToString(dr["CFEXIBIR"]) == "S"
            };
        }

        /// <summary>
        /// A catalog field alone; Obrigatorio and Exibir stay false.
        /// </summary>
        public CampoCadCliente PreencherDataSetCamposDisponiveis(DataRow dr)
        {
            return new CampoCadCliente()
            {
                NomeCampo = Convert.ToString(dr["CSNOMECAMPO"]),
                DescricaoCampo = Convert.ToString(dr["CSDESCCAMPO"])
            };
        }

        #endregion Helpers para Preencher DataSet
    }
}
