/*
 * Reads and writes gerente records, with their promotora code, commercial address, phones and
 * audit data, through stored procedures. Lookups by code, CPF or user build Gerente objects
 * through PreencherDataSetGerente. The description lookup, the insert and the paginated count read
 * their answer from the last slot of the positional argument array after the call. The paginated
 * list and its count share one procedure and differ only in a flag and the paging values.
 * GetDataSetToCSV passes its DataSet through unmapped.
 */
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOPadrao.DAL;
using TELVOVIO.BPOPadrao.Interfaces;
using TELVOVIO.Util;
using System;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Classe que gerencia o acesso ao SQLSERVER
    /// </summary>
    internal class DispatcherGerente : DispatcherBaseJD,
                                       IExtrairDadosCSV,
                                       IDispatcherGerente
    {
        #region Constantes

        private const string PROC_GERENTE_CONSULTA_CODIGO = "JD_SP_GERENTECONSULTA_CODIGO";
        private const string PROC_GERENTE_CONSULTA_DESCRICAO = "JD_SP_GERENTECONSULTA_DESCRICAO";
        private const string PROC_GERENTE_CONSULTA_CPF = "JD_SP_GERENTECONSULTA_CPF";
        private const string PROC_GERENTE_CONSULTA_USUARIO = "JD_SP_GERENTECONSULTA_USUARIO";

        private const string PROC_GERENTE_INCLUIR = "JD_SP_GERENTEINCLUIR";
        private const string PROC_GERENTE_ALTERAR = "JD_SP_GERENTEALTERAR";
        private const string PROC_GERENTE_ALTERARSTATUS = "JD_SP_GERENTE_ALTERARSTATUS";
        private const string PROC_GERENTE_CONSULTA_PAGINADA_USUARIO = "JD_SP_GERENTECONSULTA_PAG_USUARIO";
        private const string PROC_GERENTE_DATASET_CSV = "JD_SP_GERENTE_DATASET_CSV_V1";
        #endregion Constantes



        public Gerente ConsultarGerente_Codigo(int pCodigoGerente)
        {
            Gerente ger = null;
            object[] Params = {
                                  pCodigoGerente
                              };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_GERENTE_CONSULTA_CODIGO, ref Params);

            // Only the first row is mapped, and the method returns null when there is none.
            if (ds.Tables.Count > 0 &&
                ds.Tables[0].Rows.Count > 0)
            {
                ger = PreencherDataSetGerente(ds.Tables[0].Rows[0]);
            }
            return ger;
        }

        public string ConsultarDescricaoGerente(int pCodigoGerente)
        {
            // The last slot starts as a string of 80 spaces and is read back after the call as the
            // description. The DataSet returned by ObterRegistros is not used.
            object[] Params = {
                                  pCodigoGerente, string.Empty.PadLeft(80, ' ')
                              };

            AcessoTabelasJD.ObterRegistros(PROC_GERENTE_CONSULTA_DESCRICAO, ref Params);

            // Whatever that slot holds after the call is returned as a string.
            return Convert.ToString(Params[Params.Length - 1]);            
        }



        public Gerentes ConsultarGerente_CPF(string pCPF)
        {
            Gerentes gers = null;
            object[] Params = {
                                  pCPF
                              };

            // Every returned row is mapped into the collection, and the method returns null when
            // none come back.
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_GERENTE_CONSULTA_CPF, ref Params);

            if (ds.Tables.Count > 0 &&
                ds.Tables[0].Rows.Count > 0)
            {
                gers = new Gerentes();
                foreach (DataRow item in ds.Tables[0].Rows)
                {
                    gers.Add(PreencherDataSetGerente(item));
                }
            }

            return gers;
        }



        public Gerentes ConsultarGerente_Usuario(int pCodigoPromotora, string pLoginUsuario, TiposCartao.TipoSituacao pSituacao)
        {
            Gerentes gers = null;
            // The situation enum goes through TiposCartao.ConverterTipoSituacao, the same
            // converter AlterarStatus uses.
            object[] Params = {
                                  pCodigoPromotora, pLoginUsuario, TiposCartao.ConverterTipoSituacao(pSituacao)
                              };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_GERENTE_CONSULTA_USUARIO, ref Params);

            if (ds.Tables.Count > 0 &&
                ds.Tables[0].Rows.Count > 0)
            {
                gers = new Gerentes();
                foreach (DataRow item in ds.Tables[0].Rows)
                {
                    gers.Add(PreencherDataSetGerente(item));
                }
            }
            return gers;
        }



        public int IncluirGerente(Gerente pGer)
        {
            // The fourth value is the fixed literal "S", and pGer.Ativo is not sent. The trailing
            // 0 is the slot read back as the new gerente code. PromotoraGerente,
            // EnderecoComercial, both phones and DadosCadastro are dereferenced here, so each must
            // be non-null or a NullReferenceException is thrown.
            object[] Params = {
                                  pGer.PromotoraGerente.Codigo, pGer.NomeGerente, pGer.CPF, "S", pGer.NumeroCertificacao, pGer.EnderecoComercial.CEP,
                                  pGer.EnderecoComercial.Logradouro, pGer.EnderecoComercial.Numero, pGer.EnderecoComercial.Complemento, pGer.EnderecoComercial.Bairro,
                                  pGer.EnderecoComercial.Cidade, pGer.EnderecoComercial.UF, pGer.TelefoneComercial.DDD, pGer.TelefoneComercial.NumeroTelefone, pGer.TelefoneCelular.DDD,
                                  pGer.TelefoneCelular.NumeroTelefone, pGer.Email, pGer.DadosCadastro.UsuarioInclusao, 0
                              };

            AcessoTabelasJD.ExecutarRequisicao(PROC_GERENTE_INCLUIR, ref Params);

            return Convert.ToInt32(Params[Params.Length - 1]);
        }



        public void AlterarGerente(Gerente pGer)
        {
            // Differs from the insert: it starts with pGer.Codigo, sends no CPF, uses
            // UsuarioAlteracao and has no output slot.
            object[] Params = {
                                  pGer.Codigo, pGer.PromotoraGerente.Codigo, pGer.NomeGerente, "S", pGer.NumeroCertificacao, pGer.EnderecoComercial.CEP,
                                  pGer.EnderecoComercial.Logradouro, pGer.EnderecoComercial.Numero, pGer.EnderecoComercial.Complemento, pGer.EnderecoComercial.Bairro,
                                  pGer.EnderecoComercial.Cidade, pGer.EnderecoComercial.UF, pGer.TelefoneComercial.DDD, pGer.TelefoneComercial.NumeroTelefone, pGer.TelefoneCelular.DDD,
                                  pGer.TelefoneCelular.NumeroTelefone, pGer.Email, pGer.DadosCadastro.UsuarioAlteracao
                              };

            AcessoTabelasJD.ExecutarRequisicao(PROC_GERENTE_ALTERAR, ref Params);
        }



        public void AlterarStatus(int pCodigoGerente, TiposCartao.TipoSituacao pStatus)
        {
            // Only the code and the converted situation are sent; no other gerente data changes
            // through this call.
            object[] Params = {
                                  pCodigoGerente, TiposCartao.ConverterTipoSituacao(pStatus)
                              };

            AcessoTabelasJD.ExecutarRequisicao(PROC_GERENTE_ALTERARSTATUS, ref Params);
        }



        public Gerentes ConsultarGerente_ListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade, int pCodigoMatriz,
                                                       int pCodigoPromotora, string pStatus, int pStartRow, int pMaxRows)
        {
            Gerentes gerentes = null;
            // Here "N" is sent with pStartRow and pMaxRows. ConsultarGerente_QtdListaPaginada
            // sends "S" with zeros and reads the count from the trailing slot, so the two arrays
            // must keep the same layout.
            object[] Params = {
                                  pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade, pCodigoMatriz, pCodigoPromotora, pStatus,
                                  "N", pStartRow, pMaxRows, 0
                              };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_GERENTE_CONSULTA_PAGINADA_USUARIO, ref Params);

            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    gerentes = new Gerentes();

                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        gerentes.Add(PreencherDataSetGerente(item));
                    }
                }
            }
            return gerentes;
        }

        public int ConsultarGerente_QtdListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade, 
                                                     int pCodigoMatriz, int pCodigoPromotora, string pStatus)
        {
            object[] Params = {
                                  pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade,   pCodigoMatriz,  pCodigoPromotora,  pStatus,
                                  "S", 0, 0, 0
                              };

            AcessoTabelasJD.ExecutarRequisicao(PROC_GERENTE_CONSULTA_PAGINADA_USUARIO, ref Params);

            // Returns 0 if the trailing slot still holds its placeholder.
            return Convert.ToInt32(Params[Params.Length - 1]);
        }



        private Gerente PreencherDataSetGerente(DataRow dr)
        {
            // Nested initializers such as PromotoraGerente = { ... } set properties on objects
            // that the Gerente constructor must already have created and do not create new ones,
            // so a null sub-object throws here. Both codes go through Caracter.StrZ with length 6.
            // Ativo is true only when GEATIVO equals Constantes.CondicaoSim. Convert.ToDateTime
            // throws on DBNull, so GEDTCAD and GEDTALT must both be filled for a row to map.
            Gerente ger = new Gerente
            {
                PromotoraGerente =
                {
                    Codigo = Caracter.StrZ(Convert.ToString(dr["GECODPROM"]), 6)
                },
                Codigo = Caracter.StrZ(Convert.ToString(dr["GECODGER"]), 6),
                NomeGerente = Convert.ToString(dr["GENOMEGER"]),
                CPF = Convert.ToString(dr["GECPF"]),
                NumeroCertificacao = Convert.ToString(dr["GENROCERT"]),
                EnderecoComercial =
                {
                    CEP = Convert.ToString(dr["GECEPCOM"]),
                    Logradouro = Convert.ToString(dr["GEENDCOM"]),
                    Numero = Convert.ToString(dr["GENRENDCOM"]),
                    Complemento = Convert.ToString(dr["GECMPLTOCOM"]),
                    Bairro = Convert.ToString(dr["GEBAICOM"]),
                    Cidade = Convert.ToString(dr["GECIDCOM"]),
                    UF = Convert.ToString(dr["GEUFCOM"])
                },
                TelefoneComercial =
                {
                    DDD = Convert.ToString(dr["GEDDDCOM"]),
                    NumeroTelefone = Convert.ToString(dr["GEFONECOM"])
                },
                TelefoneCelular =
                {
                    DDD = Convert.ToString(dr["GEDDDCEL"]),
                    NumeroTelefone = Convert.ToString(dr["GEFONECEL"])
                },
                Email = Convert.ToString(dr["GEEMAIL"]),
                Ativo = Convert.ToString(dr["GEATIVO"]) == Constantes.CondicaoSim,
                DadosCadastro =
                {
                    DataDeCadastro = Convert.ToDateTime(dr["GEDTCAD"]),
                    UsuarioInclusao = Convert.ToString(dr["GEUSUCAD"]),
                    DataDeAlteracao = Convert.ToDateTime(dr["GEDTALT"]),
                    UsuarioAlteracao = Convert.ToString(dr["GEUSUALT"])
                }
            };

            return ger;
        }

        /// <summary>
        /// The login is the only argument, and the DataSet is returned exactly as the procedure
        /// produced it.
        /// </summary>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            object[] Params = { pLoginUsuario };

            return AcessoTabelasJD.ObterRegistros(PROC_GERENTE_DATASET_CSV, ref Params);
        }
    }
}
