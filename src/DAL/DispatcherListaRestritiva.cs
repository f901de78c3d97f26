/*
 * Maps the restrictive CPF list between stored procedures and Restritiva objects. Read calls go
 * through AcessoTabelasJD.ObterRegistros and turn each DataRow into a Restritiva with
 * PreencherDataSetRestritiva. Write calls build a positional object array and hand it to
 * ExecutarRequisicao. The two enums are converted through TiposCartao in both directions.
 */
using System;
using System.Data;
using System.Data.Common;
using TELVOVIO.BPOCartao.DML;


namespace TELVOVIO.BPOCartao.DAL
{
    class DispatcherListaRestritiva : DispatcherBaseJD
    {

        #region Constantes 

        /// <summary>
        /// Procedure names used by the methods below; the CONSULTAR name is used exactly as spelled
        /// here.
        /// </summary>
        const string PROC_LISTA_RESTRITIVA_LISTA = "JD_SP_LISTA_RESTRITIVA_LISTA";
        const string PROC_LISTA_RESTRITIVA_INCLUIR = "JD_SP_LISTA_RESTRITIVA_INCLUIR";
        const string PROC_LISTA_RESTRITIVA_CONSULTAR = "JD_SP_LSTA_RESTRITIVA_CONSULTAR";
        const string PROC_LISTA_RESTRITIVA_ALTERAR = "JD_SP_LISTA_RESTRITIVA_ALTERAR";
        #endregion

        #region Métodos Públicos
        /// <summary>
        /// Obtem todos os registros da lista restritiva
        /// </summary>
        public ListaRestritiva ObterListaRestritiva()
        {
            // The listing procedure takes no parameters, but an array is still required because it
            // is passed by ref.
            object[] args = new object[] { };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_LISTA_RESTRITIVA_LISTA, ref args);

            ListaRestritiva LTRestritiva = new ListaRestritiva();
            // Reads only the first table; an empty table yields an empty ListaRestritiva, never
            // null.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                LTRestritiva.Add(PreencherDataSetRestritiva(dr));
            }
            return LTRestritiva;
        }

        /// <summary>
        /// Maps one row; NumeroSequencial is left at its default because no column is read for
        /// it. Convert.ToString turns DBNull into an empty string.
        /// </summary>
        public Restritiva PreencherDataSetRestritiva(DataRow dr)
        {
            return new Restritiva
            {
                Cpf = Convert.ToString(dr["LRCPF"]),
                Status = TiposCartao.ConverterTipoSituacao(Convert.ToString(dr["LRSTATUS"])),
                DataCadastro = Convert.ToDateTime(dr["LRDTCAD"]),
                UsuarioCadastro = Convert.ToString(dr["LRUSUCAD"]),
                Motivo = Convert.ToString(dr["LRMOTIVO"]),
                TipoComando = TiposCartao.ConverterTipoComando(Convert.ToString(dr["LRTPCOM"])),
            };
        }

        /// <summary>
        /// Looks up one CPF and maps only the first returned row, ignoring any further rows.
        /// </summary>
        public Restritiva ConsultaRestritivaCpf(string pCpf)
        {
            object[] args = new object[] { pCpf };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_LISTA_RESTRITIVA_CONSULTAR, ref args);

            Restritiva restritiva = null;
            // Guards both a result with no tables and an empty first table, leaving restritiva
            // null in either case.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                restritiva = PreencherDataSetRestritiva(ds.Tables[0].Rows[0]);
            }

            return restritiva;
        }

        public void IncluirRestritivaCpf(Restritiva pRestritiva)
        {
            // Same value order as AlterarRestritiva; NumeroSequencial is not sent.
            object[] args = new object[] {
                pRestritiva.Cpf,
                TiposCartao.ConverterTipoSituacao(pRestritiva.Status),
                pRestritiva.DataCadastro,
                pRestritiva.UsuarioCadastro,
                pRestritiva.Motivo,
                TiposCartao.ConverterTipoComando(pRestritiva.TipoComando)
            };

            AcessoTabelasJD.ExecutarRequisicao(PROC_LISTA_RESTRITIVA_INCLUIR, ref args);
        }

        /// <summary>
        /// Shares its argument layout with IncluirRestritivaCpf, so any change to one array must be
        /// matched in the other.
        /// </summary>
        public void AlterarRestritiva(Restritiva pRestritiva)
        {
            object[] args = new object[] {
                pRestritiva.Cpf,
                TiposCartao.ConverterTipoSituacao(pRestritiva.Status),
                pRestritiva.DataCadastro,
                pRestritiva.UsuarioCadastro,
                pRestritiva.Motivo,
                TiposCartao.ConverterTipoComando(pRestritiva.TipoComando)
            };

            AcessoTabelasJD.ExecutarRequisicao(PROC_LISTA_RESTRITIVA_ALTERAR, ref args);
        }

        #endregion
    }
}
