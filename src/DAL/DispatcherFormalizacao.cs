/*
 * Manages formalizacao records and the TAG keys attached to each through stored procedures. Write
 * methods pack their arguments into a positional array and turn booleans into "S"/"N".
 * IncluirFormalizacao reads the new ID back from the array's last slot. Reads map rows with
 * PreencherDataSetFormalizacao. The single lookup ConsultarFormalizacao then makes a second call,
 * ConsultarTAGsFormalizacao, to fill TAGs, while the list query does not set TAGs.
 */
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOPadrao.DAL;
using System;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    internal class DispatcherFormalizacao : DispatcherBaseJD,
                                            IDispatcherFormalizacao
    {
        #region Constantes

        private const string PROC_FORMALIZACAO_INCLUIR = "JD_SP_FORMALIZACAO_INCLUIR_V2";
        private const string PROC_FORMALIZACAO_ALTERAR = "JD_SP_FORMALIZACAO_ALTERAR_V2";
        private const string PROC_FORMALIZACAO_LISTA = "JD_SP_FORMALIZACAO_LISTA_V2";
        private const string PROC_FORMALIZACAO_CONSULTAR = "JD_SP_FORMALIZACAO_CONSULTAR_V2";
        private const string PROC_FORMALIZACAO_TAGS_INCLUIR = "JD_SP_FORMALIZACAO_TAGS_INCLUIR";
        private const string PROC_FORMALIZACAO_TAGS_EXCLUIR = "JD_SP_FORMALIZACAO_TAGS_EXCLUIR";
        private const string PROC_FORMALIZACAO_TAGS_CONSULTAR = "JD_SP_FORMALIZACAO_TAGS_CONSULTAR";
        

        #endregion Constantes


        public Formalizacao ConsultarFormalizacao(int pIDFormalizacao)
        {
            object[] Params = {
                                  pIDFormalizacao
                              };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_FORMALIZACAO_CONSULTAR, ref Params);

            Formalizacao fz = null;
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    fz = new Formalizacao();
                    // Each row replaces fz, so with several rows the last one is returned. The
                    // Formalizacao created just above is always replaced, because this branch runs
                    // only with at least one row.
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        fz = PreencherDataSetFormalizacao(item);
                    }

                    // TAGs are loaded only when a formalizacao row was found, through a second
                    // procedure call with the same ID.
                    fz.TAGs = ConsultarTAGsFormalizacao(pIDFormalizacao);
                }
            }
            // Null when no table or no row is returned.
            return fz;
        }

        public FormalizacaoTAGs ConsultarTAGsFormalizacao(int pIDFormalizacao)
        {
            // Created before the query, so the method returns an empty collection, never null,
            // when there are no TAG rows.
            FormalizacaoTAGs fzTAGs = new FormalizacaoTAGs();

            object[] Params = {
                                  pIDFormalizacao
                              };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_FORMALIZACAO_TAGS_CONSULTAR, ref Params);

            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        // Only FTCHAVE is read from the row; the ID comes from the argument.
                        fzTAGs.Add(new FormalizacaoTAG
                        {
                            IDFormalizacao = pIDFormalizacao,
                            Chave = Convert.ToString(item["FTCHAVE"])
                        });
                    }
                }
            }

            return fzTAGs;
        }

        public Formalizacoes ConsultarListaFormalizacao()
        {
            // An empty Formalizacoes, not null, comes back when nothing is found, unlike
            // ConsultarFormalizacao.
            Formalizacoes fzs = new Formalizacoes();

            object[] Params = { };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_FORMALIZACAO_LISTA, ref Params);

            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        fzs.Add(PreencherDataSetFormalizacao(item));
                    }
                }
            }
            return fzs;
        }



        public void AlterarFormalizacao(int pIDFormalizacao, string pNomeFormalizacao, string pNomeDocumento, string pTipoDocumento, 
                                        string pIDTemplate, bool pSelfie, bool pDocumentoIdentificacao, bool pLiveness, 
                                        string pDocumentoAdicional, string pLoginUsuario)
        {
            // IncluirFormalizacao sends pIDPasta after pIDTemplate, but this array has no folder
            // value, so the two arrays do not line up position for position. The login is followed
            // by the local clock time.
            object[] Params = {
                                  pIDFormalizacao, pNomeFormalizacao, pNomeDocumento, pTipoDocumento, pIDTemplate, pSelfie ? "S" : "N", 
                                  pDocumentoIdentificacao ? "S" : "N", pLiveness ? "S" : "N", pDocumentoAdicional, pLoginUsuario, DateTime.Now
                              };

            AcessoTabelasJD.ExecutarRequisicao(PROC_FORMALIZACAO_ALTERAR, ref Params);
        }



        public int IncluirFormalizacao(string pNomeFormalizacao, string pNomeDocumento, string pTipoDocumento, string pIDTemplate, string pIDPasta,
                                        bool pSelfie, bool pDocumentoIdentificacao, bool pLiveness, string pDocumentoAdicional, string pLoginUsuario)
        {
            // The trailing 0 holds the slot read back as the new ID, and DateTime.Now sits just
            // before it. Neither can be moved without breaking the read at Params.Length - 1.
            object[] Params = {
                                  pNomeFormalizacao, pNomeDocumento, pTipoDocumento, pIDTemplate, pIDPasta, pSelfie ? "S" : "N", pDocumentoIdentificacao ? "S" : "N",
                                  pLiveness ? "S" : "N", pDocumentoAdicional, pLoginUsuario, DateTime.Now, 0
                              };

            AcessoTabelasJD.ExecutarRequisicao(PROC_FORMALIZACAO_INCLUIR, ref Params);

            // Returns 0 if the slot still holds its placeholder after the call.
            return Convert.ToInt32(Params[Params.Length - 1]);
        }


        public void IncluirFormalizacaoTAG(int pIDFormalizacao, string pChave)
        {
            object[] Params = {
                                  pIDFormalizacao, pChave
                              };

            // TAGs are added one key at a time, identified by the ID and key pair.
            AcessoTabelasJD.ExecutarRequisicao(PROC_FORMALIZACAO_TAGS_INCLUIR, ref Params);
        }

        public void ExcluirFormalizacaoTAG(int pIDFormalizacao, string pChave)
        {
            object[] Params = {
                                  pIDFormalizacao, pChave
                              };

            // Removal uses the same ID and key pair as IncluirFormalizacaoTAG.
            AcessoTabelasJD.ExecutarRequisicao(PROC_FORMALIZACAO_TAGS_EXCLUIR, ref Params);
        }

        private Formalizacao PreencherDataSetFormalizacao(DataRow dr)
        {
            // Convert.ToInt32 throws if FRIDFORM is DBNull. The three capture flags are true only
            // for "S", and the other string columns become empty strings on DBNull.
            return new Formalizacao()
            {
                IDFormalizacao = Convert.ToInt32(dr["FRIDFORM"]),
                NomeFormalizacao = Convert.ToString(dr["FRNOMEFORM"]),
                NomeDocumento = Convert.ToString(dr["FRNOMEDOC"]),
                TipoDocumento = Convert.ToString(dr["FRTIPODOC"]),
                IDTemplate = Convert.ToString(dr["FRIDTEMPLATE"]),
                IDPasta = Convert.ToString(dr["FRIDPASTA"]),
                CapturarSelfie = Convert.ToString(dr["FRSELFIE"]) == "S",
                CapturarDocumentoIdentificacao = Convert.ToString(dr["FRDOCIDENT"]) == "S",
                CapturarLiveness = Convert.ToString(dr["FRLIVENESS"]) == "S",
                LoginUsuario = Convert.ToString(dr["FRUSUCAD"]),
                DocumentoAdicional = Convert.ToString(dr["FRDOCADICIONAL"])
            };
        }
    }
}
