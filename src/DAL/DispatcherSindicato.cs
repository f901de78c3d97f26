/*
 * Stores and reads sindicato records through stored procedures, mapping between Sindicato objects
 * and positional parameter arrays or result rows. Inclusion and alteration flatten the object and
 * join its e-mail list into one semicolon-terminated string. The lookups turn each row back into a
 * Sindicato through PreencherDataSetSindicato, which splits that string again. The paged listing
 * and its count share one procedure and differ only by a flag and by reading the count from the
 * last parameter slot, so a page and its total take two separate calls.
 */
using TELVOVIO.BPOCartao.DML;
using System;
using System.Data;
using System.Linq;
using TELVOVIO.Dados;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using TELVOVIO.Util;

namespace TELVOVIO.BPOCartao.DAL
{
    class DispatcherSindicato : DispatcherBaseJD, IDispatcherSindicato
    {
        #region Propriedades da Classe
        private const string PROC_SINDICATO_INCLUIR = "JD_SP_SINDICATO_INCLUIR";
        private const string PROC_SINDICATO_CONSULTA_CNPJ = "JD_SP_SINDICATO_CONSULTA_CNPJ";
        private const string PROC_SINDICATO_CONSULTA_CODIGO = "JD_SP_SINDICATO_CONSULTA_CODIGO";
        private const string PROC_SINDICATO_ALTERARSTATUS = "JD_SP_SINDICATO_ALTERARSTATUS";
        private const string PROC_SINDICATO_CONSULTA_PAGINADA_USUARIO = "JD_SP_SINDICATO_CONSULTA_PAG";
        private const string PROC_SINDICATO_ALTERAR = "JD_SP_SINDICATO_ALTERAR";
        private const string PROC_SINDICATO_CONSULTA_LISTA = "JD_SP_SINDICATO_CONSULTA_LISTA";

        #endregion
        #region Construtores
        public DispatcherSindicato()
        {

        }
        #endregion

        #region Implemenações da Interface
        public int IncluirSindicato(Sindicato pSind)
        {
            string vEmailFinal = string.Empty;
            // Blank or whitespace entries are skipped, and each kept address gets a trailing
            // semicolon. For example, ["a@x", " ", "b@y"] becomes "a@x;b@y;". An empty list leaves
            // the field as an empty string.
            if(pSind.Email.Count > 0)
            {
                foreach(string vEmail in pSind.Email)
                {
                    if (!string.IsNullOrWhiteSpace(vEmail))
                    {
                        vEmailFinal += vEmail + ";";
                    }                    
                }
            }
            // The final 0 fills the slot that is read back after the call as the new sindicato's
            // code. CNPJ is sent here but not in the alteration array.
            object[] vParam = new object[] {
                pSind.NomeSindicato,
                pSind.CNPJ,
                pSind.EnderecoComercial.CEP,
                pSind.EnderecoComercial.Logradouro,
                pSind.EnderecoComercial.Numero,
                pSind.EnderecoComercial.Complemento,
                pSind.EnderecoComercial.Bairro,
                pSind.EnderecoComercial.Cidade,
                pSind.EnderecoComercial.UF,
                pSind.TelefoneComercial.DDD,
                pSind.TelefoneComercial.NumeroTelefone,
                pSind.TelefoneCelular.DDD,
                pSind.TelefoneCelular.NumeroTelefone,
                vEmailFinal,
                pSind.DadosCadastro.UsuarioInclusao,
                DateTime.Now,
                0
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_SINDICATO_INCLUIR, ref vParam);
            // The code is read from the last array element after ExecutarRequisicao returns. If
            // that slot is left untouched, the method returns the initial 0.
            return Convert.ToInt32(vParam[vParam.Length - 1]);
        }

