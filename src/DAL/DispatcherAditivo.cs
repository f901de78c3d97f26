/*
 * Writes, cancels and reads proposal addenda through three stored procedures. Each call passes its
 * arguments as a positional object array in the procedure's parameter order. Inclusion returns the
 * value left in the array's last slot after the call, and cancellation returns nothing. Lookup
 * maps the first row of the first result table through PreencherDataSetAditivo. The addendum type
 * goes in through ToDefaultValue() and comes back by casting the integer column to the enum.
 */
using TELVOVIO.Util.Tipos;
using System;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    ///<summary> Classe responsável pelo acesso e manipulação do contexto referente a tbJD_PF_ADITIVO </summary>
    internal class DispatcherAditivo : DispatcherBaseJD, IDispatcherAditivo
    {
        #region Base Sistemas TELVOVIO
        private const string PROC_PROPOSTA_ADITIVO_INCLUIR = "JD_SP_PROPOSTA_ADITIVO_INCLUIR_V1";
        private const string PROC_PROPOSTA_ADITIVO_CANCELAR = "JD_SP_PROPOSTA_ADITIVO_CANCELAR_V1";
        private const string PROC_PROPOSTA_ADITIVO_CONSULTAR = "JD_SP_PROPOSTA_ADITIVO_CONSULTAR_V1";
        #endregion
        ///<inheritdoc/>
        public int IncluirAditivo(DML.Aditivo pAditivo)
        {
            // The order of these values must match the inclusion procedure's parameters. The
            // trailing 0 only reserves the last slot, which the method reads back after the call
            // as its result.
            var prms = new object[] {
                 pAditivo.NumeroProposta
                ,pAditivo.TipoAditivo.ToDefaultValue()
                ,pAditivo.CodigoUsuarioAdesao
                ,pAditivo.DataAdesao
                ,0
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ADITIVO_INCLUIR, ref prms);
            // The result is read from the last element rather than a fixed index, so the result
            // slot must stay the final entry if parameters are added. Convert.ToInt32 throws if
            // that slot holds something that can't convert, such as DBNull.
            return Convert.ToInt32(prms[prms.Length - 1]);
        }
        ///<inheritdoc/>
        public void CancelarAditivo(int pNumeroProposta, DML.TiposCartao.TipoPropostaAditivo pTipoAditivo, int pCodUsuCancel, DateTime pDataCancelamento)
        {
            // The proposal number and addendum type are passed in the same form IncluirAditivo
            // sends them, followed by who cancelled and when. The array is not read after the
            // call.
            var prms = new object[]
            {
                pNumeroProposta,
                pTipoAditivo.ToDefaultValue(),
                pCodUsuCancel,
                pDataCancelamento
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_PROPOSTA_ADITIVO_CANCELAR, ref prms);
        }
        ///<inheritdoc/>
        public DML.Aditivo ConsultarAditivo(int pNumeroProposta, DML.TiposCartao.TipoPropostaAditivo pTipoAditivo)
        {
            var prms = new object[] {
                 pNumeroProposta
                ,pTipoAditivo.ToDefaultValue()
            };
            var dsAditivo = AcessoTabelasJD.ObterRegistros(PROC_PROPOSTA_ADITIVO_CONSULTAR, ref prms);

            // If no addendum of this type exists, the method returns an Aditivo with default
            // fields rather than null, so callers can't test for null to detect absence.
            var aditivo = new DML.Aditivo();
            // Only the first row is mapped, and any further rows in the first table are ignored.
            if (dsAditivo.Tables[0].Rows.Count > 0)
            {
                aditivo = PreencherDataSetAditivo(dsAditivo.Tables[0].Rows[0]);
            }
            return aditivo;
        }

        #region Metodos Extras
        ///<summary> Dispatcher responsavel por preencher um Aditivo de acordo com o dataset inforado </summary>
        public DML.Aditivo PreencherDataSetAditivo(DataRow dr)
        {
            // Every column goes through Convert. A DBNull in the cancellation columns, as on an
            // active addendum, is read as the default value of the field.
            return new DML.Aditivo()
            {
                ID = Convert.ToInt32(dr["PAID"]),
                NumeroProposta = Convert.ToInt32(dr["PANRPROP"]),
                TipoAditivo = (DML.TiposCartao.TipoPropostaAditivo)Convert.ToInt32(dr["PATPADITIVO"]),
                CodigoUsuarioAdesao = Convert.ToInt32(dr["PACODUSUADESAO"]),
                DataAdesao = Convert.ToDateTime(dr["PADTADESAO"]),
                CodigoUsuarioCancelamento = dr.IsNull("PACODUSUCANCEL") ? 0 : Convert.ToInt32(dr["PACODUSUCANCEL"]),
                DataCancelamento = dr.IsNull("PADTCANCEL") ? DateTime.MinValue : Convert.ToDateTime(dr["PADTCANCEL"])
            };
        }
        #endregion
    }
}
