/*
 * Writes BigData lookup results to storage and reads them back through stored procedures. An
 * insert sends user, method code, key and JSON. Each read sends the method code of its own lookup
 * kind, with the CPF or CNPJ and sequence number, to the same consult procedure, then deserializes
 * the CLXML column of the first row with Json.NET.
 */
using TELVOVIO.BPOBack.DML;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.Dados;
using Newtonsoft.Json;
using System;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL.Dispatchers.BigData
{
    internal class DispatcherBigData : DispatcherBaseJD, IDispatcherBigData
    {
        const string PROC_BIGDATA_INCLUIR = "JD_SP_BIGDATA_INCLUIR";
        const string PROC_BIGDATA_CONSULTA = "JD_SP_BIGDATA_CONSULTA";
        const string PROC_BIGDATA_CONSULTA_HISTORICO = "JD_SP_BIGDATA_CONSULTA_HISTORICO";

        public void IncluirConsultaBigData(string pUsuario, TiposBack.MetodosCrediLink pMetodo, string pChave, string pJSON)
        {
            // The enum goes through TiposBack.ConverterMetodosCrediLink before sending, the same
            // conversion the reads use, so stored rows and queries share one method code.
            object[] param = new object[]
            {
                pUsuario, TiposBack.ConverterMetodosCrediLink(pMetodo), pChave, pJSON
            };

            AcessoTabelasJD.ExecutarRequisicao(DispatcherBigData.PROC_BIGDATA_INCLUIR, ref param);
        }

        public BigDataResponseRegistrationData ConsultaBigDataTelefone(string pCpfCnpj, int pNrSeq)
        {
            // Parameters go in the order method code, CPF or CNPJ, sequence number; the three read
            // methods differ only in the method passed and the target type.
            object[] param = new object[]
            {
                TiposBack.ConverterMetodosCrediLink(TiposBack.MetodosCrediLink.DadosTelefone),
                pCpfCnpj, pNrSeq
            };

            DataSet ds = AcessoTabelasJD.ObterRegistros(DispatcherBigData.PROC_BIGDATA_CONSULTA, ref param);
            BigDataResponseRegistrationData retorno = null;
            // Returns null when the procedure gives no DataSet, no table or no row; otherwise only
            // the first row is read, and its CLXML text is parsed as JSON into the response type.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                retorno = JsonConvert.DeserializeObject<BigDataResponseRegistrationData>(Convert.ToString(ds.Tables[0].Rows[0]["CLXML"]));
            }

            return retorno;
        }

        public BigDataResponseEnderecos ConsultaBigDataEnderecos(string pCpfCnpj, int pNrSeq)
        {
            object[] param = new object[]
            {
                TiposBack.ConverterMetodosCrediLink(TiposBack.MetodosCrediLink.EnderecosFone),
                pCpfCnpj, pNrSeq
            };

            DataSet ds = AcessoTabelasJD.ObterRegistros(DispatcherBigData.PROC_BIGDATA_CONSULTA, ref param);
            BigDataResponseEnderecos retorno = null;
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                retorno = JsonConvert.DeserializeObject<BigDataResponseEnderecos>(Convert.ToString(ds.Tables[0].Rows[0]["CLXML"]));
            }

            return retorno;
        }

        public BigDataResponseDadosBasicos ConsultaBigDataDadosBasicos(string pCpfCnpj, int pNrSeq)
        {
            object[] param = new object[]
            {
                TiposBack.ConverterMetodosCrediLink(TiposBack.MetodosCrediLink.CompletaFone),
                pCpfCnpj, pNrSeq
            };

            DataSet ds = AcessoTabelasJD.ObterRegistros(DispatcherBigData.PROC_BIGDATA_CONSULTA, ref param);
            BigDataResponseDadosBasicos retorno = null;
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                retorno = JsonConvert.DeserializeObject<BigDataResponseDadosBasicos>(Convert.ToString(ds.Tables[0].Rows[0]["CLXML"]));
            }

            return retorno;
        }
    }
}
