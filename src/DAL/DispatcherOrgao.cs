/*
 * Moves employer "órgão" records between the EmpregadorOrgao model and database stored procedures
 * through AcessoTabelasJD. Each public method builds an ordered object array of positional
 * parameters and passes it by ref: writes go through ExecutarRequisicao and reads through
 * ObterRegistros. Generated values, such as a new code or a description, are read back from the
 * array's last slot after the call. Read methods turn rows of the first returned table into
 * EmpregadorOrgao objects through PreencherDataSetOrgao. The class keeps no state of its own
 * besides the procedure-name constants.
 */
using System;
using System.Data;

using TELVOVIO.Util;
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Implements IDispatcherOrgao on top of DispatcherBaseJD, which is where AcessoTabelasJD comes
    /// from.
    /// </summary>
    internal class DispatcherOrgao : DispatcherBaseJD, IDispatcherOrgao
    {
        #region Constantes
        /// <summary>
        /// Procedure names are passed as they stand, so each must match the database exactly.
        /// </summary>
        private const string PROC_ORGAO_INCLUIR = "JD_SP_ORGAO_INCLUIR";
        private const string PROC_ORGAO_ALTERAR = "JD_SP_ORGAO_ALTERAR";
        private const string PROC_ORGAO_CONSULTA = "JD_SP_ORGAO_CONSULTA";
        private const string PROC_ORGAO_CONSULTA_CODEXT = "JD_SP_ORGAO_CONSULTA_CODEXT";
        private const string PROC_ORGAO_CONSULTA_DESCRICAO = "JD_SP_ORGAO_CONSULTA_DESCRICAO";
        private const string PROC_ORGAO_ALTERARSTATUS = "JD_SP_ORGAO_ALTERARSTATUS";
        private const string PROC_ORGAO_CONSULTA_EMPREGADOR = "JD_SP_ORGAO_CONSULTA_EMPREGADOR";
        #endregion

        #region Interface
        /// <summary>
        /// Inclui orgão
        /// </summary>
        /// <param name="pOrgao">DML do orgão</param>
        /// <returns>Código do orgão incluido</returns>
        public int IncluirOrgao(EmpregadorOrgao pOrgao)
        {
            // The array order must match the procedure's parameter order; the trailing 0 only
            // reserves the output slot that is read back below.
            object[] mParameter = { pOrgao.CodigoEmpregador, pOrgao.NomeOrgao, pOrgao.CodigoExterno, pOrgao.CodigoAverbacao, 0 };
            AcessoTabelasJD.ExecutarRequisicao(PROC_ORGAO_INCLUIR, ref mParameter);
            return Convert.ToInt32(mParameter[mParameter.Length - 1]);
        }

        /// <summary>
        /// Altera orgao
        /// </summary>
        /// <param name="pOrgao">DML do orgão</param>
        public void AlterarOrgao(EmpregadorOrgao pOrgao)
        {
            // Identifies the row by Codigo rather than CodigoEmpregador, and has no output slot,
            // so nothing is returned.
            object[] mParameter = { pOrgao.Codigo, pOrgao.NomeOrgao, pOrgao.CodigoExterno, pOrgao.CodigoAverbacao };
            AcessoTabelasJD.ExecutarRequisicao(PROC_ORGAO_ALTERAR, ref mParameter);
        }

        /// <summary>
        /// Consulta orgão por empregador
        /// </summary>
        /// <param name="pCodigoEmpregador">código do empregador</param>
        /// <param name="pTipoSituacao">tipo do status</param>
        /// <returns>lista de orgãos</returns>
        public EmpregadorOrgaos ConsultarOrgao_ListaEmpregador(int pCodigoEmpregador, TiposCartao.TipoSituacao pTipoSituacao)
        {
            // Stays null when no table or no rows come back, so callers get null rather than an
            // empty EmpregadorOrgaos and must check for it.
            EmpregadorOrgaos mOrgaos = null;
            // The situation enum is sent in the form ConverterTipoSituacao produces, as in
            // AlterarStatus.
            object[] mParameter = { pCodigoEmpregador, TiposCartao.ConverterTipoSituacao(pTipoSituacao) };
            DataSet dsOrgaos = AcessoTabelasJD.ObterRegistros(PROC_ORGAO_CONSULTA_EMPREGADOR, ref mParameter);
            if ((dsOrgaos.Tables.Count > 0) && (dsOrgaos.Tables[0].Rows.Count > 0))
            {
                mOrgaos = new EmpregadorOrgaos();
                foreach (DataRow dr in dsOrgaos.Tables[0].Rows)
                {
                    mOrgaos.Add(PreencherDataSetOrgao(dr));
                }
            }

            return mOrgaos;
        }

        /// <summary>
        /// Consultar orgao por código externo
        /// </summary>
        /// <param name="pCodigoEmpregador">Código do empregador</param>
        /// <param name="pCodigoExterno">Código externo</param>
        /// <returns>Lista de orgãos</returns>
        public EmpregadorOrgaos ConsultarOrgaoCodExterno(int pCodigoEmpregador, string pCodigoExterno)
        {
            EmpregadorOrgaos mOrgaos = null;
            // Same flow as the employer list: one EmpregadorOrgao per row, or null when there are
            // no rows.
            object[] mParameter = { pCodigoEmpregador, pCodigoExterno };
            DataSet dsOrgaos = AcessoTabelasJD.ObterRegistros(PROC_ORGAO_CONSULTA_CODEXT, ref mParameter);
            if ((dsOrgaos.Tables.Count > 0) && (dsOrgaos.Tables[0].Rows.Count > 0))
            {
                mOrgaos = new EmpregadorOrgaos();
                foreach (DataRow dr in dsOrgaos.Tables[0].Rows)
                {
                    mOrgaos.Add(PreencherDataSetOrgao(dr));
                }
            }

            return mOrgaos;
        }

        /// <summary>
        /// Consulta orgão
        /// </summary>
        /// <param name="pCodigoOrgao">Código do orgao a ser consultado</param>
        /// <returns>Orgao</returns>
        public EmpregadorOrgao ConsultarOrgao(int pCodigoOrgao)
        {
            object[] mParameters = { pCodigoOrgao };
            DataSet mDs = AcessoTabelasJD.ObterRegistros(PROC_ORGAO_CONSULTA, ref mParameters);
            EmpregadorOrgao mOrgao = null;
            // Only the first row is mapped, even if the procedure returns more; the result is null
            // when there are none.
            if (mDs.Tables[0].Rows.Count > 0)
            {
                mOrgao = PreencherDataSetOrgao(mDs.Tables[0].Rows[0]);
            }

            return mOrgao;
        }

        /// <summary>
        /// Consulta orgao
        /// </summary>
        /// <param name="pCodigoOrgao">Código do orgão</param>
        /// <returns>Descrição do orgão</returns>
        public string ConsultarDescricaoOrgao(int pCodigoOrgao)
        {
            // The second slot is an 80-space placeholder that occupies the output position; after
            // the call its content is returned as the description.
            object[] mParametros = { pCodigoOrgao, String.Empty.PadLeft(80, ' ') };
            AcessoTabelasJD.ObterRegistros(PROC_ORGAO_CONSULTA_DESCRICAO, ref mParametros);
            return Convert.ToString(mParametros[mParametros.Length - 1]);
        }

        /// <summary>
        /// Altera o status de um órgão
        /// </summary>
        /// <param name="pCodigoOrgao">Código do órgão</param>
        /// <param name="pStatus">Status</param>
        public void AlterarStatus(int pCodigoOrgao, TiposCartao.TipoSituacao pStatus)
        {
            // Reuses the same ConverterTipoSituacao conversion as the list query, so stored
            // statuses and filters share one encoding.
            object[] mParameters = { pCodigoOrgao, TiposCartao.ConverterTipoSituacao(pStatus) };
            AcessoTabelasJD.ExecutarRequisicao(PROC_ORGAO_ALTERARSTATUS, ref mParameters);
        }
        #endregion

        #region Implementação

        /// <summary>
        /// Preenche dataset de orgão
        /// </summary>
        /// <param name="dr">Datarow</param>
        /// <returns>Orgão</returns>
        private EmpregadorOrgao PreencherDataSetOrgao(DataRow dr)
        {
            // Ativo is true only when ORATIVO equals Constantes.CondicaoSim; a DBNull there
            // becomes an empty string and so gives false. A DBNull in ORDTCAD or ORCODEMPR would
            // make Convert throw InvalidCastException. Codigo is the ORCODORG text passed through
            // Caracter.StrZ with 6 as its second argument.
            return new EmpregadorOrgao
            {
                Codigo = Caracter.StrZ(Convert.ToString(dr["ORCODORG"]), 6),
                CodigoEmpregador = Convert.ToInt32(dr["ORCODEMPR"]),
                NomeOrgao = Convert.ToString(dr["ORNOMEORG"]),
                Ativo = Convert.ToString(dr["ORATIVO"]) == Constantes.CondicaoSim,
                DataCadastro = Convert.ToDateTime(dr["ORDTCAD"]),
                CodigoExterno = Convert.ToString(dr["ORCODEXT"]),
                CodigoAverbacao = Convert.ToString(dr["ORCODAVERB"])
            };
        }
        #endregion
    }
}
