/*
 * Records and reads the averbação status history of a proposal through three stored procedures.
 * IncluirSituacaoPropostaBPO writes one status entry stamped with the current time.
 * ConsultarSituacaoPropostaBPO maps one row into a PropostaBPO or returns null.
 * ConsultarHistoricoPropostaBPO maps every row into a PropostasBPO list, which is empty rather
 * than null when nothing comes back. Both reads share PreencherDataSetPropostaBPO, so a column
 * change there affects both.
 */
using System;
using System.Data;
using System.Linq;
namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>Classe responsável pelo acesso e manipulação do contexto referente as tabelas de BPO </summary>
    internal class DispatcherBPO : DispatcherBaseJD, IDispatcherBPO
    {
        #region Base Sistemas TELVOVIO
        private const string PROC_BPO_INCLUIR = "JD_SP_PROPOSTA_BPO_INCLUIR";
        private const string PROC_BPO_CONSULTAR_SITUACAO = "JD_SP_PROPOSTA_BPO_CONSULTAR_SITUACAO";
        private const string PROC_BPO_CONSULTAR_HISTORICO = "JD_SP_PROPOSTA_BPO_CONSULTAR_HISTORICO";
        #endregion

        /// <summary> Dispatcher responsavel por incluir a situação de uma proposta do BPO</summary>
        /// <label>tbJD_PF_PROPOSTA_BPO</label>
        public void IncluirSituacaoPropostaBPO(int pNumeroProposta, string pLogin, DML.TiposCartao.BPOSituacaoAverbacao pSituacaoAverbacao,
                                                 double pValorAverbado, string pMensagem, string pCodigoEmprestimo, string pADE)
        {
            // ConverterBPOSituacaoAverbacao turns the enum into the value sent to the procedure,
            // and its integer overload reverses this when rows are read. The two directions must
            // stay in step. The trailing DateTime.Now is the registration time.
            var prms = new object[] {
                                     pNumeroProposta,
                                     pLogin,
                                     DML.TiposCartao.ConverterBPOSituacaoAverbacao(pSituacaoAverbacao),
                                     pValorAverbado,
                                     pMensagem,
                                     pCodigoEmprestimo,
                                     pADE,
                                     DateTime.Now};
            AcessoTabelasJD.ExecutarRequisicao(PROC_BPO_INCLUIR, ref prms);
        }
        
        ///<summary>Metodo retorna a Proposta BPO</summary>
        /// <label>tbJD_PF_PROPOSTA_BPO</label>
        public DML.PropostaBPO ConsultarSituacaoPropostaBPO(int pNumeroProposta)
        {
            var prms = new object[] { pNumeroProposta };
            var dsRetornoAverbacao = AcessoTabelasJD.ObterRegistros(PROC_BPO_CONSULTAR_SITUACAO, ref prms);
            DML.PropostaBPO retornoAverabacao = null;
            // The null-conditional makes a null DataSet compare as not greater than zero, so the
            // method returns null instead of throwing. Only the first row of the first table is
            // used.
            if (dsRetornoAverbacao?.Tables[0].Rows.Count > 0)
            {
                retornoAverabacao = PreencherDataSetPropostaBPO(dsRetornoAverbacao.Tables[0].Rows[0]);
            }
            return retornoAverabacao;
        }

        /// <summary>Metodo retorna a Proposta BPO</summary>
        /// <label>tbJD_PF_PROPOSTA_BPO</label>
        public DML.PropostasBPO ConsultarHistoricoPropostaBPO(int pNumeroProposta)
        {
            var prms = new object[] { pNumeroProposta };
            var dsRetornoAverbacao = AcessoTabelasJD.ObterRegistros(PROC_BPO_CONSULTAR_HISTORICO, ref prms);
            // The list is created before the query so that an empty or missing result still
            // returns an empty list.
            DML.PropostasBPO retornoAverabacao = new DML.PropostasBPO();
            // Tables.Count is checked before indexing, so a result with no tables is treated as
            // empty.
            if (dsRetornoAverbacao?.Tables.Count > 0 && dsRetornoAverbacao.Tables[0].Rows.Count > 0)
            {
                // Rows are mapped in the order the procedure returns them, and AddRange keeps that
                // order.
                retornoAverabacao.AddRange(dsRetornoAverbacao.Tables[0].AsEnumerable().Select(row =>
                {
                    return PreencherDataSetPropostaBPO(row);
                }).ToList());
            }
            return retornoAverabacao;
        }

        #region Metodos Privados
        ///<summary> Dispatcher responsavel por preencher uma instancia de PropostaBPO com a proposta retornada no select </summary>
        private DML.PropostaBPO PreencherDataSetPropostaBPO(DataRow dr)
        {
            // Numeric and date columns go through Convert without a DBNull check, so a null in any
            // of them makes the mapping throw. PBSITAVB is read as an integer and passed through
            // ConverterBPOSituacaoAverbacao.
            return new DML.PropostaBPO
            {
                NumeroProposta = Convert.ToInt32(dr["PBNRPROP"]),
                Sequencial = Convert.ToInt32(dr["PBNRSEQ"]),
                Login = Convert.ToString(dr["PBLOGIN"]),
                SituacaoAverbacao = DML.TiposCartao.ConverterBPOSituacaoAverbacao(Convert.ToInt32(dr["PBSITAVB"])),
                ValorAverbado = Convert.ToDouble(dr["PBVLRAVB"]),
                Mensagem = Convert.ToString(dr["PBMENSAGEM"]),
                ADE = Convert.ToString(dr["PBADE"]),
                CodigoEmprestimo = Convert.ToString(dr["PBCODEMPREST"]),
                DataHoraSolicitacao = Convert.ToDateTime(dr["PBDTCAD"])
            };
        }
        #endregion
    }
}
