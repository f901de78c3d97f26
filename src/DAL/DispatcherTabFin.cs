/*
 * Moves financing tables, with their rates, products, promoters and employers, between stored
 * procedures and TabFin-family objects. Each method packs its arguments into a positional object
 * array and runs the procedure through AcessoTabelasJD, which is built on first use and then
 * reused. It then either maps rows of the returned DataSet with the private PreencherDataSet
 * helpers or reads the value left in the array's last slot. The header, rate and product mappers
 * are shared by single-record, list and simulation queries, so a column rename affects all of
 * them. Array order must follow each procedure's parameter list, because values are matched by
 * position only.
 */
using System;
using System.Collections.Generic;
using System.Data;

using TELVOVIO.Util;
using TELVOVIO.Dados;
using TELVOVIO.Clientes.Fachada;
using TELVOVIO.Util.Excecoes;

using TELVOVIO.BPOCartao.DAL.Factory;
using TELVOVIO.BPOPadrao.Interfaces;
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.DAL
{
    internal class DispatcherTabFin : DispatcherBaseJD, IDispatcherTabFin, IExtrairDadosCSV
    {
        /// <summary>
        /// The page query calls this procedure with "N" in the seventh slot, and the count query
        /// calls it with "S".
        /// </summary>
        private const string PROC_TABFIN_LISTA_PAGINADA = "JD_SP_TABFIN_LISTA_PAG_V8";
        private const string PROC_TABFIN_LISTA_TABSFIN = "JD_SP_TABFIN_LISTA_SEMFILTRO_V3";
        private const string PROC_TABFIN_CONSULTAR_CODIGO = "JD_SP_TABFIN_CONSULTAR_CODIGO_V3";
        private const string PROC_TABFIN_CONSULTAR_ID = "JD_SP_TABFIN_CONSULTAR_ID_V5";
        private const string PROC_TABFIN_CONSULTA_DESCRICAO = "JD_SP_TABELAFINANC_CONSULTA_DESCRICAO";
        private const string PROC_TABFIN_INCLUIR = "JD_SP_TABFIN_INCLUIR_V4";
        private const string PROC_TABFIN_ALTERAR_STATUS = "JD_SP_TABFIN_ALTERAR_STATUS_V5";
        private const string PROC_TABFIN_TAXAS_EXCLUIR = "JD_SP_TABFIN_TAXAS_EXCLUIR";
        private const string PROC_TABFIN_TAXAS_INCLUIR = "JD_SP_TABFIN_TAXAS_INCLUIR_V3";
        private const string PROC_TABFIN_PRODUTOS_EXCLUIR = "JD_SP_TABFIN_PRODUTOS_EXCLUIR";
        private const string PROC_TABFIN_PRODUTOS_INCLUIR = "JD_SP_TABFIN_PRODUTOS_INCLUIR_V3";
        private const string PROC_TABFIN_PROMOTORAS_CONSULTAR = "JD_SP_TABFIN_PROMOTORAS_CONSULTAR_V5";
        private const string PROC_TABFIN_PROMOTORAS_INCLUIR = "JD_SP_TABFIN_PROMOTORAS_INCLUIR";
        private const string PROC_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS = "JD_SP_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS_V2";
        private const string PROC_TABFIN_PROMOTORAS_EXCLUIR_TABELAS = "JD_SP_TABFIN_PROMOTORAS_EXCLUIR_TABELAS_V2";
        private const string PROC_TABFIN_EMPREGADORES_CONSULTAR = "JD_SP_TABFIN_EMPREGADORES_CONSULTAR";
        private const string PROC_TABFIN_EMPREGADORES_INCLUIR = "JD_SP_TABFIN_EMPREGADORES_INCLUIR";
        private const string PROC_TABFIN_EMPREGADORES_EXCLUIR_PROMOTORAS = "JD_SP_TABFIN_EMPREGADORES_EXCLUIR_EMPREGADORES_V2";
        private const string PROC_TABFIN_EMPREGADORES_EXCLUIR_TABELAS = "JD_SP_TABFIN_EMPREGADORES_EXCLUIR_TABELAS_V2";
        private const string PROC_TABFIN_SINCRONIZAR = "JD_SP_TABFIN_SINCRONIZAR_V3";
        private const string PROC_TABFIN_CONSULTA = "JD_SP_TABFIN_CONSULTA_V2";
        private const string PROC_TABFIN_SIMULACAO_CONSULTA = "JD_SP_TABFIN_SIMULACAO_CONSULTA_V5";
        private const string PROC_TABFIN_SIMULACAO_CONSIGNADO = "JD_SP_TABFIN_SIMULACAO_CONSIGNADO_V2";        
        private const string PROC_TABFIN_DATASET_CSV = "JD_SP_TABFIN_DATASET_CSV_V3";

        #region"Tabelas de Financiamento"

        /// <summary>
        /// Expects five result tables in a fixed order: 0 header, 1 rates, 2 products, 3 promoters,
        /// 4 employers. Returns null when table 0 has no row, and only that table's first row is
        /// used. When a child table is empty, its list property is left as TabFin sets it and is
        /// not replaced by an empty list.
        /// </summary>
        public TabFin ConsultarTabelaFinanciamento_ID(int pIDTabela)
        {
            object[] p = { pIDTabela };
            DataSet dsTabsFinanc = AcessoTabelasJD.ObterRegistros(PROC_TABFIN_CONSULTAR_ID, ref p);

            TabFin tabFin = null;
            if (dsTabsFinanc.Tables[0].Rows.Count > 0)
            {
                tabFin = PreencherDataSetTabFin(dsTabsFinanc.Tables[0].Rows[0]);

                if (dsTabsFinanc.Tables[1].Rows.Count > 0)
                {
                    tabFin.TaxasPrazos = new List<TabFinTaxas>();
                    foreach (DataRow dr in dsTabsFinanc.Tables[1].Rows)
                    {
                        tabFin.TaxasPrazos.Add(PreencherDataSetTabFinTaxas(dr));
                    }
                }

                if (dsTabsFinanc.Tables[2].Rows.Count > 0)
                {
                    tabFin.Produtos = new List<TabFinProduto>();
                    foreach (DataRow dr in dsTabsFinanc.Tables[2].Rows)
                    {
                        tabFin.Produtos.Add(PreencherDataSetTabFinProduto(dr));
                    }
                }

                if (dsTabsFinanc.Tables[3].Rows.Count > 0)
                {
                    tabFin.Promotoras = new List<TabFinPromotoras>();
                    foreach (DataRow dr in dsTabsFinanc.Tables[3].Rows)
                    {
                        tabFin.Promotoras.Add(PreencherDataSetTabFinPromotora(dr));
                    }
                }
                
                if (dsTabsFinanc.Tables[4].Rows.Count > 0)
                {
                    tabFin.Empregadores = new List<TabFinEmpregadores>();
                    foreach (DataRow dr in dsTabsFinanc.Tables[4].Rows)
                    {
                        tabFin.Empregadores.Add(PreencherDataSetTabFinEmpregador(dr));
                    }
                }
            }

            return tabFin;
        }

        /// <summary>
        /// Fills only the header fields. Unlike the ID lookup, it loads no rates, products,
        /// promoters or employers, and it returns null when no row comes back.
        /// </summary>
        public TabFin ConsultarTabelaFinanciamento_Codigo(string pCodigoTabela)
        {
            object[] p = { pCodigoTabela };
            DataSet dsTabsFinanc = AcessoTabelasJD.ObterRegistros(PROC_TABFIN_CONSULTAR_CODIGO, ref p);

            TabFin tabFin = null;
            if (dsTabsFinanc.Tables[0].Rows.Count > 0)
            {
                tabFin = PreencherDataSetTabFin(dsTabsFinanc.Tables[0].Rows[0]);
            }

            return tabFin;
        }

        public string ConsultarDescricaoTabela(int pIDTabela)
        {
            // The last slot starts as 80 spaces, and the method returns whatever that slot holds
            // after the call. If the procedure writes nothing back, the caller gets those 80
            // spaces; a DBNull there becomes an empty string through Convert.ToString.
            object[] pParametros = { pIDTabela, String.Empty.PadLeft(80, ' ') };
            AcessoTabelasJD.ObterRegistros(PROC_TABFIN_CONSULTA_DESCRICAO, ref pParametros);
            return Convert.ToString(pParametros[pParametros.Length - 1]);
        }
        
        public int IncluirTabelaFinanciamento(int pIDTabOriginal, string pCodigoTabela, string pNomeTabela, DateTime pDataVigenciaInicial, DateTime pDataVigenciaFinal,
                                                string pObservacao, string pNumeroCessao, string pLoginUsuario)
        {
            // The fourth value is a fixed 0 and the tenth is the current local time. The final 0
            // is a placeholder whose value after the call is returned: if the procedure leaves 42
            // there, the method returns 42.
            object[] p = 
            {
                pIDTabOriginal,
                pCodigoTabela,
                pNomeTabela,
                0,
                pDataVigenciaInicial,
                pDataVigenciaFinal,
                pObservacao,
                pNumeroCessao,
                pLoginUsuario,
                DateTime.Now,
                0
            };

            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_INCLUIR, ref p);
            return Convert.ToInt32(p[p.Length - 1]);
        }

        public void ExcluirTabelaFinanciamentoTaxas(int pIDTabela)
        {
            object[] p = { pIDTabela };
            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_TAXAS_EXCLUIR, ref p);
        }

        public void IncluirTabelaFinanciamentoTaxas(int pIDTabela, int pPrazoINI, int pPrazoFIM, double pTaxa, 
                                                    double pPorcentagemComissao, double pTaxaCessao, double pTaxaCessao2)
        {
            object[] p = 
            {
                pIDTabela,
                pPrazoINI,
                pPrazoFIM,
                pTaxa,
                pPorcentagemComissao,
                pTaxaCessao,
                pTaxaCessao2
            };

            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_TAXAS_INCLUIR, ref p);
        }

        public void ExcluirTabelaFinanciamentoProduto(int pIDTabela)
        {
            object[] p = { pIDTabela };
            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_PRODUTOS_EXCLUIR, ref p);
        }

        public void IncluirTabelaFinanciamentoProduto(int pIDTabela, TipoProposta pTipoProposta, int pCodigoProduto, TipoFormalizacao pTipoFormalizacao,
                                                        double pPorcentagemMinimaTroco, double pValorMinimoTroco, string pPagamentoBoleto, int pQtdParcelasPagas)
        {
            // Turns the display text into a one-letter code: "Promotora" becomes "P" and "Matriz"
            // becomes "M". Any other value, including null or "Não Definido", becomes an empty
            // string, and the match is exact and case-sensitive. PreencherDataSetTabFinProduto
            // does the reverse, so an empty code reads back as "Não Definido".
            string TpPagBoleto = String.Empty;
            if (pPagamentoBoleto == "Promotora")
            {
                TpPagBoleto = "P";
            }
            else if (pPagamentoBoleto == "Matriz")
            {
                TpPagBoleto = "M";
            }

            object[] p = 
            {
                pIDTabela,
                ConverterTipoProposta(pTipoProposta),
                pCodigoProduto,
                ConverterTipoFormalizacao(pTipoFormalizacao),
                pPorcentagemMinimaTroco,
                pValorMinimoTroco,
                TpPagBoleto,
                pQtdParcelasPagas
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_PRODUTOS_INCLUIR, ref p);
        }

        public void AlterarStatusTabelaFinanciamento(int pIDTabela, TipoSituacao pStatus, String pLoginUsuario
                                                        , DateTime pDataAlteracao, String pObservacao, int pIDTrans)
        {
            // A null observation is sent as DBNull.Value, while an empty string is sent unchanged;
            // the status enum goes through ConverterTipoSituacao first.
            object[] p = 
            {
                pIDTabela,
                ConverterTipoSituacao(pStatus),
                pLoginUsuario,
                pDataAlteracao,
                (pObservacao != null ? (object)pObservacao : DBNull.Value),
                pIDTrans
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_ALTERAR_STATUS, ref p);
        }

        /// <summary>
        /// Returns null, not an empty TabsFin, when the procedure returns no tables or no rows, so
        /// callers must check for null. pStartRow and pMaxRows pass straight through, so the
        /// procedure does the paging; the trailing 0 only fills the last parameter slot.
        /// </summary>
        public TabsFin ConsultarTabFin_ListaPaginada(String pCodigoTabela, String pNomeTabela, int pCodigoPromotora, int pCodigoEmpregador, TipoSituacao pStatus,
            TipoProposta pTipoProposta,int pStartRow, int pMaxRows, string pOrderByField, string pOrderByDirection)
        {
            TabsFin tabsFin = null;

            object[] p = { pCodigoTabela,
                         pNomeTabela,
                         pCodigoPromotora,
                         pCodigoEmpregador,
                         ConverterTipoSituacao(pStatus),
                         ConverterTipoProposta(pTipoProposta),
                         "N",
                         pStartRow,
                         pMaxRows, 
                         pOrderByField,
                         pOrderByDirection,
                         0 };

            DataSet dsTabsFin = AcessoTabelasJD.ObterRegistros(PROC_TABFIN_LISTA_PAGINADA, ref p);

            if ((dsTabsFin.Tables.Count > 0) && (dsTabsFin.Tables[0].Rows.Count > 0))
            {
                tabsFin = new TabsFin();
                foreach (DataRow dr in dsTabsFin.Tables[0].Rows)
                {
                    tabsFin.Add(PreencherDataSetTabFin(dr));
                }
            }
            return tabsFin;
        }

        public int ConsultarTabFin_QtdListaPaginada(String pCodigoTabela, String pNomeTabela, int pCodigoPromotora, int pCodigoEmpregador,
            TipoSituacao pStatus, TipoProposta pTipoProposta, string pOrderByField, string pOrderByDirection)
        {
            // Sends the same filters with flag "S" and zero start and max rows. The filters must
            // match those of the page query, or the total and the pages will disagree.
            object[] p = { pCodigoTabela,
                         pNomeTabela,
                         pCodigoPromotora,
                         pCodigoEmpregador,
                         ConverterTipoSituacao(pStatus),
                         ConverterTipoProposta(pTipoProposta),
                         "S",
                         0,
                         0,
                         pOrderByField,
                         pOrderByDirection,
                         0 };

            // No DataSet is read here; the count is the last array slot after the call, converted
            // to int.
            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_LISTA_PAGINADA, ref p);

            return Convert.ToInt32(p[p.Length - 1]);
        }

        public void IncluirTabelaFinanciamentoPromotora(int pIDTabela, int pCodigoPromotora)
        {
            // The current local time is sent with each link. This code does not check for
            // duplicates, so calling it twice for the same pair sends two inclusion requests.
            object[] p = { pIDTabela, pCodigoPromotora, DateTime.Now };
            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_PROMOTORAS_INCLUIR, ref p);
        }

        public void ExcluirTabelaFinanciamentoPromotoras(int pIDTabela, int pCodigoPromotora, int pIdTrans)
        {
            // This method and ExcluirPromotorasTabelaFinanciamento take the same three integers in
            // a different order and call different procedures. Each array follows its own method's
            // parameter order.
            object[] p = { pIDTabela, pCodigoPromotora, pIdTrans };
            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS, ref p);
        }

        public void ExcluirPromotorasTabelaFinanciamento(int pCodigoPromotora, int pIDTabela, int pIDTrans)
        {
            object[] p = { pCodigoPromotora, pIDTabela, pIDTrans };
            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_PROMOTORAS_EXCLUIR_TABELAS, ref p);
        }

        /// <summary>
        /// pTipoConsulta and pCodigo pass through unchanged. This mapping also reads the table code
        /// and the table and promoter names, so the procedure's result must carry those columns.
        /// With no rows, it returns an empty list rather than null.
        /// </summary>
        public List<TabFinPromotoras> ConsultarTabelaFinanciamentoPromotoras(String pTipoConsulta, int pCodigo)
        {
            object[] p = { pTipoConsulta, pCodigo };
            DataSet dsPromotoras = AcessoTabelasJD.ObterRegistros(PROC_TABFIN_PROMOTORAS_CONSULTAR, ref p);

            List<TabFinPromotoras> lTabFinProm = new List<TabFinPromotoras>();
            foreach (DataRow dr in dsPromotoras.Tables[0].Rows)
            {
                TabFinPromotoras tabPromotora = new TabFinPromotoras()
                {
                    IDTabela = Convert.ToInt32(dr["TPRIDTAB"]),
                    CodigoPromotora = Convert.ToInt32(dr["TPRCODPROM"]),
                    CodigoTabFin = Convert.ToString(dr["TFCODTAB"]),
                    NomeTabela = Convert.ToString(dr["TFNOMETAB"]),
                    NomePromotora = Convert.ToString(dr["PRNOMEPROM"])
                };
                lTabFinProm.Add(tabPromotora);
            }

            return lTabFinProm;
        }

        public void IncluirTabelaFinanciamentoEmpregador(int pIDTabela, int pCodigoEmpregador)
        {
            object[] p = { pIDTabela, pCodigoEmpregador, DateTime.Now };
            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_EMPREGADORES_INCLUIR, ref p);
        }

        public void ExcluirTabelaFinanciamentoEmpregadores(int pIDTabela, int pCodigoEmpregador, int pIDTrans)
        {
            object[] p = { pIDTabela, pCodigoEmpregador, pIDTrans };
            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_EMPREGADORES_EXCLUIR_PROMOTORAS, ref p);
        }

        public void ExcluirEmpregadorTabelaFinanciamento(int pCodigoCodigoEmpregador, int pIDTabela, int pIDTrans)
        {
            object[] p = { pCodigoCodigoEmpregador, pIDTabela, pIDTrans };
            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_EMPREGADORES_EXCLUIR_TABELAS, ref p);
        }

        /// <summary>
        /// Like the promoter query, but it maps four columns and no table code; with no rows, it
        /// returns an empty list.
        /// </summary>
        public List<TabFinEmpregadores> ConsultarTabelaFinanciamentoEmpregadores(String pTipoConsulta, int pCodigo)
        {
            object[] p = { pTipoConsulta, pCodigo };
            DataSet dsEmpregador = AcessoTabelasJD.ObterRegistros(PROC_TABFIN_EMPREGADORES_CONSULTAR, ref p);

            List<TabFinEmpregadores> lTabFinEmpreg = new List<TabFinEmpregadores>();
            foreach (DataRow dr in dsEmpregador.Tables[0].Rows)
            {
                TabFinEmpregadores tabEmpregador = new TabFinEmpregadores()
                {
                    IDTabela = Convert.ToInt32(dr["TEIDTAB"]),
                    CodigoEmpregador = Convert.ToInt32(dr["TECODEMPR"]),
                    NomeTabela = Convert.ToString(dr["TFNOMETAB"]),
                    NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"])
                };
                lTabFinEmpreg.Add(tabEmpregador);
            }

            return lTabFinEmpreg;
        }

        public TabsFin ConsultarTabelasFinanciamento(int pTipoProposta, string pCodigoPromotora, int pCodigoEmpregador)
        {
            // Today's date with no time part is the last parameter, so the result depends on the
            // day of the call.
            object[] p = { pTipoProposta, pCodigoPromotora, pCodigoEmpregador,
                            DateTime.Now.Date };
            DataSet dsTabsFinanc = AcessoTabelasJD.ObterRegistros(PROC_TABFIN_CONSULTA, ref p);

            // Unlike the paginated list, this returns an empty TabsFin, not null, when no rows
            // come back; only header fields are filled.
            TabsFin tabsFin = new TabsFin();
            foreach (DataRow dr in dsTabsFinanc.Tables[0].Rows)
            {
                TabFin tabFin = PreencherDataSetTabFin(dr);

                tabsFin.Add(tabFin);
            }

            return tabsFin;
        }

        public TabsFin ConsultarTabelasFinanciamento(string pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta,
            int pTipoProduto, int pPrazo)
        {
            object[] p = { pCodigoPromotora, pCodigoEmpregador, pTipoDeProposta, pTipoProduto, pPrazo, 
                            DateTime.Now.Date };
            DataSet dsTabsFinanc = AcessoTabelasJD.ObterRegistros(PROC_TABFIN_SIMULACAO_CONSULTA, ref p);

            TabsFin tabsFin = new TabsFin();
            foreach (DataRow dr in dsTabsFinanc.Tables[0].Rows)
            {
                TabFin tabFin = PreencherDataSetTabFin(dr);
                // Each row carries header, rate and product columns together, so every row becomes
                // its own TabFin with one-element rate and product lists built from that row. Two
                // rows for one table therefore give two entries with the same IDTabela.
                tabFin.TaxasPrazos = new List<TabFinTaxas>() { PreencherDataSetTabFinTaxas(dr) };
                tabFin.Produtos = new List<TabFinProduto>() { PreencherDataSetTabFinProduto(dr) };

                tabsFin.Add(tabFin);
            }

            return tabsFin;
        }

        public TabsFin ConsultarTabelasFinanciamentoConsignado(string pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta,
            int pTipoProduto)
        {
            // Like the simulation query but without a term and with its own procedure; only header
            // fields are mapped, and today's date is the last parameter.
            object[] p = { pCodigoPromotora, pCodigoEmpregador, pTipoDeProposta, pTipoProduto, 
                            DateTime.Now.Date };
            DataSet dsTabsFinanc = AcessoTabelasJD.ObterRegistros(PROC_TABFIN_SIMULACAO_CONSIGNADO, ref p);

            TabsFin tabsFin = new TabsFin();
            foreach (DataRow dr in dsTabsFinanc.Tables[0].Rows)
            {
                TabFin tabFin = PreencherDataSetTabFin(dr);

                tabsFin.Add(tabFin);
            }

            return tabsFin;
        }

        public void SincronizarTabelaFinanciamento(int pIDTabela, String pLoginUsuario)
        {
            // The current local time is sent with the user login.
            object[] p = { pIDTabela, pLoginUsuario, DateTime.Now };
            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_SINCRONIZAR, ref p);
        }

        private TabFin PreencherDataSetTabFin(DataRow dr)
        {
            // Convert.ToString turns DBNull into an empty string, but Convert.ToInt32 and
            // Convert.ToDateTime throw InvalidCastException on DBNull. The ID and the three date
            // columns must therefore never come back null. The TFATIVO text is mapped to a status
            // through ConverterTipoSituacao.
            TabFin tabFin = new TabFin()
            {
                IDTabela = Convert.ToInt32(dr["TFIDTAB"]),
                CodigoTabela = Convert.ToString(dr["TFCODTAB"]),
                NomeTabela = Convert.ToString(dr["TFNOMETAB"]),
                StatusCadastro = ConverterTipoSituacao(Convert.ToString(dr["TFATIVO"])),
                DataDeCadastro = Convert.ToDateTime(dr["TFDTCAD"]),
                UsuarioCadastro = Convert.ToString(dr["TFUSUCAD"]),
                DataVigenciaInicial = Convert.ToDateTime(dr["TFDTVIGINI"]),
                DataVigenciaFinal = Convert.ToDateTime(dr["TFDTVIGFIM"]),
                NumeroCessao = Convert.ToString(dr["TFNRCESS"]),
                Observacao = Convert.ToString(dr["TFOBSERVACAO"])
            };

            return tabFin;
        }

        private TabFinTaxas PreencherDataSetTabFinTaxas(DataRow dr)
        {
            // All six columns must be present in the row and non-null for the numeric conversions
            // to succeed; the simulation query relies on its rows carrying these columns.
            TabFinTaxas tabFinTaxa = new TabFinTaxas()
            {
                PrazoINI = Convert.ToInt32(dr["TTPRZINI"]),
                PrazoFIM = Convert.ToInt32(dr["TTPRZFIM"]),
                Taxa = Convert.ToDouble(dr["TTTAXA"]),
                TaxaCessao = Convert.ToDouble(dr["TTTXCESS"]),
                TaxaCessao2 = Convert.ToDouble(dr["TTTXCESS2"]),
                PorcentagemComissao = Convert.ToDouble(dr["TTPERCCMSS"])
            };
            return tabFinTaxa;
        }

        private TabFinProduto PreencherDataSetTabFinProduto(DataRow dr)
        {
            TabFinProduto tabFinProd = new TabFinProduto();
            tabFinProd.TipoProposta = ConverterTipoProposta(Convert.ToInt32(dr["TPTPPROP"]));
            tabFinProd.CodigoProduto = Convert.ToInt32(dr["TPCODPROD"]);
            tabFinProd.NomeProduto = Convert.ToString(dr["PRNOMEPROD"]);
            tabFinProd.TipoFormalizacao = ConverterTipoFormalizacao(Convert.ToString(dr["TPTPFORMALIZ"]));
            tabFinProd.PorcentagemMinimaValorLiberado = Convert.ToDouble(dr["TPPERCMINLIB"]);
            tabFinProd.ValorMinimoLiberado = Convert.ToDouble(dr["TPVLRMINLIB"]);
            tabFinProd.QuantidadeParcelasPagas = Convert.ToInt32(dr["TPQTDPARCPG"]);

            // Reverses the boleto mapping. Anything other than exactly "M" or "P", including
            // DBNull (which becomes an empty string), is shown as "Não Definido".
            if (Convert.ToString(dr["TPPAGBOLETO"]) == "M")
            {
                tabFinProd.PagamentoBoleto = "Matriz";
            }
            else if (Convert.ToString(dr["TPPAGBOLETO"]) == "P")
            {
                tabFinProd.PagamentoBoleto = "Promotora";
            }
            else
            {
                tabFinProd.PagamentoBoleto = "Não Definido";
            }

            return tabFinProd;
        }

        private TabFinPromotoras PreencherDataSetTabFinPromotora(DataRow dr)
        {
            // Reads only the two key columns and leaves the names unset, unlike
            // ConsultarTabelaFinanciamentoPromotoras.
            TabFinPromotoras tabFinPromotora = new TabFinPromotoras();
            tabFinPromotora.IDTabela = Convert.ToInt32(dr["TPRIDTAB"]);
            tabFinPromotora.CodigoPromotora = Convert.ToInt32(dr["TPRCODPROM"]);

            return tabFinPromotora;
        }

        private TabFinEmpregadores PreencherDataSetTabFinEmpregador(DataRow dr)
        {
            TabFinEmpregadores tabFinEmpregador = new TabFinEmpregadores();
            tabFinEmpregador.IDTabela = Convert.ToInt32(dr["TEIDTAB"]);
            tabFinEmpregador.CodigoEmpregador = Convert.ToInt32(dr["TECODEMPR"]);

            return tabFinEmpregador;
        }

        /// <summary>
        /// Retorna a lista das Tabelas de Financiamento
        /// </summary>
        public TabsFin ConsultarListaTabsFin() 
        {
            TabsFin tabsFin = null;

            // The array is empty because this procedure is called with no parameters; like the
            // paginated list, the method returns null when no rows come back.
            object[] p = {};

            DataSet dsTabsFin = AcessoTabelasJD.ObterRegistros(PROC_TABFIN_LISTA_TABSFIN, ref p);

            if ((dsTabsFin.Tables.Count > 0) && (dsTabsFin.Tables[0].Rows.Count > 0))
            {
                tabsFin = new TabsFin();
                foreach (DataRow dr in dsTabsFin.Tables[0].Rows)
                {
                    tabsFin.Add(PreencherDataSetTabFin(dr));
                }
            }

            return tabsFin;
        }
        #endregion

        #region"Extraçao CSV"
        public DataSet GetDataSetToCSV(String pLoginUsuario)
        {
            object[] p = { pLoginUsuario };
            // Returns the procedure's DataSet without mapping. The login is the only value sent,
            // so the CSV output depends on the procedure's columns.
            return AcessoTabelasJD.ObterRegistros(PROC_TABFIN_DATASET_CSV, ref p);
        }
        #endregion
        
    }
}
