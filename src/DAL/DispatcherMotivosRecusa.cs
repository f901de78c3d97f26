/*
 * Reads, inserts and updates refusal reasons through four stored procedures, converting the
 * TiposCartao motive and situation enums to the codes the procedures take and back again when
 * mapping rows. Each method builds a positional parameter array and hands it to AcessoTabelasJD;
 * only ObterMotivosRecusa reads a result.
 */
using System;
using System.Data;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    class DispatcherMotivosRecusa : DispatcherBaseJD, IDispatcherMotivosRecusa
    {
        private const string PROC_MOTIVOS_RECUSA_CONSULTAR = "JD_SP_MOTIVOS_RECUSA_CONSULTAR";
        private const string PROC_MOTIVOS_RECUSA_STATUS = "JD_SP_MOTIVOS_RECUSA_STATUS";
        private const string PROC_MOTIVOS_RECUSA_INCLUIR = "JD_SP_MOTIVOS_RECUSA_INCLUIR";
        private const string PROC_MOTIVOS_RECUSA_ALTERAR = "JD_SP_MOTIVOS_RECUSA_ALTERAR";

        #region Interface IDispatcherMotivosRecusa

        public MotivosRecusa ObterMotivosRecusa(TiposCartao.TipoMotivo pTipoMotivo, TiposCartao.TipoSituacao pTipoSituacao)
        {
            object[] parms = { 
                TiposCartao.ConverterTipoMotivo(pTipoMotivo), 
                TiposCartao.ConverterTipoSituacao(pTipoSituacao) };

            DataSet rs = AcessoTabelasJD.ObterRegistros(PROC_MOTIVOS_RECUSA_CONSULTAR, ref parms);

            // Created before any check, so the caller gets an empty collection, never null, when
            // the DataSet is null, has no table, or has no rows.
            MotivosRecusa motivos = new MotivosRecusa();
            if ((rs != null) && (rs.Tables.Count > 0))
            {
                foreach (DataRow dr in rs.Tables[0].Rows)
                {
                    // Active only when MRATIVO is exactly "S", a literal here rather than
                    // Constantes.CondicaoSim; the stored motive code is turned back into the enum
                    // through the ConverterTipoMotivo overload that takes a string.
                    motivos.Add(new MotivoRecusa()
                    {
                        CodigoMotivo = Convert.ToInt32(dr["MRCODMOTI"]),
                        DescricaoMotivo = Convert.ToString(dr["MRDESCRICAO"]),
                        TipoMotivo = TiposCartao.ConverterTipoMotivo(Convert.ToString(dr["MRTPMOTI"])),
                        Ativo = Convert.ToString(dr["MRATIVO"]) == "S"
                    });
                }
            }

            return motivos;
        }

        public void IncluirMotivo(TiposCartao.TipoMotivo pTipoMotivo, String pDescricao)
        {
            object[] prms = { TiposCartao.ConverterTipoMotivo(pTipoMotivo), pDescricao };

            AcessoTabelasJD.ExecutarRequisicao(PROC_MOTIVOS_RECUSA_INCLUIR, ref prms);
        }

        /// <summary>
        /// Sends only the code and the new description; the motive type is not passed.
        /// </summary>
        public void AlterarMotivo(Int32 pCodigoMotivo, String pDescricao)
        {
            object[] prms = { pCodigoMotivo, pDescricao};

            AcessoTabelasJD.ExecutarRequisicao(PROC_MOTIVOS_RECUSA_ALTERAR, ref prms);
        }

        public void AlterarStatus(Int32 pCodigoMotivo, TiposCartao.TipoSituacao pStatus)
        {
            object[] prms = { pCodigoMotivo, TiposCartao.ConverterTipoSituacao(pStatus) };

            AcessoTabelasJD.ExecutarRequisicao(PROC_MOTIVOS_RECUSA_STATUS, ref prms);
        }

        #endregion
    }
}
