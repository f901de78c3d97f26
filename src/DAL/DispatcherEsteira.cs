/*
 * Reads and writes esteira models and their activities through stored procedures, and turns result
 * rows into Esteira and AtividadeEsteira objects. Each public method packs its arguments into a
 * positional object array and passes it by ref to AcessoTabelasJD. It then either maps rows of the
 * first returned table through the two private Preencher methods or reads a value back from the
 * array's last slot. The class holds no state besides the procedure-name constants, so its methods
 * can be called in any order. The paginated list and its count share one procedure and differ only
 * in a flag and the paging values.
 */
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOPadrao.DAL;
using TELVOVIO.BPOPadrao.Interfaces;
using TELVOVIO.Modulos.DAL;
using TELVOVIO.Util;
using System;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Classe que gerencia o acesso ao SQLSERVER
    /// </summary>
    internal class DispatcherEsteira : DispatcherBaseJD,
                                       IExtrairDadosCSV,
                                       IDispatcherEsteira
    {
        #region Constantes

        /// <summary>
        /// Both ConsultarAtividadesEsteira and ConsultarAtividadeEsteira call this procedure with
        /// an esteira code and an activity number; only the number they send and the rows they keep
        /// differ.
        /// </summary>
        private const string PROC_ESTEIRA_CONSULTA = "JD_SP_ESTEIRA_CONSULTAR_V5";
        private const string PROC_ESTEIRA_PROPOSTA_CONSULTA = "JD_SP_ESTEIRA_PROPOSTA_CONSULTAR_V8";

        private const string PROC_ESTEIRA_MODELO_INCLUIR = "JD_SP_ESTEIRA_MODELO_INCLUIR_V1";
        private const string PROC_ESTEIRA_MODELO_ALTERAR = "JD_SP_ESTEIRA_MODELO_ALTERAR_V1";
        private const string PROC_ESTEIRA_MODELO_LISTA_PAGINADA = "JD_SP_ESTEIRA_MODELO_LISTA_PAG_V1";
        private const string PROC_ESTEIRA_MODELO_CONSULTAR = "JD_SP_ESTEIRA_MODELO_CONSULTAR_V1";
        private const string PROC_ESTEIRA_DATASET_CSV = "JD_SP_ESTEIRA_DATASET_CSV_V2";
        private const string PROC_ESTEIRA_MODELO_CONSULTAR_LISTA = "JD_SP_ESTEIRA_MODELO_CONSULTAR_LISTA_V1";

        private const string PROC_ESTEIRA_EXCLUIR = "JD_SP_ESTEIRA_EXCLUIR_V4";
        private const string PROC_ESTEIRA_INCLUIR = "JD_SP_ESTEIRA_INCLUIR_V5";

        private const string PROC_ATIV_EST_ORIGEM = "JD_SP_ESTEIRA_ATIV_EST_ORIGEM_V1";
        private const string JD_SP_ESTEIRA_CONSULTAR_DIAGRAMA = "JD_SP_ESTEIRA_CONSULTAR_DIAGRAMA_V1";
        #endregion Constantes


        public Esteira ConsultarEsteira(int pCodigoEsteira)
        {
            object[] Params = {
                pCodigoEsteira
                              };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_ESTEIRA_MODELO_CONSULTAR, ref Params);

            // Only the first row is mapped; when no table or no row comes back the method returns
            // null, so callers must check for it.
            if (ds.Tables.Count > 0 &&
                ds.Tables[0].Rows.Count > 0)
            {
                return PreencherDataSetEsteira(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }



        /// <summary>
        /// Returns null, not an empty Esteiras, when the procedure yields no table or no rows.
        /// </summary>
        public Esteiras ConsultarListaEsteiras()
        {
            // The procedure takes no arguments, but an array is still needed because the call
            // takes it by ref.
            object[] Params = { };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_ESTEIRA_MODELO_CONSULTAR_LISTA, ref Params);

            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Esteiras esteiras = new Esteiras();
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        esteiras.Add(PreencherDataSetEsteira(item));
                    }
                    return esteiras;
                }
            }

            return null;
        }



        public int IncluirEsteira(Esteira pEsteira)
        {
            // The trailing 0 reserves the slot that is read after the call as the new esteira
            // code, so it must stay the last element.
            object[] Params = {
                pEsteira.NomeEsteira, 0
                              };

            AcessoTabelasJD.ExecutarRequisicao(PROC_ESTEIRA_MODELO_INCLUIR, ref Params);

            // If that slot still holds the 0 placeholder after the call, the method returns 0.
            return Convert.ToInt32(Params[Params.Length - 1]);
        }



        public void AlterarEsteira(Esteira pEsteira)
        {
            // The values carry no names, so their order in the array is what lines them up with
            // the procedure's parameters.
            object[] Params = {
                                  pEsteira.CodigoEsteira, pEsteira.NomeEsteira
                              };

            AcessoTabelasJD.ExecutarRequisicao(PROC_ESTEIRA_MODELO_ALTERAR, ref Params);
        }



        public void ExcluirAtividadesEsteira(int pCodigoEsteira, string pLoginUsuario)
        {
            // The login and the local clock time of the calling machine are sent with the esteira
            // code.
            object[] Params = {
                                  pCodigoEsteira, pLoginUsuario, DateTime.Now
                              };

            AcessoTabelasJD.ExecutarRequisicao(PROC_ESTEIRA_EXCLUIR, ref Params);
        }



        public void IncluirAtividadeEsteira(int pCodigoEsteira, AtividadeEsteira pAtividadeEsteira)
        {
            // The order must match the procedure. ValidaFase, ValidaAlcada and
            // PermiteAprovacaoConsecutiva are sent as "S"/"N" strings, while PermiteRetornoFluxo
            // and PermiteProcessamentoEmLote go as plain booleans, matching how
            // PreencherDataSetAtividadeEsteira reads them back. Enum values pass through the same
            // TiposCartao converters that are used on read.
            object[] Params = {
                                  pCodigoEsteira, pAtividadeEsteira.NumeroAtividade,
                                  pAtividadeEsteira.DescricaoAtividade, pAtividadeEsteira.NumeroFase,
                                  pAtividadeEsteira.AtividadeAPR, pAtividadeEsteira.AtividadeAPRF,
                                  pAtividadeEsteira.AtividadeREP, pAtividadeEsteira.AtividadePEN,
                                  pAtividadeEsteira.SituacaoAPR, pAtividadeEsteira.SituacaoPEN,
                                  pAtividadeEsteira.SituacaoREP, TiposCartao.ConverterProcessoEsteira(pAtividadeEsteira.ProcessoEsteira),
                                  TiposCartao.ConverterTipoAcaoProcessoEsteira(pAtividadeEsteira.AcaoProcessoEsteira),
                                  pAtividadeEsteira.ValidaFase ? "S" : "N", pAtividadeEsteira.ValidaAlcada ? "S" : "N",
                                  pAtividadeEsteira.PermiteAprovacaoConsecutiva ? "S" : "N",
                                  pAtividadeEsteira.PermiteRetornoFluxo,
                                  TiposCartao.ConverterTipoAcaoProcessoEsteira(pAtividadeEsteira.AcaoRepProcessoEsteira),
                                  TiposCartao.ConverterTipoAcaoProcessoEsteira(pAtividadeEsteira.AcaoPenProcessoEsteira),
                                  pAtividadeEsteira.PermiteProcessamentoEmLote,
                                  pAtividadeEsteira.HoraMaximaAprovacao
                              };

            AcessoTabelasJD.ExecutarRequisicao(PROC_ESTEIRA_INCLUIR, ref Params);
        }



        public Esteiras ConsultarEsteira_ListaPaginada(int pCodigoEsteira, string pNomeEsteira, int pStartRow, int pMaxRows)
        {
            Esteiras esteiras = null;
            // Here the flag is "N" and the paging values are passed.
            // ConsultarEsteira_QtdListaPaginada sends "S" with zeros instead and reads its count
            // from the trailing slot, so both arrays must keep the same layout if the procedure's
            // parameters change.
            object[] Params = {
                                  pCodigoEsteira, pNomeEsteira, "N",
                                  pStartRow, pMaxRows, 0
                              };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_ESTEIRA_MODELO_LISTA_PAGINADA, ref Params);

            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    esteiras = new Esteiras();
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        esteiras.Add(PreencherDataSetEsteira(item));
                    }
                }
            }
            // Null when nothing is returned, otherwise one Esteira per row in the order the rows
            // arrive.
            return esteiras;
        }

        public int ConsultarEsteira_QtdListaPaginada(int pCodigoEsteira, string pNomeEsteira)
        {
            object[] Params = {
                                  pCodigoEsteira, pNomeEsteira, "S", 0, 0, 0
                              };

            // No result set is read; the count comes from the last array element after the call,
            // and it is 0 if that slot keeps its placeholder.
            AcessoTabelasJD.ExecutarRequisicao(PROC_ESTEIRA_MODELO_LISTA_PAGINADA, ref Params);

            return Convert.ToInt32(Params[Params.Length - 1]);
        }



        /// <summary>
        /// Only EMCODEST and EMNOMEEST are read. Convert.ToInt32 throws on a DBNull code, while a
        /// DBNull name becomes an empty string.
        /// </summary>
        private Esteira PreencherDataSetEsteira(DataRow dr)
        {
            Esteira Est = new Esteira
            {
                CodigoEsteira = Convert.ToInt32(dr["EMCODEST"]),
                NomeEsteira = Convert.ToString(dr["EMNOMEEST"])
            };

            return Est;
        }



        public AtividadesEsteira ConsultarAtividadesEsteira(int pCodigoEsteira)
        {
            AtividadesEsteira atividadesEsteira = null;
            // The 0 in the activity slot sets this call apart from ConsultarAtividadeEsteira,
            // which sends a real activity number to the same procedure and keeps only the first
            // row.
            object[] Params = {
                                  pCodigoEsteira, 0
                              };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_ESTEIRA_CONSULTA, ref Params);

            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    atividadesEsteira = new AtividadesEsteira();
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        atividadesEsteira.Add(PreencherDataSetAtividadeEsteira(item));
                    }
                }
            }

            // Null rather than an empty collection when the esteira has no activity rows.
            return atividadesEsteira;
        }
        public string ConsultarDiagramaEsteira(int pCodigoEsteira)
        {
            object[] Params = { pCodigoEsteira };

            DataSet ds = AcessoTabelasJD.ObterRegistros(JD_SP_ESTEIRA_CONSULTAR_DIAGRAMA, ref Params);
            // Unlike the other lookups, every step is guarded, including a null DataSet and a
            // missing UML_ESTEIRA column, and the fallback is String.Empty, not null.
            if (ds != null
                && ds.Tables?.Count > 0
                && ds.Tables[0].Rows?.Count > 0
                && ds.Tables[0].Rows[0].ExisteCampo("UML_ESTEIRA"))
            {
                // Convert.ToString turns a DBNull value into an empty string, so an empty diagram
                // column also comes back as String.Empty.
                return Convert.ToString(ds.Tables[0].Rows[0]["UML_ESTEIRA"]);
            }
            return String.Empty;
        }


        public AtividadeEsteira ConsultarAtividadeEsteiraProposta(int pNumeroProposta)
        {
            object[] Params = {
                                  pNumeroProposta
                              };

            // The row must carry every ET column read by PreencherDataSetAtividadeEsteira, or the
            // DataRow indexer throws for the missing column.
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_ESTEIRA_PROPOSTA_CONSULTA, ref Params);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return PreencherDataSetAtividadeEsteira(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }



        public AtividadeEsteira ConsultarAtividadeEsteira(int pCodigoEsteira, int pNumeroAtividade)
        {
            object[] Params = {
                                  pCodigoEsteira, pNumeroAtividade
                              };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_ESTEIRA_CONSULTA, ref Params);

            if (ds.Tables.Count > 0 &&
                ds.Tables[0].Rows.Count > 0)
            {
                return PreencherDataSetAtividadeEsteira(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        public DataSet ObterAtividadesEsteiraPorOrigem(int pCodigoPromotora, int pCodigoEmpregador)
        {
            object[] Params = {
                                  pCodigoPromotora, pCodigoEmpregador
                              };

            // The DataSet is returned unmapped, so callers read its columns directly.
            return AcessoTabelasJD.ObterRegistros(PROC_ATIV_EST_ORIGEM, ref Params);
        }



        private AtividadeEsteira PreencherDataSetAtividadeEsteira(DataRow pDR)
        {
            // Integer and boolean columns go through Convert.ToInt32 and Convert.ToBoolean, which
            // throw on DBNull; string columns become empty strings instead. The three flags
            // compared with "S" are false for any other value, including an empty one.
            // ETMAXHORAAPROVACAO stays a string.
            AtividadeEsteira ae = new AtividadeEsteira
            {
                CodigoEsteira = Convert.ToInt32(pDR["ETCODEST"]),
                NumeroAtividade = Convert.ToInt32(pDR["ETNRATIV"]),
                DescricaoAtividade = Convert.ToString(pDR["ETDESCRICAO"]),
                NumeroFase = Convert.ToInt32(pDR["ETFASE"]),
                ProcessoEsteira = TiposCartao.ConverterProcessoEsteira(Convert.ToString(pDR["ETPROCESSO"])),
                AcaoProcessoEsteira = TiposCartao.ConverterTipoAcaoProcessoEsteira(Convert.ToString(pDR["ETTPACAO"])),
                AtividadeAPR = Convert.ToInt32(pDR["ETNRAPR"]),
                AtividadeAPRF = Convert.ToInt32(pDR["ETNRAPRF"]),
                SituacaoAPR = Convert.ToString(pDR["ETSITAPR"]),
                AcaoRepProcessoEsteira = TiposCartao.ConverterTipoAcaoProcessoEsteira(Convert.ToString(pDR["ETTPACAOREP"])),
                AtividadeREP = Convert.ToInt32(pDR["ETNRREP"]),
                SituacaoREP = Convert.ToString(pDR["ETSITREP"]),
                AcaoPenProcessoEsteira = TiposCartao.ConverterTipoAcaoProcessoEsteira(Convert.ToString(pDR["ETTPACAOPEN"])),
                AtividadePEN = Convert.ToInt32(pDR["ETNRPEN"]),
                SituacaoPEN = Convert.ToString(pDR["ETSITPEN"]),
                ValidaFase = Convert.ToString(pDR["ETCNSFASE"]) == "S",
                ValidaAlcada = Convert.ToString(pDR["ETCNSALC"]) == "S",
                PermiteAprovacaoConsecutiva = Convert.ToString(pDR["ETAPRCNS"]) == "S",
                PermiteRetornoFluxo = Convert.ToBoolean(pDR["ETRETFLUXO"]),
                PermiteProcessamentoEmLote = Convert.ToBoolean(pDR["ETPROCESSAEMLOTE"]),
                HoraMaximaAprovacao = Convert.ToString(pDR["ETMAXHORAAPROVACAO"])
            };

            return ae;
        }

        /// <summary>
        /// The login is the only argument, and the DataSet is returned exactly as the procedure
        /// produced it to satisfy IExtrairDadosCSV.
        /// </summary>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            object[] Params = { pLoginUsuario };

            return AcessoTabelasJD.ObterRegistros(PROC_ESTEIRA_DATASET_CSV, ref Params);
        }

    }
}
