/*
 * Records and reads SAA averbação status entries for a card proposal through four stored
 * procedures. Inclusion sends the status converted by TiposCartao.ConverterSaaSituacaoAverbacao,
 * together with the current time. The three lookups run a procedure keyed by proposal number and
 * map rows through PreencherDataSetPropostaSAA, which converts the stored status code back into
 * the enum.
 */
using System;
using System.Data;
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using TELVOVIO.Dados;
using TELVOVIO.Util;

namespace TELVOVIO.BPOCartao.DAL
{
    class DispatcherSAA : DispatcherBaseJD, IDispatcherSAA
    {
        #region Propriedades da Classe
        private const string PROC_SAA_INCLUIR = "JD_SP_PROPOSTA_SAA_INCLUIR";
        private const string PROC_SAA_CONSULTAR_SITUACAO = "JD_SP_PROPOSTA_SAA_CONSULTAR_SITUACAO";
        private const string PROC_SAA_CONSULTAR_IDSAA = "JD_SP_PROPOSTA_SAA_CONSULTAR_IDSAA";
        private const string PROC_SAA_CONSULTAR_HISTORICO = "JD_SP_PROPOSTA_SAA_CONSULTAR_HISTORICO";
        #endregion

        #region Métodos Interface

        public void IncluirSituacaoPropostaSAA(int pNumeroProposta, string pLogin, SAASituacaoAverbacao pSituacaoAverbacao, double pValorAverbado, string pMensagem, string pIDSaa)
        {
            // The timestamp comes from DateTime.Now, the local time on this machine at the moment
            // of the call, and is sent as the last positional value.
            object[] vParam = new object[] {
                pNumeroProposta, pLogin, TiposCartao.ConverterSaaSituacaoAverbacao(pSituacaoAverbacao), pValorAverbado, pMensagem, pIDSaa, DateTime.Now
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_SAA_INCLUIR, ref vParam);
        }

        public PropostaSAA ConsultarSituacaoPropostaSAA(int pNumeroProposta)
        {
            object[] vParam = new object[] { pNumeroProposta };
            DataSet vDS = AcessoTabelasJD.ObterRegistros(PROC_SAA_CONSULTAR_SITUACAO, ref vParam);
            PropostaSAA vPropostaSaa = new PropostaSAA();
            // With no DataSet or no rows, the method returns a fresh, empty PropostaSAA instead of
            // null, so callers must test its fields rather than the reference. When several rows
            // come back, only the first is used.
            if (vDS != null && vDS.Tables[0].Rows.Count > 0)
            {
                vPropostaSaa = PreencherDataSetPropostaSAA(vDS.Tables[0].Rows[0]);
            }
            return vPropostaSaa;
        }

        public PropostasSAA ConsultarHistoricoPropostaSAA(int pNumeroProposta)
        {
            object[] vParam = new object[] { pNumeroProposta };
            DataSet vDS = AcessoTabelasJD.ObterRegistros(PROC_SAA_CONSULTAR_HISTORICO, ref vParam);
            PropostasSAA vPropostaSaa = new PropostasSAA();
            // Every returned row becomes one entry, in the order the procedure returns them. Zero
            // rows yields an empty PropostasSAA.
            for(int i = 0; i < vDS.Tables[0].Rows.Count; i++)
            {
                vPropostaSaa.Add(PreencherDataSetPropostaSAA(vDS.Tables[0].Rows[i]));
            }
            return vPropostaSaa;
        }


        public PropostaSAA ConsultarIDPropostaSAA(int pNumeroProposta)
        {
            object[] vParam = new object[] { pNumeroProposta };
            DataSet vDS = AcessoTabelasJD.ObterRegistros(PROC_SAA_CONSULTAR_IDSAA, ref vParam);
            PropostaSAA vPropostaSaa = new PropostaSAA();
            // Follows the same empty-object rule as the status lookup: no rows gives a new
            // PropostaSAA, otherwise the first row is mapped.
            if (vDS != null && vDS.Tables[0].Rows.Count > 0)
            {
                vPropostaSaa = PreencherDataSetPropostaSAA(vDS.Tables[0].Rows[0]);
            }
            return vPropostaSaa;
        }
        #endregion

        #region Mátodos Internos
        private PropostaSAA PreencherDataSetPropostaSAA(DataRow dr)
            {
            // Convert.ToString turns DBNull into an empty string. The Int32, Double and DateTime
            // conversions throw on DBNull, so those columns must hold values in every row.
            PropostaSAA vPropostaSaa = new PropostaSAA
            {
                NumeroProposta = Convert.ToInt32(dr["PSNRPROP"]),
                Sequencial = Convert.ToInt32(dr["PSNRSEQ"]),
                Login = Convert.ToString(dr["PSLOGIN"]),
                SituacaoAverbacao = TiposCartao.ConverterSaaSituacaoAverbacao(Convert.ToInt32(dr["PSSITAVB"])),
                ValorAverbado = Convert.ToDouble(dr["PSVLRAVB"] ),
                Mensagem = Convert.ToString(dr["PSMENSAGEM"]),
                IDSAA = Convert.ToString(dr["PSIDSAA"]),
                DataHoraSolicitacao = Convert.ToDateTime(dr["PSDTCAD"])
            };
            return vPropostaSaa;
            }
        #endregion
    }
}
