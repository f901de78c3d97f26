/*
 * Keeps the list of e-mail domains in the database through three stored procedures: a query that
 * turns each returned row into an EmailDominio, and an insert and a delete that each take only the
 * domain text. Each call builds its own parameter array and passes it by reference to
 * AcessoTabelasJD, so the methods share no state and need no call order.
 */
using System;
using System.Data;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    class DispatcherEmailDominios : DispatcherBaseJD, IDispatcherEmailDominios
    {
        #region Constantes

        private const string PROC_EMAIL_DOMINIO_INCLUIR = "JD_SP_EMAIL_DOMINIO_INCLUIR";
        private const string PROC_EMAIL_DOMINIO_EXCLUIR = "JD_SP_EMAIL_DOMINIO_EXCLUIR";
        private const string PROC_EMAIL_DOMINIO_CONSULTAR = "JD_SP_EMAIL_DOMINIO_CONSULTAR";

        #endregion Constantes

        /// <summary>
        /// Construtor
        /// </summary>
        public DispatcherEmailDominios()
        {
        }

        /// <summary>
        /// pDominio goes as given; the procedure lists every domain when it is empty and the one
        /// equal to it otherwise. Returns null when nothing matches.
        /// </summary>
        public EmailDominios ConsultarDominios(string pDominio)
        {
            EmailDominios dominios = null;
            object[] parametros = new object[] { pDominio };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_EMAIL_DOMINIO_CONSULTAR, ref parametros);

            // An empty DataSet and an empty first table both leave dominios null, so callers must
            // check for null, not for an empty list.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                dominios = new EmailDominios();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    dominios.Add(new EmailDominio()
                    {
                        ID = Convert.ToInt32(dr["EDIDDOMINIO"]),
                        Dominio = Convert.ToString(dr["EDDOMINIO"])
                    });
                }
            }

            return dominios;
        }

        public void IncluirDominio(string pDominio)
        {
            object[] parametros = new object[] { pDominio };
            AcessoTabelasJD.ExecutarRequisicao(PROC_EMAIL_DOMINIO_INCLUIR, ref parametros);
        }

        public void ExcluirDominio(string pDominio)
        {
            // The delete goes by the domain text, not by the ID that ConsultarDominios returns.
            object[] parametros = new object[] { pDominio };
            AcessoTabelasJD.ExecutarRequisicao(PROC_EMAIL_DOMINIO_EXCLUIR, ref parametros);
        }
    }
}
