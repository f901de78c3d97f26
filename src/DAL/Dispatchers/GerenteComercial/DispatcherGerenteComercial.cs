/*
 * Maps commercial managers (code, CPF, name) to and from stored procedures: list by page, count,
 * insert, update, single lookup and a DataSet export for CSV. The list and the count share one
 * procedure and are told apart by a flag argument. The insert and the count take their result from
 * the last slot of the parameter array after the call, reading back what the access layer leaves
 * there through the ref argument.
 */
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOPadrao.DML;
using TELVOVIO.BPOPadrao.Interfaces;
using TELVOVIO.Dados;
using System;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL.Dispatchers.GerenteComercial
{
    public class DispatcherGerenteComercial : DispatcherBaseJD, IExtrairDadosCSV
    {
        const string PROC_GERENTE_COMERCIAL_ALTERAR = "JD_SP_GERENTE_COMERCIAL_ALTERAR_V1";
        const string PROC_GERENTE_COMERCIAL_CONSULTA = "JD_SP_GERENTE_COMERCIAL_CONSULTA_V1";
        const string PROC_GERENTE_COMERCIAL_DATASET_CSV = "JD_SP_GERENTE_COMERCIAL_DATASET_CSV_V1";
        const string PROC_GERENTE_COMERCIAL_INCLUIR = "JD_SP_GERENTE_COMERCIAL_INCLUIR_V1";
        const string PROC_GERENTE_COMERCIAL_LISTA_PAGINADA = "JD_SP_GERENTE_COMERCIAL_LISTA_PAGINADA_V1";

        /// <summary>
        /// Returns the export DataSet untouched; only the login goes to the procedure.
        /// </summary>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            Object[] sqlParams = new Object[] { pLoginUsuario };
            return AcessoTabelasJD.ObterRegistros(PROC_GERENTE_COMERCIAL_DATASET_CSV, ref sqlParams);
        }

        public GerentesComerciais GerenteComercial_ListaPaginada(string pLoginusuario, int pStartRow, int pMaxRows)
        {
            GerentesComerciais retorno = new GerentesComerciais();
            // Arguments are login, flag N for rows, start row, max rows and a trailing 0. Each row
            // becomes a GerenteComercial from GCCODGER, GCCPF and GCNOMEGER, and an empty result
            // gives an empty list rather than null.
            object[] sqlVetor = new object[] {
                    pLoginusuario, "N", pStartRow, pMaxRows, 0
                };

            DataSet dsRetorno = AcessoTabelasJD.ObterRegistros(PROC_GERENTE_COMERCIAL_LISTA_PAGINADA, ref sqlVetor);
            if ((dsRetorno.Tables.Count > 0) && (dsRetorno.Tables[0].Rows.Count > 0))
            {
                foreach (DataRow dr in dsRetorno.Tables[0].Rows)
                {
                    TELVOVIO.BPOCartao.DML.GerenteComercial dto = new TELVOVIO.BPOCartao.DML.GerenteComercial()
                    {
                        CodigoGerenteComercial = Convert.ToInt32(dr["GCCODGER"]),
                        CPFGerenteComercial = Convert.ToString(dr["GCCPF"]),
                        NomeGerenteComercial = Convert.ToString(dr["GCNOMEGER"])
                    };
                    retorno.Add(dto);
                }
            }
            return retorno;
        }

        public int GerenteComercial_QtdListaPaginada(string pLoginusuario)
        {
            // Calls the same procedure with flag S and zeroed paging. The rows are ignored and the
            // total comes from the last array element, so a call that leaves it at 0 reports 0.
            object[] sqlVetor = new object[] {
                    pLoginusuario, "S", 0, 0, 0
                };
            AcessoTabelasJD.ObterRegistros(PROC_GERENTE_COMERCIAL_LISTA_PAGINADA, ref sqlVetor);
            return Convert.ToInt32(sqlVetor[sqlVetor.Length - 1]);
        }

        public void AlterarGerenteComercial(TELVOVIO.BPOCartao.DML.GerenteComercial pGerenteComercial)
        {
            // The order here is code, name, CPF, while the insert below sends name, CPF and an
            // output slot, so each order must match its own procedure.
            Object[] sqlVetor = new object[] {
                    pGerenteComercial.CodigoGerenteComercial, pGerenteComercial.NomeGerenteComercial, pGerenteComercial.CPFGerenteComercial
                };
            AcessoTabelasJD.ExecutarRequisicao(PROC_GERENTE_COMERCIAL_ALTERAR, ref sqlVetor);
        }

        public int IncluirGerenteComercial(TELVOVIO.BPOCartao.DML.GerenteComercial pGerenteComercial)
        {
            // The trailing 0 is read back after the call and converted to int as the new manager's
            // code.
            Object[] sqlVetor = new object[] {
                    pGerenteComercial.NomeGerenteComercial, pGerenteComercial.CPFGerenteComercial, 0
                };
            AcessoTabelasJD.ExecutarRequisicao(PROC_GERENTE_COMERCIAL_INCLUIR, ref sqlVetor);
            return Convert.ToInt32(sqlVetor[sqlVetor.Length - 1]);
        }

        public TELVOVIO.BPOCartao.DML.GerenteComercial ConsultarGerenteComercial(int pCodigoGerenteComercial)
        {
            Object[] sqlVetor = new object[] {
                pCodigoGerenteComercial
            };

            DataSet dsRetorno = AcessoTabelasJD.ObterRegistros(PROC_GERENTE_COMERCIAL_CONSULTA, ref sqlVetor);
            // Only the first row is mapped; with no table or no row the method returns null.
            if ((dsRetorno.Tables.Count > 0) && (dsRetorno.Tables[0].Rows.Count > 0))
            {
                DataRow dr = dsRetorno.Tables[0].Rows[0];
                TELVOVIO.BPOCartao.DML.GerenteComercial dto = new TELVOVIO.BPOCartao.DML.GerenteComercial()
                {
                    CodigoGerenteComercial = Convert.ToInt32(dr["GCCODGER"]),
                    CPFGerenteComercial = Convert.ToString(dr["GCCPF"]),
                    NomeGerenteComercial = Convert.ToString(dr["GCNOMEGER"])
                };
                
                return dto;
            }

            return null;
        }

    }
}