        public void AlterarSindicato(Sindicato pSind)
        {
            string vEmailFinal = string.Empty;
            if (pSind.Email.Count > 0)
            {
                foreach (string vEmail in pSind.Email)
                {
                    if (!string.IsNullOrWhiteSpace(vEmail))
                    {
                        vEmailFinal += vEmail + ";";
                    }
                }
            }
            // The order differs from inclusion: the code comes first, there is no CNPJ, and the
            // alteration time comes before the altering user. Because the array is positional,
            // this order must be kept.
            object[] vParam = new object[] {
                pSind.Codigo,
                pSind.NomeSindicato,
                pSind.EnderecoComercial.CEP,
                pSind.EnderecoComercial.Logradouro,
                pSind.EnderecoComercial.Numero,
                pSind.EnderecoComercial.Complemento,
                pSind.EnderecoComercial.Bairro,
                pSind.EnderecoComercial.Cidade,
                pSind.EnderecoComercial.UF,
                pSind.TelefoneComercial.DDD,
                pSind.TelefoneComercial.NumeroTelefone,
                pSind.TelefoneCelular.DDD,
                pSind.TelefoneCelular.NumeroTelefone,
                vEmailFinal,
                DateTime.Now,
                pSind.DadosCadastro.UsuarioAlteracao
                };
            AcessoTabelasJD.ExecutarRequisicao(PROC_SINDICATO_ALTERAR, ref vParam);
        }

        public Sindicatos ConsultarSindicato_CNPJ(string pCNPJ)
        {
            Sindicatos vSind = null;
            object[] vParam = new object[] { pCNPJ };
            DataSet vDS = AcessoTabelasJD.ObterRegistros(PROC_SINDICATO_CONSULTA_CNPJ, ref vParam);
            // When the result has no table or no rows, the method returns null rather than an
            // empty Sindicatos, so callers must check for null. The same rule holds for the code,
            // list and paged lookups.
            if (vDS.Tables.Count > 0 && vDS.Tables[0].Rows.Count > 0)
            {
                vSind = new Sindicatos();
                foreach (DataRow vDr in vDS.Tables[0].Rows)
                {
                    vSind.Add(PreencherDataSetSindicato(vDr));
                }
            }
            return vSind;
        }

        public Sindicato ConsultarSindicato_Codigo(int pCodigoSindicato)
        {
            Sindicato vSind = null;
            object[] vParam = new object[] { pCodigoSindicato };
            DataSet vDS = AcessoTabelasJD.ObterRegistros(PROC_SINDICATO_CONSULTA_CODIGO, ref vParam);
            if (vDS.Tables.Count > 0 && vDS.Tables[0].Rows.Count > 0)
            {
                // Only the first row is mapped if the code lookup returns several.
                vSind = PreencherDataSetSindicato(vDS.Tables[0].Rows[0]);
            }
            return vSind;
        }

        public Sindicatos ConsultarListaSindicatos(TipoSituacao pSituacao)
        {
            Sindicatos vSind = null;
            // The situation enum is converted by TiposCartao.ConverterTipoSituacao before sending,
            // as it is in AlterarStatus.
            object[] vParam = new object[] { TiposCartao.ConverterTipoSituacao(pSituacao) };
            DataSet vDS = AcessoTabelasJD.ObterRegistros(PROC_SINDICATO_CONSULTA_LISTA, ref vParam);
            if (vDS.Tables.Count > 0 && vDS.Tables[0].Rows.Count > 0)
            {
                vSind = new Sindicatos();
                foreach (DataRow vDr in vDS.Tables[0].Rows)
                {
                    vSind.Add(PreencherDataSetSindicato(vDr));
                }
            }
            return vSind;
        }

        public void AlterarStatus(int pCodigoSindicato, TipoSituacao pStatus)
        {
            object[] vParam = new object[] { pCodigoSindicato, TiposCartao.ConverterTipoSituacao(pStatus) };
            AcessoTabelasJD.ExecutarRequisicao(PROC_SINDICATO_ALTERARSTATUS, ref vParam);
        }

        public Sindicatos ConsultarSindicato_ListaPaginada(string pLoginUsuario, string pFiltroNome, int pStartRow, int pMaxRows)
        {
            Sindicatos vSind = null;
            // "N" is the flag this method sends along with the real start row and page size. The
            // trailing 0 is the slot the count method reads, and it is not read here.
            object[] vParam = new object[] { pLoginUsuario, pFiltroNome, "N", pStartRow, pMaxRows, 0 };
            DataSet vDS = AcessoTabelasJD.ObterRegistros(PROC_SINDICATO_CONSULTA_PAGINADA_USUARIO, ref vParam);
            if (vDS.Tables.Count > 0 && vDS.Tables[0].Rows.Count > 0)
            {
                vSind = new Sindicatos();
                foreach (DataRow vDr in vDS.Tables[0].Rows)
                {
                    vSind.Add(PreencherDataSetSindicato(vDr));
                }
            }
            return vSind;
        }

