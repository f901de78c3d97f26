/*
 * Reads and writes financing-table records through named stored procedures and turns their result
 * rows into TabelaFinanciamento objects. Each method packs its arguments into an object array
 * whose positions must match the procedure's parameter order, then calls either
 * AcessoTabelasJD.ObterRegistros for reads or ExecutarRequisicao for writes. List queries walk the
 * rows of the first result table into a TabelasFinanciamento collection, using
 * PreencherDataSetTabelaFinanciamento for full records or filling only a few properties. The
 * single-description lookup reads an output value back from the array instead of from rows, and
 * the write methods return nothing.
 */
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.Util;
using System;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Holds no instance state of its own beyond the procedure-name constants, so each call builds
    /// its own parameter array and result collection.
    /// </summary>
    class DispatcherTabelaFinanciamento : DispatcherBaseJD, IDispatcherTabelaFinanciamento
    {
        #region CONSTANTS

        /// <summary>
        /// Names of the stored procedures each method invokes; each parameter array below is
        /// matched to its procedure only by element position.
        /// </summary>
        private const string PROC_TABFIN_CONSULTA = "JD_SP_TABELAFINANC_CONSULTA";
        private const string PROC_TABFIN_CONSULTA_LISTA = "JD_SP_TABELAFINANC_CONSULTA_LISTA";
        private const string PROC_TABFIN_ID_CONSULTA = "JD_SP_TABELAFINANC_ID_CONSULTA";
        private const string PROC_TABFIN_CONSULTA_DESCRICAO = "JD_SP_TABELAFINANC_CONSULTA_DESCRICAO";
        private const string PROC_TABFIN_SIMULACAO_CONSULTA = "JD_SP_TABELAFINANC_SIMULACAO_CONSULTA_V4";
        private const string PROC_TABFIN_SIMULACAO_CONSIGNADO = "JD_SP_TABELAFINANC_SIMULACAO_CONSIGNADO_V2";
        private const string PROC_TABFIN_SIMULACAO_CONSIGNADO_PRAZO_CONSULTA = "JD_SP_TABELAFINANC_SIMULACAO_CONSIGNADO_PRAZO_CONSULTA_V2";
        private const string PROC_TABFIN_SIMULACAO_CONSIGNADO_PRAZO_TABELA = "JD_SP_TABELAFINANC_SIMULACAO_CONSIGNADO_PRAZO_TABELA_V5";
        private const string PROC_TABFIN_INCLUIR = "JD_SP_TABELAFINANC_INCLUIR";
        private const string PROC_TABFIN_EXCLUIR = "JD_SP_TABELAFINANC_EXCLUIR";
        private const string PROC_TABFIN_ID_EXCLUIR = "JD_SP_TABELAFINANC_ID_EXCLUIR";
        private const string PROC_TABFIN_ALTERAR = "JD_SP_TABELAFINANC_ALTERAR";

        #endregion

        public string ConsultarDescricaoTabela(int pIDTabela)
        {
            // The second element starts as 80 spaces and is passed by reference so the procedure
            // can write the description back into it.
            object[] objParam = new object[] { pIDTabela, string.Empty.PadLeft(80, ' ') };

            AcessoTabelasJD.ObterRegistros(PROC_TABFIN_CONSULTA_DESCRICAO, ref objParam);

            // Reads the last array element after the call, which is the description slot; if the
            // procedure leaves it untouched the caller gets the 80 spaces back.
            return Convert.ToString(objParam[objParam.Length - 1]);
        }

        /// <summary>
        /// Takes the proposal type first, while the overload further down takes the promoter code
        /// first and adds product type and term; overload resolution relies on that different
        /// signature.
        /// </summary>
        public TabelasFinanciamento ConsultarTabelasFinanciamento(int pTipoProposta, string pCodigoPromotora, int pCodigoEmpregador)
        {
            object[] objParam = new object[] { pTipoProposta, pCodigoPromotora, pCodigoEmpregador };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_TABFIN_CONSULTA, ref objParam);

            TabelasFinanciamento lstTabelas = new TabelasFinanciamento();

            // Only the first result table is read; zero rows give an empty collection rather than
            // null.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                lstTabelas.Add(PreencherDataSetTabelaFinanciamento(dr));
            }

            return lstTabelas;
        }

        public TabelasFinanciamento ConsultarListaTabelasFinanciamento(int pTipoProposta, string pCodigoPromotora, int pCodigoEmpregador)
        {
            object[] objParam = new object[] { pTipoProposta, pCodigoPromotora, pCodigoEmpregador };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_TABFIN_CONSULTA_LISTA, ref objParam);

            TabelasFinanciamento lstTabelas = new TabelasFinanciamento();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Only code and name are copied, so every other property keeps its default value;
                // callers needing rates or terms must use a full query.
                lstTabelas.Add(new TabelaFinanciamento()
                {
                    CodigoTabela = Convert.ToString(dr["TFCODTAB"]),
                    NomeTabela = Convert.ToString(dr["TFNOMETAB"])
                });
            }

            return lstTabelas;
        }

        /// <summary>
        /// Array order here is promoter, employer, proposal type, product type, term, which differs
        /// from the first overload's proposal-type-first order.
        /// </summary>
        public TabelasFinanciamento ConsultarTabelasFinanciamento(string pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta, int pTipoProduto, int pPrazo)
        {
            object[] objParam = new object[] { pCodigoPromotora, pCodigoEmpregador, pTipoDeProposta, pTipoProduto, pPrazo };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_TABFIN_SIMULACAO_CONSULTA, ref objParam);

            TabelasFinanciamento lstTabelas = new TabelasFinanciamento();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                lstTabelas.Add(PreencherDataSetTabelaFinanciamento(dr));
            }

            return lstTabelas;
        }

        public TabelasFinanciamento ConsultarPrazoTabelasConsignado(string pCodigoPromotora, int pCodigoEmpregador, int pTipoProposta)
        {
            object[] objParam = new object[] { pCodigoPromotora, pCodigoEmpregador, pTipoProposta };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_TABFIN_SIMULACAO_CONSIGNADO_PRAZO_CONSULTA, ref objParam);

            TabelasFinanciamento lstTabelas = new TabelasFinanciamento();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Each returned item carries only a term, so the collection acts as a list of
                // available terms for the promoter, employer and proposal type.
                lstTabelas.Add(new TabelaFinanciamento() { Prazo = Convert.ToInt32(dr["TFPRAZO"]) });
            }

            return lstTabelas;
        }

        public TabelasFinanciamento ConsultarPrazoTabelasConsignado(string pCodigoPromotora, int pCodigoEmpregador, string pCodigoTabela, int pTipoProposta, int pTipoProduto)
        {
            // The table code is third in the method signature but is placed last in the array,
            // after proposal and product type, to match the procedure's positions.
            object[] objParam = new object[] { pCodigoPromotora, pCodigoEmpregador, pTipoProposta, pTipoProduto, pCodigoTabela };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_TABFIN_SIMULACAO_CONSIGNADO_PRAZO_TABELA, ref objParam);

            TabelasFinanciamento lstTabelas = new TabelasFinanciamento();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Fills only ID, rate and term; the remaining properties stay at their defaults.
                lstTabelas.Add(new TabelaFinanciamento() {
                    ID = Convert.ToInt32(dr["TFID"]),
                    Taxa = Convert.ToDouble(dr["TFTAXA"]),
                    Prazo = Convert.ToInt32(dr["TFPRAZO"]),
                });
            }

            return lstTabelas;
        }

        /// <summary>
        /// Same mapping as the simulation query but without a term argument, so all rows the
        /// procedure returns for the four filters are mapped in full.
        /// </summary>
        public TabelasFinanciamento ConsultarTabelasFinanciamentoConsignado(string pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta, int pTipoProduto)
        {
            object[] objParam = new object[] { pCodigoPromotora, pCodigoEmpregador, pTipoDeProposta, pTipoProduto };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_TABFIN_SIMULACAO_CONSIGNADO, ref objParam);

            TabelasFinanciamento lstTabelas = new TabelasFinanciamento();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                lstTabelas.Add(PreencherDataSetTabelaFinanciamento(dr));
            }

            return lstTabelas;
        }

        public TabelaFinanciamento ConsultarTabelaFinanciamento(int pID)
        {
            object[] objParam = new object[] { pID };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_TABFIN_ID_CONSULTA, ref objParam);

            // Starts from a new default object so the method returns an empty record rather than
            // null when the ID matches nothing.
            TabelaFinanciamento tabela = new TabelaFinanciamento();

            // Only the first row is mapped; any further rows the procedure returns are ignored.
            if (ds.Tables[0].Rows.Count > 0)
            {
                tabela = PreencherDataSetTabelaFinanciamento(ds.Tables[0].Rows[0]);
            }

            return tabela;
        }

        /// <summary>
        /// Removes records by proposal type, promoter and employer rather than by ID; the promoter
        /// code is an int here, while the query methods pass it as a string.
        /// </summary>
        public void ExcluirTabelaFinanciamento(int pTipoProposta, int pCodigoPromotora, int pCodigoEmpregador, string pLoginUsuario)
        {
            object[] objParam = new object[] { pTipoProposta, pCodigoPromotora, pCodigoEmpregador, pLoginUsuario };

            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_EXCLUIR, ref objParam);
        }

        public void ExcluirTabelaFinanciamentoPorID(int pID, string pLoginUsuario)
        {
            // The user login is sent alongside the ID so the procedure receives who performed the
            // removal.
            object[] objParam = new object[] { pID, pLoginUsuario };

            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_ID_EXCLUIR, ref objParam);
        }

        public void IncluirTabelaFinanciamento(int pCodigoProduto, int pTipoProposta, int pCodigoPromotora, int pCodigoEmpregador,
                                               string pCodigoTabela, string pNomeTabela, int pPrazo, double pCoeficiente,
                                               double pTaxa, double pValorTC, double pValorDespesas, int pCarencia,
                                               double pPorcentagemComissao, Boolean pIntegracaoOnline,
                                               TiposCartao.TipoFormalizacao pTipoFormalizacao, string pLoginUsuario)
        {
            // Sixteen positional values; the boolean becomes "S" or "N" and the formalization enum
            // is converted through TiposCartao before being sent, so the procedure never sees the
            // raw .NET values.
            object[] objParam = new object[] {                
                    pCodigoProduto,
                    pTipoProposta,
                    pCodigoPromotora,
                    pCodigoEmpregador,
                    pCodigoTabela,
                    pNomeTabela,
                    pPrazo,
                    pCoeficiente,
                    pTaxa,
                    pValorTC,
                    pValorDespesas,
                    pCarencia,
                    pPorcentagemComissao,
                    ((pIntegracaoOnline) ? "S" : "N"),
                    TiposCartao.ConverterTipoFormalizacao(pTipoFormalizacao),
                    pLoginUsuario };

            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_INCLUIR, ref objParam);
        }

        public void AlterarTabelaFinanciamento(int pIdTabela,
                                               string pCodigoTabela, string pNomeTabela, int pCodigoProduto, int pPrazo,
                                               double pCoeficiente, double pTaxa, double pValorTC, double pValorDespesas, int pCarencia,
                                               double pPorcentagemComissao, Boolean pIntegracaoOnline,
                                               TiposCartao.TipoFormalizacao pTipoFormalizacao, string pLoginUsuario)
        {
            // Identifies the record by ID and sends no promoter, employer or proposal type, so
            // this call cannot change those fields; the S/N and formalization conversions mirror
            // the insert.
            object[] objParam = new object[] {
                    pIdTabela,
                    pCodigoTabela,
                    pNomeTabela,
                    pCodigoProduto,
                    pPrazo,
                    pCoeficiente,
                    pTaxa,
                    pValorTC,
                    pValorDespesas,
                    pCarencia,
                    pPorcentagemComissao,
                    ((pIntegracaoOnline) ? "S" : "N"),
                    TiposCartao.ConverterTipoFormalizacao(pTipoFormalizacao),
                    pLoginUsuario };

            AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_ALTERAR, ref objParam);
        }

        #region Metodos privados

        /// <summary>
        /// Builds one full record from a row and is shared by the full list queries and the ID
        /// lookup, so every procedure they call must return all these columns or the indexer
        /// throws. Convert.ToString turns a DBNull into an empty string, but the numeric and date
        /// conversions throw on DBNull. IntegracaoOnline and Ativo are true only when the column
        /// equals Constantes.CondicaoSim; any other value, including empty, gives false.
        /// </summary>
        private TabelaFinanciamento PreencherDataSetTabelaFinanciamento(DataRow dr)
        {
            return new TabelaFinanciamento
            {
                ID = Convert.ToInt32(dr["TFID"]),
                CodigoPromotora = Convert.ToString(dr["TFCODPROM"]),
                CodigoEmpregador = Convert.ToInt32(dr["TFCODEMPR"]),
                TipoProposta = TiposCartao.ConverterTipoProposta(Convert.ToInt32(dr["TFCODCAT"])),
                CodigoTabela = Convert.ToString(dr["TFCODTAB"]),
                NomeTabela = Convert.ToString(dr["TFNOMETAB"]),
                Prazo = Convert.ToInt32(dr["TFPRAZO"]),
                Coeficiente = Convert.ToDouble(dr["TFCOEFICIENTE"]),
                Taxa = Convert.ToDouble(dr["TFTAXA"]),
                ValorTC = Convert.ToDouble(dr["TFVLRTC"]),
                ValorDespesa = Convert.ToDouble(dr["TFVLRDESP"]),
                Carencia = Convert.ToInt32(dr["TFCARENCIA"]),
                PorcentagemComissao = Convert.ToDouble(dr["TFPERCCMSS"]),
                IntegracaoOnline = Convert.ToString(dr["TFONLINE"]) == Constantes.CondicaoSim,
                CodigoProduto = Convert.ToInt32(dr["TFCODPROD"]),
                TipoFormalizacao = TiposCartao.ConverterTipoFormalizacao(Convert.ToString(dr["TFTPFORMALIZ"])),
                Ativo = Convert.ToString(dr["TFATIVO"]) == Constantes.CondicaoSim,
                DataDeCadastro = Convert.ToDateTime(dr["TFDTCAD"]),
                DataDeAlteracao = Convert.ToDateTime(dr["TFDTALT"]),
                UsuarioCadastro = Convert.ToString(dr["TFUSUCAD"]),
                UsuarioAlteracao = Convert.ToString(dr["TFUSUALT"])
            };
        }

        #endregion
    }
}
