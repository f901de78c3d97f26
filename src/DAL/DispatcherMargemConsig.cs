/*
 * Looks up a consigned margin by layout and CPF through one stored procedure and maps the first
 * returned row to a MargemConsig, returning null when the procedure gives no table or no rows.
 */
using System;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    class DispatcherMargemConsig : DispatcherBaseJD, IDispatcherMargemConsig
    {
        private const string PROC_MARGEMCONSIG_CONSULTA = "JD_SP_MARGEMCONSIG_CONSULTA";

        public DispatcherMargemConsig()
        {
        }


        public DML.MargemConsig ConsultarMargem(string pLayout, string pCPF)
        {
            DML.MargemConsig margemConsig = null;

            var parametros = new object[] { pLayout, pCPF };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_MARGEMCONSIG_CONSULTA, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                margemConsig = PreencherDataSetMargemConsig(ds.Tables[0].Rows[0]);
            }

            return margemConsig;
        }

        private DML.MargemConsig PreencherDataSetMargemConsig(DataRow dr)
        {
            // A DBNull in MCDTNASC or MCMARGEMRCC makes the conversion throw, while DBNull text
            // columns become empty strings.
            return new DML.MargemConsig()
            {
                Layout = Convert.ToString(dr["MCLAYOUT"]),
                Matricula = Convert.ToString(dr["MCMATRICULA"]),
                CPF = Convert.ToString(dr["MCCPF"]),
                NomeCliente = Convert.ToString(dr["MCNOMECLI"]),
                DataNascimento = Convert.ToDateTime(dr["MCDTNASC"]),
                MargemRCC = Convert.ToDouble(dr["MCMARGEMRCC"])
            };
        }
    }
}