        public int ConsultarSindicato_QtdListaPaginada(string pLoginUsuario, string pFiltroNome)
        {
            // Calls the same procedure as the paged listing, but with "S" and zero start row and
            // page size. It returns the last slot after ExecutarRequisicao as the count for the
            // same login and name filter.
            object[] vParam = new object[] { pLoginUsuario, pFiltroNome, "S", 0, 0, 0 };
            AcessoTabelasJD.ExecutarRequisicao(PROC_SINDICATO_CONSULTA_PAGINADA_USUARIO, ref vParam);
            return Convert.ToInt32(vParam[vParam.Length - 1]);
        }
        #endregion

        #region Métodos Internos

        private Sindicato PreencherDataSetSindicato(DataRow dr)
        {
            Sindicato vSind = new Sindicato();
            // The code string is passed, together with 6, through Caracter.StrZ before being
            // stored.
            vSind.Codigo = Caracter.StrZ(Convert.ToString(dr["SDCODSIND"]), 6);
            vSind.NomeSindicato = Convert.ToString(dr["SDNOMESIND"]);
            vSind.CNPJ = Convert.ToString(dr["SDCNPJ"]);
            // These assignments write into EnderecoComercial, TelefoneComercial, TelefoneCelular
            // and DadosCadastro of a newly constructed Sindicato, so its constructor must create
            // those parts for this method to work.
            vSind.EnderecoComercial.CEP = Convert.ToString(dr["SDCEPCOM"]);
            vSind.EnderecoComercial.Logradouro = Convert.ToString(dr["SDENDCOM"]);
            vSind.EnderecoComercial.Numero = Convert.ToString(dr["SDNRENDCOM"]);
            vSind.EnderecoComercial.Complemento = Convert.ToString(dr["SDCMPLTOCOM"]);
            vSind.EnderecoComercial.Bairro = Convert.ToString(dr["SDBAICOM"]);
            vSind.EnderecoComercial.Cidade = Convert.ToString(dr["SDCIDCOM"]);
            vSind.EnderecoComercial.UF = Convert.ToString(dr["SDUFCOM"]);
            vSind.TelefoneComercial.DDD = Convert.ToString(dr["SDDDDCOM"]);
            vSind.TelefoneComercial.NumeroTelefone = Convert.ToString(dr["SDFONECOM"]);
            vSind.TelefoneCelular.DDD = Convert.ToString(dr["SDDDDCEL"]);
            vSind.TelefoneCelular.NumeroTelefone = Convert.ToString(dr["SDFONECEL"]);
            // Splitting undoes the join done on save, but the trailing semicolon leaves a final
            // empty entry: "a@x;b@y;" gives ["a@x", "b@y", ""]. The save methods skip that entry
            // as blank, so the list round-trips. A DBNull column becomes "" and so yields a
            // one-element list holding "".
            string[] vStringEmail = Convert.ToString(dr["SDEMAIL"]).Split(';');
            vSind.Email = vStringEmail.ToList<string>();
            // Ativo is true only when the stored flag equals Constantes.CondicaoSim. Any other
            // value, including the empty string produced from DBNull, reads as inactive.
            vSind.Ativo = Convert.ToString(dr["SDATIVO"]) == Constantes.CondicaoSim;
            // Convert.ToDateTime throws on DBNull, so SDDTCAD and SDDTALT must be filled in every
            // row these procedures return.
            vSind.DadosCadastro.DataDeCadastro = Convert.ToDateTime(dr["SDDTCAD"]);
            vSind.DadosCadastro.UsuarioInclusao = Convert.ToString(dr["SDUSUCAD"]);
            vSind.DadosCadastro.DataDeAlteracao = Convert.ToDateTime(dr["SDDTALT"]);
            vSind.DadosCadastro.UsuarioAlteracao = Convert.ToString(dr["SDUSUALT"]);
            
            return vSind;
        }
        #endregion
    }
}
