/*
 * Saves proposals linked to external proposal and contract numbers, reads a document checklist per
 * proposal type, and maintains a bank registry with paged listing. All of this goes through stored
 * procedures called with positional object arrays. The single-record reads map only the first row,
 * while the checklist and the paged list map every row. These reads return null rather than an
 * empty object when the first table has no rows. Bank rows are mapped by
 * PreencherDataSetMaximaBanco for both the single lookup and the paged list.
 */
using TELVOVIO.Dados;
using TELVOVIO.BPOPadrao.DML;
using TELVOVIO.BPOPadrao.Interfaces;
using TELVOVIO.Util.Tipos;
using System;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>Dispatcher responsavel por manipular os registros da tabela tbJD_MAXIMA_BANCO e tbJD_MAXIMA_PROPOSTA_V1</summary>
    internal class DispatcherTelreNix : DispatcherBaseJD, IExtrairDadosCSV, IDispatcherTelreNix
    {
        #region Base Sistemas TELVOVIO
        private const string PROC_MAXIMA_PROPOSTA_INCLUIR = "JD_SP_MAXIMA_PROPOSTA_INCLUIR";
        private const string PROC_MAXIMA_PROPOSTA_CONSULTAR = "JD_SP_MAXIMA_PROPOSTA_CONSULTAR";
        private const string PROC_MAXIMA_GED_CONSULTAR = "JD_SP_MAXIMA_GED_CONSULTAR";

        private const string PROC_MAXIMA_BANCOS_CONSULTAR = "JD_SP_MAXIMA_BANCOS_CONSULTAR_V3";
        private const string PROC_MAXIMA_BANCOS_INCLUIR = "JD_SP_MAXIMA_BANCOS_INCLUIR_V3";
        private const string PROC_MAXIMA_BANCOS_ALTERAR = "JD_SP_MAXIMA_BANCOS_ALTERAR_V3";
        private const string PROC_MAXIMA_BANCOS_DATASET_CSV = "JD_SP_MAXIMA_BANCOS_DATASET_CSV_V1";
        /// <summary>
        /// This one procedure serves both ConsultarBancos_ListaPaginada and
        /// ConsultarBancos_QtdListaPaginada. The third argument, "N" or "S", tells the two modes
        /// apart.
        /// </summary>
        private const string PROC_MAXIMA_BANCOS_LISTA_PAGINADA = "JD_SP_MAXIMA_BANCOS_LISTA_PAG";
        #endregion

        /// <summary> Método que possibilita incluir a proposta do banco Máxima na base </summary>
        /// <label>tbJD_MAXIMA_PROPOSTA_V1</label>
        public void IncluirPropostaTelreNix(int pNumeroProposta, string pNumeroPropostaMaxima, string pNumeroContratoMaxima, string pLoginUsuario, DML.TiposCartao.TipoSituacaoProposta pSituacaoProposta)
        {
            // The situation is sent through ToDefaultValue(). ConsultarPropostaTelreNix reads
            // MRSITPROP back as text through ConverterTipoSituacaoProposta, so the two conversions
            // must agree for a saved proposal to read back as the same situation. The registration
            // time comes from DateTime.Now.
            var prms = new object[] {
                                         pNumeroProposta,
                                         pNumeroPropostaMaxima,
                                         pNumeroContratoMaxima,
                                         pLoginUsuario,
                                         pSituacaoProposta.ToDefaultValue(),
                                         DateTime.Now };
            AcessoTabelasJD.ExecutarRequisicao(PROC_MAXIMA_PROPOSTA_INCLUIR, ref prms);
        }
        
        ///<summary>Metódo retorna o checklist de documentos GED do banco máxima consultando pelo Tipo da Proposta</summary>
        public DML.MaximaGEDLista ConsultarCheckListGEDMaxima(DML.TiposCartao.TipoProposta pTipoProposta)
        {
            // The proposal type is converted with ConverterTipoProposta before the call. Each
            // row's MGTPPROP is converted back with the integer overload of the same method.
            var prms = new object[] { DML.TiposCartao.ConverterTipoProposta(pTipoProposta) };
            var dsMaxima = AcessoTabelasJD.ObterRegistros(PROC_MAXIMA_GED_CONSULTAR, ref prms);

            DML.MaximaGEDLista mGED = null;
            // No rows returns null, not an empty list. Tables[0] is indexed without checking
            // Tables.Count, unlike the paged list.
            if (dsMaxima.Tables[0].Rows.Count > 0)
            {
                mGED = new DML.MaximaGEDLista();
                foreach (DataRow row in dsMaxima.Tables[0].Rows)
                {
                    // One MaximaGED is added per row, in result order. MGTIPODOC and MGSEQBANCO go
                    // straight through Convert.ToInt32, so a DBNull in either throws.
                    mGED.Add(new DML.MaximaGED()
                    {
                        TipoProposta = DML.TiposCartao.ConverterTipoProposta(Convert.ToInt32(row["MGTPPROP"])),
                        TipoDocumento = DML.TiposCartao.ConverterTipoDocumento(Convert.ToInt32(row["MGTIPODOC"])),
                        SequencialBanco = Convert.ToInt32(row["MGSEQBANCO"])
                    });
                }
            }
            return mGED;
        }

        /// <summary>Dispatcher responsavel por preencher o DML MaximaProposta</summary>
        public DML.MaximaProposta ConsultarPropostaTelreNix(int pNumeroProposta)
        {
            var prms = new object[] { pNumeroProposta };
            var dsMaxima = AcessoTabelasJD.ObterRegistros(PROC_MAXIMA_PROPOSTA_CONSULTAR, ref prms);

            DML.MaximaProposta maxima = null;
            if (dsMaxima.Tables[0].Rows.Count > 0)
            {
                //Inicializando Maxima 
                maxima = new DML.MaximaProposta();
                //Preenchendo Maxima
                maxima.NumeroProposta = Convert.ToInt32(dsMaxima.Tables[0].Rows[0]["MRNRPROP"]);
                maxima.NumeroPropostaMaxima = Convert.ToString(dsMaxima.Tables[0].Rows[0]["MRNRPROPMAX"]);
                maxima.NumeroContratoMaxima = Convert.ToString(dsMaxima.Tables[0].Rows[0]["MRNROPERMAX"]);
                maxima.DataCadastro = Convert.ToDateTime(dsMaxima.Tables[0].Rows[0]["MRDTCAD"]);
                maxima.LoginCadastro = Convert.ToString(dsMaxima.Tables[0].Rows[0]["MRUSUCAD"]);
                // MRSITPROP is read as a string and converted with the string overload of
                // ConverterTipoSituacaoProposta.
                maxima.SituacaoProposta = DML.TiposCartao.ConverterTipoSituacaoProposta(Convert.ToString(dsMaxima.Tables[0].Rows[0]["MRSITPROP"]));
                // PRTPPROP has a different prefix from the MR columns but is read from the same
                // first row. If the procedure stops returning that column, the DataRow indexer
                // throws.
                maxima.TipoProposta = DML.TiposCartao.ConverterTipoProposta(Convert.ToInt32(dsMaxima.Tables[0].Rows[0]["PRTPPROP"]));
            }
            return maxima;
        }

        /// <summary>Dispatcher responsavel por consultar um banco da BASE TELVOVIO</summary>
        public DML.MaximaBanco ConsultaDadosBanco(int pNumeroBanco)
        {
            var prms = new object[] { pNumeroBanco };
            var dsBanco = AcessoTabelasJD.ObterRegistros(PROC_MAXIMA_BANCOS_CONSULTAR, ref prms);

            DML.MaximaBanco banco = null;
            // A bank number with no match yields null, and only the first row is mapped.
            if (dsBanco.Tables[0].Rows.Count > 0)
            {
                var row = dsBanco.Tables[0].Rows[0];
                banco = PreencherDataSetMaximaBanco(row);
            }
            return banco;
        }

        /// <summary>Dispatcher responsavel por consultar bancos na BASE TELVOVIO com controle de paginação</summary>
        public DML.MaximaBancos ConsultarBancos_ListaPaginada(int pNumeroBanco, string pNomeBanco, int pStartRow, int pMaxRows)
        {
            DML.MaximaBancos listaMBancos = null;
            // The positional arguments are: bank number, name filter, "N" for the row-returning
            // mode, start row, page size, and a trailing 0 that this method never reads back.
            var prms = new object[] {
                     pNumeroBanco
                    ,pNomeBanco
                    ,"N"
                    ,pStartRow
                    ,pMaxRows
                    ,0
            };
            var dsBanco = AcessoTabelasJD.ObterRegistros(PROC_MAXIMA_BANCOS_LISTA_PAGINADA, ref prms);
            // Returns null, not an empty MaximaBancos, when the page has no rows, so callers must
            // check for null before iterating.
            if (dsBanco.Tables.Count > 0 && dsBanco.Tables[0].Rows.Count > 0)
            {
                listaMBancos = new DML.MaximaBancos();
                foreach (DataRow row in dsBanco.Tables[0].Rows)
                    listaMBancos.Add(PreencherDataSetMaximaBanco(row));
            }
            return listaMBancos;
        }

        /// <summary>Dispatcher responsavel por consultar QTD de bancos na BASE TELVOVIO para paginação</summary>
        public int ConsultarBancos_QtdListaPaginada(int pNumeroBanco, string pNomeBanco)
        {
            // The procedure and argument layout are the same as the paged list, but with "S" for
            // the count mode and zeros in the paging slots. The last slot is read back after the
            // call. For example, if the procedure leaves 45 there, the method returns 45; a caller
            // showing 20 rows per page would then need 3 pages.
            var prms = new object[] {
                     pNumeroBanco
                    ,pNomeBanco
                    ,"S"
                    ,0
                    ,0
                    ,0
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_MAXIMA_BANCOS_LISTA_PAGINADA, ref prms);
            // Only the array's last slot is used as the result. Convert.ToInt32 throws if it holds
            // DBNull.
            return Convert.ToInt32(prms[prms.Length - 1]);
        }

        /// <summary>Inclui um banco em BASE TELVOVIO</summary>
        public void IncluirBanco(int pNumeroBanco, string pNomeBanco, string pCNPJ, Tipos.TipoConta pTipoConta, string pAgencia, string pAgenciaDV, string pConta, string pContaDV, string pCodigoOperacao, string pBancoDigital, string pPermiteTransfer, string pAtivo)
        {
            // The string flags are sent as given but are read back as true only when exactly "S",
            // so callers should pass "S" or "N". The account type is converted with
            // Tipos.ConverterTipoConta, and its integer overload reverses this on read.
            var prms = new object[] {
                     pNumeroBanco
                    ,pNomeBanco
                    ,pCNPJ
                    ,Tipos.ConverterTipoConta(pTipoConta)
                    ,pAgencia
                    ,pAgenciaDV
                    ,pConta
                    ,pContaDV
                    ,pCodigoOperacao
                    ,pBancoDigital
                    ,pPermiteTransfer
                    ,pAtivo
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_MAXIMA_BANCOS_INCLUIR, ref prms);
        }

        /// <summary>Alterar um banco em BASE TELVOVIO</summary>
        public void AlterarBanco(int pNumeroBanco, string pNomeBanco, string pCNPJ, Tipos.TipoConta pTipoConta, string pAgencia, string pAgenciaDV, string pConta, string pContaDV, string pCodigoOperacao, string pBancoDigital, string pPermiteTransfer, string pAtivo)
        {
            // The argument order and conversions are the same as IncluirBanco, but the call goes
            // to the alteration procedure. The bank number is the first argument in both.
            var prms = new object[] {
                     pNumeroBanco
                    ,pNomeBanco
                    ,pCNPJ
                    ,Tipos.ConverterTipoConta(pTipoConta)
                    ,pAgencia
                    ,pAgenciaDV
                    ,pConta
                    ,pContaDV
                    ,pCodigoOperacao
                    ,pBancoDigital
                    ,pPermiteTransfer
                    ,pAtivo
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_MAXIMA_BANCOS_ALTERAR, ref prms);
        }

        /// <summary>Dispatcher responsavel por preencher o DML MaximaBanco</summary>
        private DML.MaximaBanco PreencherDataSetMaximaBanco(DataRow dr)
        {
            // NumeroBanco is read back as a string, even though the insert and update methods send
            // it as an int.
            return new DML.MaximaBanco()
            {
                NumeroBanco = Convert.ToString(dr["MBNRBCO"]),
                NomeBanco = Convert.ToString(dr["MBNOMEBCO"]),
                CNPJ = Convert.ToString(dr["MBCNPJ"]),
                BancoDigital = Convert.ToString(dr["MBDIGITAL"]) == "S",
                TipoConta = Tipos.ConverterTipoConta(Convert.ToInt32(dr["MBTPCONTA"])),
                Agencia = Convert.ToString(dr["MBAGENCIA"]),
                AgenciaDV = Convert.ToString(dr["MBAGENCIADV"]),
                Conta = Convert.ToString(dr["MBCONTA"]),
                ContaDV = Convert.ToString(dr["MBCONTADV"]),
                CodigoOperacao = Convert.ToString(dr["MBCODOPE"]),
                PermiteTransfer = (Convert.ToString(dr["MBTRANSFER"]) == "S"),
                Ativo = Convert.ToString(dr["MBATIVO"]) == "S"
            };
        }

        /// <summary>
        /// Returns the DataSet from the procedure for the given login unchanged, with no row
        /// mapping or null check. Any further shaping is left to the caller.
        /// </summary>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            var prms = new object[] { pLoginUsuario };

            return AcessoTabelasJD.ObterRegistros(PROC_MAXIMA_BANCOS_DATASET_CSV, ref prms);
        }
    }
}
