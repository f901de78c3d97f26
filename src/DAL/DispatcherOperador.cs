/*
 * Maps operator records between the database and the Operador domain entity through named stored
 * procedures called via AcessoTabelasJD with positional object arrays. Reads take the first table
 * of the returned DataSet and convert rows with PreencherDataSetOperador; writes join the
 * operator's e-mail list into one semicolon-terminated string, which that mapper splits back into
 * a list. Scalar results such as a new operator code, a description or a paginated count come back
 * in the last slot of the parameter array after the call. One procedure serves both the paginated
 * list and its count, chosen by an "N" or "S" flag.
 */
using System;
using System.Linq;
using System.Data;
using TELVOVIO.Util;
using TELVOVIO.Modulos;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOPadrao.Interfaces;


namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Same pattern as DispatcherMatriz: lookups and writes for IDispatcherOperador plus a raw
    /// DataSet export for IExtrairDadosCSV.
    /// </summary>
    class DispatcherOperador : DispatcherBaseJD, IDispatcherOperador, IExtrairDadosCSV
    {
        private const string PROC_OPERADOR_CONSULTA_CODIGO = "JD_SP_OPERADORCONSULTA_CODIGO";
        private const string PROC_OPERADOR_CONSULTA_DESCRICAO = "JD_SP_OPERADORCONSULTA_DESCRICAO";
        private const string PROC_OPERADOR_CONSULTA_CPF = "JD_SP_OPERADORCONSULTA_CPF";
        private const string PROC_OPERADOR_CONSULTA_USUARIO = "JD_SP_OPERADORCONSULTA_USUARIO";
        private const string PROC_OPERADOR_INCLUIR = "JD_SP_OPERADORINCLUIR";
        private const string PROC_OPERADOR_ALTERAR = "JD_SP_OPERADORALTERAR";
        private const string PROC_OPERADOR_ALTERARSTATUS = "JD_SP_OPERADOR_ALTERARSTATUS";
        /// <summary>
        /// Shared by ConsultarOperador_ListaPaginada and ConsultarOperador_QtdListaPaginada; the
        /// flag in the tenth slot selects rows ("N") or a count ("S").
        /// </summary>
        private const string PROC_OPERADOR_CONSULTA_PAGINADA_USUARIO = "JD_SP_OPERADORCONSULTA_PAG_USUARIO";
        private const string PROC_OPERADOR_DATASET_CSV = "JD_SP_OPERADOR_DATASET_CSV_V1";

        public DispatcherOperador()
        {
        }

        #region Interface IDispatcherOperador 

        /// <summary>
        /// Metodo para consultar um operador a partir de seu codigo.
        /// </summary>
        /// <param name="pCodigoOperador">Codigo.</param>
        /// <returns>Entidade de Domínio -> Operador</returns>
        public Operador ConsultarOperador_Codigo(Int32 pCodigoOperador)
        {
            // Null when nothing matches; otherwise only the first row of the first table is
            // mapped.
            Operador operador = null;

            object[] parms = { pCodigoOperador };

            DataSet rs = AcessoTabelasJD.ObterRegistros(DispatcherOperador.PROC_OPERADOR_CONSULTA_CODIGO, ref parms);
            if ((rs.Tables.Count > 0) && (rs.Tables[0].Rows.Count > 0))
            {
                operador = this.PreencherDataSetOperador(rs.Tables[0].Rows[0]);
            }

            return operador;
        }

        /// <summary>
        /// Obter a descrição do operador.
        /// </summary>
        /// <param name="pCodigoOperador">Código do Operador</param>
        /// <returns>Descrição.</returns>
        public String ConsultarDescricaoOperador(Int32 pCodigoOperador)
        {
            // The second slot begins as 80 spaces and the last slot is returned after the call, so
            // an unwritten slot yields those spaces, not an empty string.
            Object[] parms = { pCodigoOperador, String.Empty.PadLeft(80, ' ') };

            AcessoTabelasJD.ObterRegistros(DispatcherOperador.PROC_OPERADOR_CONSULTA_DESCRICAO, ref parms);

            return Convert.ToString(parms[parms.Length - 1]);
        }

        /// <summary>
        /// Metodo para consultar um operador a partir de seu CPF.
        /// </summary>
        /// <param name="pCPF">CPF.</param>
        /// <returns>Colecao de operadores.</returns>
        public Operadores ConsultarOperador_CPF(String pCPF)
        {
            // Returns null rather than an empty Operadores when the CPF matches no row; a CPF
            // matching several rows yields one entry per row.
            Operadores operadores = null;

            object[] parms = { pCPF };

            DataSet rs = AcessoTabelasJD.ObterRegistros(DispatcherOperador.PROC_OPERADOR_CONSULTA_CPF, ref parms);
            if ((rs.Tables.Count > 0) && (rs.Tables[0].Rows.Count > 0))
            {
                operadores = new Operadores();
                foreach (DataRow dr in rs.Tables[0].Rows)
                {
                    operadores.Add(this.PreencherDataSetOperador(dr));
                }
            }

            return operadores;
        }

        /// <summary>
        /// Metodo para consultar os operadores pertencentes a uma carteira gerente.
        /// </summary>
        /// <param name="pCodigoGerente">Codigo do Gerente.</param> 
        /// <param name="pLoginUsuario">Login do Usuario.</param> 
        /// <param name="pSituacao">Situacao do operador.</param>
        /// <returns>Colecao de operadores.</returns>
        public Operadores ConsultarOperador_Usuario(Int32 pCodigoGerente, String pLoginUsuario, 
                                                    TiposCartao.TipoSituacao pSituacao)
        {
            Operadores operadores = null;

            // Slot order is manager code, login, then the situation converted by
            // TiposCartao.ConverterTipoSituacao.
            object[] parms = { pCodigoGerente, pLoginUsuario, TiposCartao.ConverterTipoSituacao(pSituacao) };

            DataSet rs = AcessoTabelasJD.ObterRegistros(DispatcherOperador.PROC_OPERADOR_CONSULTA_USUARIO, ref parms);
            if ((rs.Tables.Count > 0) && (rs.Tables[0].Rows.Count > 0))
            {
                operadores = new Operadores();
                foreach (DataRow dr in rs.Tables[0].Rows)
                {
                    operadores.Add(this.PreencherDataSetOperador(dr));
                }
            }

            return operadores;
        }

        #endregion

        #region Metodos de Inclusão/Exclusão/Alteração e Status

        /// <summary>
        /// Metodo para incluir um operador.
        /// </summary>
        /// <param name="pOpe">Entidade de Domínio -> Operador</param>
        /// <returns>Codigo do operador incluido.</returns>
        public Int32 IncluirOperador(Operador pOpe)
        {
            // Builds one string with each non-blank entry followed by ";", so the list ["a", " ",
            // "b"] gives "a;b;"; blank and whitespace-only entries are dropped, and an empty list
            // leaves the string empty.
            String emails = String.Empty;

            if (pOpe.Email.Count > 0)
            {
                foreach (String email in pOpe.Email)
                {
                    if (!String.IsNullOrWhiteSpace(email))
                    {
                        emails = emails + email + ";";
                    }
                }
            }

            // Twenty values in procedure order, starting with the manager's code, with a fixed "S"
            // after the e-mail string and a trailing 0 placeholder whose slot is read back as the
            // new operator code.
            object[] parms = { 
                pOpe.GerenteOperador.Codigo, 
                pOpe.NomeOperador,                
                pOpe.CPF,
                pOpe.NumeroCertificacao,
                pOpe.EnderecoComercial.CEP, 
                pOpe.EnderecoComercial.Logradouro, 
                pOpe.EnderecoComercial.Numero,
                pOpe.EnderecoComercial.Complemento,
                pOpe.EnderecoComercial.Bairro,
                pOpe.EnderecoComercial.Cidade,
                pOpe.EnderecoComercial.UF,
                pOpe.TelefoneComercial.DDD,
                pOpe.TelefoneComercial.NumeroTelefone,
                pOpe.TelefoneCelular.DDD,
                pOpe.TelefoneCelular.NumeroTelefone,
                emails,
                "S",
                pOpe.CodigoBanco,
                pOpe.DadosCadastro.UsuarioInclusao,
                0
            };

            AcessoTabelasJD.ExecutarRequisicao(DispatcherOperador.PROC_OPERADOR_INCLUIR, ref parms);

            // Returns 0 if the procedure leaves the placeholder unchanged.
            return Convert.ToInt32(parms[parms.Length - 1]);
        }

        /// <summary>
        /// Metodo para alterar um operador.
        /// </summary>
        /// <param name="pOpe">Entidade de Domínio -> Operador</param>
        public void AlterarOperador(Operador pOpe)
        {
            // Same joining rule as IncluirOperador, so a saved list ends with ";" whenever it has
            // any non-blank entry.
            String emails = String.Empty;

            if (pOpe.Email.Count > 0)
            {
                foreach (String email in pOpe.Email)
                {
                    if (!String.IsNullOrWhiteSpace(email))
                    {
                        emails = emails + email + ";";
                    }
                }
            }

            // Nineteen values led by the operator's own code and then its manager's code; CPF is
            // not sent, UsuarioAlteracao takes the place of UsuarioInclusao, and there is no
            // output slot.
            object[] parms = { 
                pOpe.Codigo, 
                pOpe.GerenteOperador.Codigo, 
                pOpe.NomeOperador,
                pOpe.NumeroCertificacao,
                pOpe.EnderecoComercial.CEP, 
                pOpe.EnderecoComercial.Logradouro, 
                pOpe.EnderecoComercial.Numero,
                pOpe.EnderecoComercial.Complemento,
                pOpe.EnderecoComercial.Bairro,
                pOpe.EnderecoComercial.Cidade,
                pOpe.EnderecoComercial.UF,
                pOpe.TelefoneComercial.DDD,
                pOpe.TelefoneComercial.NumeroTelefone,
                pOpe.TelefoneCelular.DDD,
                pOpe.TelefoneCelular.NumeroTelefone,                
                emails,
                "S",
                pOpe.CodigoBanco,
                pOpe.DadosCadastro.UsuarioAlteracao
            };

            AcessoTabelasJD.ExecutarRequisicao(DispatcherOperador.PROC_OPERADOR_ALTERAR, ref parms);
        }

        /// <summary>
        /// Metodo para Alterar o Status de um Operador.
        /// </summary> 
        /// <param name="pCodigoOperador">Codigo do Operador</param>
        /// <param name="pStatus">Codigo do Status -> A ou I</param>
        public void AlterarStatus(Int32 pCodigoOperador, TiposCartao.TipoSituacao pStatus)
        {
            // Sends the code and the situation converted by TiposCartao.ConverterTipoSituacao;
            // nothing is read back.
            object[] prms = { pCodigoOperador, TiposCartao.ConverterTipoSituacao(pStatus) };

            AcessoTabelasJD.ExecutarRequisicao(DispatcherOperador.PROC_OPERADOR_ALTERARSTATUS, ref prms);
        }

        /// <summary>
        /// Metodo para consultar uma lista paginada de Operadores relacionados ao usuario.
        /// </summary>
        /// <param name="pLoginUsuario">Login do Usuario.</param>
        /// <param name="pCodigo">Codigo do operador.</param>
        /// <param name="pCpf">Cpf do operador.</param>
        /// <param name="pFiltroNome">Nome do operador</param>
        /// <param name="pFiltroCidade">Cidade do operador.</param>
        /// <param name="pCodigoMatriz">Matriz do operador.</param>
        /// <param name="pCodigoPromotora">promotora do operador</param>
        /// <param name="pCodigoGerente">gerente do operador.</param>
        /// <param name="pStatus">situacao do operador.</param>
        /// <param name="pStartRow">linha inicial</param>
        /// <param name="pMaxRows">linha final</param>
        /// <returns>Colecao de operadores.</returns>
        public Operadores ConsultarOperador_ListaPaginada(string pLoginUsuario, int pCodigo, string pCpf, String pFiltroNome, String pFiltroCidade,
                                                       String pCodigoMatriz, String pCodigoPromotora, String pCodigoGerente,
                                                       String pStatus, Int32 pStartRow, Int32 pMaxRows)
        {
            Operadores operadores = null;

            // Thirteen slots: the nine filters, the "N" flag asking for rows, start row, max rows
            // and a trailing 0 not read here. Unlike the other lookups, the status filter arrives
            // as a string and is bound without conversion.
            object[] parms = { pLoginUsuario, pCodigo, pCpf, pFiltroNome, pFiltroCidade, pCodigoMatriz,
                pCodigoPromotora, pCodigoGerente, pStatus, "N", pStartRow, pMaxRows, 0 };


            DataSet rs = AcessoTabelasJD.ObterRegistros(DispatcherOperador.PROC_OPERADOR_CONSULTA_PAGINADA_USUARIO, ref parms);
            // Each row of the first table becomes one Operador in the order returned; no table or
            // no rows gives null.
            if ((rs.Tables.Count > 0) && (rs.Tables[0].Rows.Count > 0))
            {
                operadores = new Operadores();
                foreach (DataRow dr in rs.Tables[0].Rows)
                {
                    operadores.Add(this.PreencherDataSetOperador(dr));
                }
            }

            return operadores;
        }

        /// <summary>
        /// Metodo para consultar a qtd de registros da  lista paginada de Todos os Operadores.
        /// </summary>
        /// <param name="pLoginUsuario">Login do Usuario.</param>
        /// <param name="pCodigo">Codigo do operador.</param>
        /// <param name="pCpf">Cpf do operador.</param>
        /// <param name="pFiltroNome">Nome do operador</param>
        /// <param name="pFiltroCidade">Cidade do operador.</param>
        /// <param name="pCodigoMatriz">Matriz do operador.</param>
        /// <param name="pCodigoPromotora">promotora do operador</param>
        /// <param name="pCodigoGerente">gerente do operador.</param>
        /// <param name="pStatus">situacao do operador.</param>
        /// <returns>Quantidade de registros.</returns>
        public int ConsultarOperador_QtdListaPaginada(string pLoginUsuario, int pCodigo, string pCpf, String pFiltroNome, String pFiltroCidade,
                                                       String pCodigoMatriz, String pCodigoPromotora, String pCodigoGerente, String pStatus)
        {
            // Same thirteen-slot layout with the "S" flag and zero paging values; the total comes
            // back in the last slot, so a filter matching 120 operators returns 120 whatever page
            // size the list call uses.
            object[] parms = { pLoginUsuario, pCodigo, pCpf, pFiltroNome, pFiltroCidade, pCodigoMatriz, pCodigoPromotora, pCodigoGerente, pStatus,
                "S", 0, 0, 0 };

            AcessoTabelasJD.ExecutarRequisicao(DispatcherOperador.PROC_OPERADOR_CONSULTA_PAGINADA_USUARIO, ref parms);

            return Convert.ToInt32(parms[parms.Length - 1]);
        }

        /// <summary>
        /// Metodo privado para converter o registro do DR em um objeto de operador.
        /// </summary>
        /// <param name="dr">Registro do datarow a ser convertido.</param>
        /// <returns>Entidade DML -> Operador</returns>
        private Operador PreencherDataSetOperador(DataRow dr)
        {
            Operador operador = new Operador();
            // Both manager and operator codes pass through Caracter.StrZ with the argument 6
            // before being stored.
            operador.GerenteOperador.Codigo = Caracter.StrZ(Convert.ToString(dr["OPCODGER"]), 6);
            operador.Codigo = Caracter.StrZ(Convert.ToString(dr["OPCODOPE"]), 6);
            operador.NomeOperador = Convert.ToString(dr["OPNOMEOPE"]);
            operador.CPF = Convert.ToString(dr["OPCPF"]);
            operador.NumeroCertificacao = Convert.ToString(dr["OPNROCERT"]);
            operador.EnderecoComercial.CEP = Convert.ToString(dr["OPCEPCOM"]);
            operador.EnderecoComercial.Logradouro = Convert.ToString(dr["OPENDCOM"]);
            operador.EnderecoComercial.Numero = Convert.ToString(dr["OPNRENDCOM"]);
            operador.EnderecoComercial.Complemento = Convert.ToString(dr["OPCMPLTOCOM"]);
            operador.EnderecoComercial.Bairro = Convert.ToString(dr["OPBAICOM"]);
            operador.EnderecoComercial.Cidade = Convert.ToString(dr["OPCIDCOM"]);
            operador.EnderecoComercial.UF = Convert.ToString(dr["OPUFCOM"]);
            operador.TelefoneComercial.DDD = Convert.ToString(dr["OPDDDCOM"]);
            operador.TelefoneComercial.NumeroTelefone = Convert.ToString(dr["OPFONECOM"]);
            operador.TelefoneCelular.DDD = Convert.ToString(dr["OPDDDCEL"]);
            operador.TelefoneCelular.NumeroTelefone = Convert.ToString(dr["OPFONECEL"]);
            // Splitting the stored "a;b;" gives ["a", "b", ""], so the list carries a trailing
            // empty entry; the next save drops it again because blank entries are skipped when
            // joining.
            String[] emails = Convert.ToString(dr["OPEMAIL"]).Split(';');
            operador.Email = emails.ToList<String>();
            // True only when OPATIVO equals Constantes.CondicaoSim; any other value reads as
            // false.
            operador.Ativo = Convert.ToString(dr["OPATIVO"]) == Constantes.CondicaoSim;
            operador.CodigoBanco = Convert.ToString(dr["OPCODEXT"]);
            operador.DadosCadastro.DataDeCadastro = Convert.ToDateTime(dr["OPDTCAD"]);
            operador.DadosCadastro.UsuarioInclusao = Convert.ToString(dr["OPUSUCAD"]);
            operador.DadosCadastro.DataDeAlteracao = Convert.ToDateTime(dr["OPDTALT"]);
            operador.DadosCadastro.UsuarioAlteracao = Convert.ToString(dr["OPUSUALT"]);

            return operador;
        }
        #endregion

        #region ExteriorCSV Interface
        /// <summary>
        /// Returns the procedure's DataSet unchanged for CSV export; rows are not mapped to
        /// Operador.
        /// </summary>
        public DataSet GetDataSetToCSV(String pLoginUsuario)
        {
            object[] parms = { pLoginUsuario };

            return AcessoTabelasJD.ObterRegistros(PROC_OPERADOR_DATASET_CSV, ref parms);
        }
        #endregion
    }
}
