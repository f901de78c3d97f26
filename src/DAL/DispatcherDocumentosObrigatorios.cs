using System;
using System.Data;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Required-document checklists: the named set, one detail line per document type, and the
    /// history snapshots written before each change.
    /// </summary>
    class DispatcherDocumentosObrigatorios : DispatcherBaseJD, IDispatcherDocumentosObrigatorios
    {
        #region Constantes

        private const string PROC_DOCUMENTOS_OBRIGATORIOS_INCLUIR = "JD_SP_DOCUMENTOS_OBRIGATORIOS_INCLUIR";
        private const string PROC_DOCUMENTOS_OBRIGATORIOS_ALTERAR = "JD_SP_DOCUMENTOS_OBRIGATORIOS_ALTERAR";
        private const string PROC_DOCUMENTOS_OBRIGATORIOS_CONSULTAR = "JD_SP_DOCUMENTOS_OBRIGATORIOS_CONSULTAR";
        private const string PROC_DOCUMENTOS_OBRIGATORIOS_LISTA = "JD_SP_DOCUMENTOS_OBRIGATORIOS_LISTA";
        private const string PROC_DOCUMENTOS_OBRIGATORIOS_DETALHES_INCLUIR = "JD_SP_DOCUMENTOS_OBRIGATORIOS_DETALHES_INCLUIR";
        private const string PROC_DOCUMENTOS_OBRIGATORIOS_DETALHES_EXCLUIR = "JD_SP_DOCUMENTOS_OBRIGATORIOS_DETALHES_EXCLUIR";
        private const string PROC_DOCUMENTOS_OBRIGATORIOS_DETALHES_CONSULTAR = "JD_SP_DOCUMENTOS_OBRIGATORIOS_DETALHES_CONSULTAR";
        private const string PROC_DOCUMENTOS_OBRIGATORIOS_HISTORICO_INCLUIR = "JD_SP_DOCUMENTOS_OBRIGATORIOS_HISTORICO_INCLUIR";
        private const string PROC_DOCUMENTOS_OBRIGATORIOS_HISTORICO_DETALHES_INCLUIR = "JD_SP_DOCUMENTOS_OBRIGATORIOS_HISTORICO_DETALHES_INCLUIR";

        #endregion Constantes

        /// <summary>
        /// Construtor
        /// </summary>
        public DispatcherDocumentosObrigatorios()
        {
        }

        #region Consultas

        /// <summary>
        /// Reads the set and then, in a second call, its detail lines. Returns null when the set
        /// has no row.
        /// </summary>
        public DocumentoObrigatorio ConsultarDocumentoObrigatorio(int pID)
        {
            DocumentoObrigatorio documento = null;
            object[] parametros = new object[] { pID };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_DOCUMENTOS_OBRIGATORIOS_CONSULTAR, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                documento = PreencherDataSetDocumentosObrigatorios(ds.Tables[0].Rows[0]);
                documento.Detalhes = ConsultarDocumentoDetalhes(pID);
            }

            return documento;
        }

        /// <summary>
        /// Sets whose name matches pNome, without their details (Detalhes stays null). Returns
        /// null when there is none.
        /// </summary>
        public DocumentosObrigatorios ConsultarListaDocumentosObrigatorios(string pNome)
        {
            DocumentosObrigatorios documentos = null;
            object[] parametros = new object[] { pNome };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_DOCUMENTOS_OBRIGATORIOS_LISTA, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                documentos = new DocumentosObrigatorios();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    documentos.Add(PreencherDataSetDocumentosObrigatorios(dr));
                }
            }

            return documentos;
        }

        /// <summary>
        /// Never returns null: with no rows the collection is empty, since the checklist validation
        /// iterates the result directly.
        /// </summary>
        public DocumentoDetalhes ConsultarDocumentoDetalhes(int pID)
        {
            DocumentoDetalhes detalhes = new DocumentoDetalhes();
            object[] parametros = new object[] { pID };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_DOCUMENTOS_OBRIGATORIOS_DETALHES_CONSULTAR, ref parametros);

            if (ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    detalhes.Add(PreencherDataSetDocumentoDetalhes(dr));
                }
            }

            return detalhes;
        }

        #endregion Consultas

        #region Manutenção

        /// <summary>
        /// Inserts a set and returns its new ID from the final output slot. pLoginUsuario is the
        /// user's code; the registration date is the local clock at call time.
        /// </summary>
        public int IncluirDocumentosObrigatorios(string pNome, int pLoginUsuario)
        {
            object[] parametros = new object[] { pNome, pLoginUsuario, DateTime.Now, 0 };

            AcessoTabelasJD.ExecutarRequisicao(PROC_DOCUMENTOS_OBRIGATORIOS_INCLUIR, ref parametros);

            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }

        public void AlterarDocumentosObrigatorios(int pID, string pNome)
        {
            object[] parametros = new object[] { pID, pNome };
            AcessoTabelasJD.ExecutarRequisicao(PROC_DOCUMENTOS_OBRIGATORIOS_ALTERAR, ref parametros);
        }

        /// <summary>
        /// Deletes every detail line of the set.
        /// </summary>
        public void ExcluirDocumentosObrigatoriosDetalhes(int pID)
        {
            object[] parametros = new object[] { pID };
            AcessoTabelasJD.ExecutarRequisicao(PROC_DOCUMENTOS_OBRIGATORIOS_DETALHES_EXCLUIR, ref parametros);
        }

        /// <summary>
        /// The document type goes as its int code, the flag as "S"/"N", and the pipeline situation
        /// as the code it already is.
        /// </summary>
        public void IncluirDocumentosObrigatoriosDetalhes(int pID, TiposCartao.TipoDocumento pTipoDoc, bool pObrigatorio, string pSituacaoEsteira)
        {
            object[] parametros = new object[] {
                pID,
                TiposCartao.ConverterTipoDocumentoInt(pTipoDoc),
                pObrigatorio ? "S" : "N",
                pSituacaoEsteira
            };

            AcessoTabelasJD.ExecutarRequisicao(PROC_DOCUMENTOS_OBRIGATORIOS_DETALHES_INCLUIR, ref parametros);
        }

        /// <summary>
        /// Snapshots the set as it is now and returns the history sequence number from the final
        /// output slot. The change time is the local clock at call time.
        /// </summary>
        public int IncluirHistoricoDocumentosObrigatorios(int pID, int pUsuarioAlteracao)
        {
            object[] parametros = new object[] { pID, pUsuarioAlteracao, DateTime.Now, 0 };

            AcessoTabelasJD.ExecutarRequisicao(PROC_DOCUMENTOS_OBRIGATORIOS_HISTORICO_INCLUIR, ref parametros);

            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }

        /// <summary>
        /// Copies the current detail lines of the set into the history entry pNrSeq.
        /// </summary>
        public void IncluirHistoricoDocumentosObrigatoriosDetalhes(int pID, int pNrSeq)
        {
            object[] parametros = new object[] { pID, pNrSeq };
            AcessoTabelasJD.ExecutarRequisicao(PROC_DOCUMENTOS_OBRIGATORIOS_HISTORICO_DETALHES_INCLUIR, ref parametros);
        }

        #endregion Manutenção

        #region Helpers para Preencher DataSet

        /// <summary>
        /// One detail line. Only the exact value "S" counts as required.
        /// </summary>
        public DocumentoDetalhe PreencherDataSetDocumentoDetalhes(DataRow dr)
        {
            return new DocumentoDetalhe()
            {
                ID = Convert.ToInt32(dr["DDIDDOCOBRIG"]),
                TipoDocumento = TiposCartao.ConverterTipoDocumento(Convert.ToInt32(dr["DDTIPODOC"])),
                Obrigatorio = Convert.ToString(dr["DDOBRIG"]) == "S",
                SituacaoEsteira = Convert.ToString(dr["DDSITESTEIRA"])
            };
        }

        /// <summary>
        /// The set without its details. A DBNull in DODTCAD makes Convert throw.
        /// </summary>
        public DocumentoObrigatorio PreencherDataSetDocumentosObrigatorios(DataRow dr)
        {
            return new DocumentoObrigatorio()
            {
                ID = Convert.ToInt32(dr["DOIDDOCOBRIG"]),
                Nome = Convert.ToString(dr["DONOME"]),
                DataCadastro = Convert.ToDateTime(dr["DODTCAD"]),
                CodigoUsuarioCadastro = Convert.ToInt32(dr["DOCODUSUCAD"])
            };
        }

        #endregion Helpers para Preencher DataSet
    }
}
