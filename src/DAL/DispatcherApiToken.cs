/*
 * Stores and looks up access tokens per system name through two stored procedures. Lookups run on
 * the IBaseTabelas held in _acessoTabelasJD. The parameterless constructor creates it as a
 * BaseTabelas, and the other constructor takes it from the caller. Inserts go through the
 * inherited AcessoTabelasJD instead.
 */
using System;

namespace TELVOVIO.BPOCartao.DAL
{
    ///<summary>Classe responsável pelo acesso e manipuação do contexto referente a tbJD_API_TOKEN_V1</summary>
    internal class DispatcherApiToken : DispatcherBaseJD, IDispatcherApiToken
    {
        /// <summary>
        /// This field is set once in a constructor and is used only by ConsultarToken.
        /// </summary>
        private readonly IBaseTabelas _acessoTabelasJD;

        #region Base Sistemas TELVOVIO
        private const string PROC_API_TOKEN_INCLUIR = "JD_SP_API_TOKEN_INCLUIR";
        private const string PROC_API_TOKEN_CONSULTAR = "JD_SP_API_TOKEN_CONSULTAR";
        #endregion

        #region Construtores
        ///<inheritdoc/>
        public DispatcherApiToken() => _acessoTabelasJD = new BaseTabelas();

        ///<inheritdoc/>
        public DispatcherApiToken(IBaseTabelas acessoTabelasJD) => _acessoTabelasJD = acessoTabelasJD;
        #endregion

        ///<inheritdoc/>
        public void IncluirToken(string pSistema, string pTokenType, int pExpiresIn, string pAccessToken, string pRefreshToken, string pLoginUsuario)
        {
            // The parameters follow the procedure's order. The registration time is stamped here
            // from the local clock with DateTime.Now and is not supplied by the caller.
            var parms = new object[]
            {
                 pSistema
                ,pTokenType
                ,pExpiresIn
                ,pAccessToken
                ,pRefreshToken
                ,DateTime.Now
                ,pLoginUsuario
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_API_TOKEN_INCLUIR, ref parms);
        }

        ///<inheritdoc/>
        public DML.APIToken ConsultarToken(string pSistema)
        {
            var parms = new object[] { pSistema };
            var ds = _acessoTabelasJD.ObterRegistros(PROC_API_TOKEN_CONSULTAR, ref parms);
            DML.APIToken ticket = null;
            // A null DataSet or an empty first table both return null, so callers must handle a
            // missing token. Only the first row is mapped, and each column goes through Convert
            // without a DBNull check.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                ticket = new DML.APIToken
                {
                    IDToken = Convert.ToInt32(ds.Tables[0].Rows[0]["ATID"]),
                    Sistema = Convert.ToString(ds.Tables[0].Rows[0]["ATSISTEMA"]),
                    token_type = Convert.ToString(ds.Tables[0].Rows[0]["ATTKTYPE"]),
                    expires_in = Convert.ToInt32(ds.Tables[0].Rows[0]["ATVALIDADE"]),
                    access_token = Convert.ToString(ds.Tables[0].Rows[0]["ATACCESSTK"]),
                    refresh_token = Convert.ToString(ds.Tables[0].Rows[0]["ATREFRESHTK"]),
                    DataHoraCadastro = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATDTCAD"])
                };
            }
            return ticket;
        }
    }
}
