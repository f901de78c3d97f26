/*
 * Maps matrix records between the database and the Matriz domain entity by calling named stored
 * procedures through AcessoTabelasJD with positional object arrays. Queries read the first table
 * of the returned DataSet and turn rows into Matriz objects through PreencherDataSetMatriz, so
 * every read path depends on the column names that method expects. Inserts, descriptions and
 * paginated counts put a trailing slot in the parameter array and read that last slot back after
 * the call as their result. The class itself declares no fields besides the procedure-name
 * constants.
 */
using System;
using System.Data;
using TELVOVIO.Util;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.Modulos.DML;
using TELVOVIO.BPOPadrao.Interfaces;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Implements the matrix lookups and writes of IDispatcherMatriz plus the raw CSV export of
    /// IExtrairDadosCSV, on top of DispatcherBaseJD.
    /// </summary>
    class DispatcherMatriz: DispatcherBaseJD, IDispatcherMatriz, IExtrairDadosCSV
    {
        /// <summary>
        /// Each method builds a plain object array with no parameter names, so the order and count
        /// of its values must match the procedure named here, since values are matched by position.
        /// </summary>
        private const string PROC_MATRIZ_CONSULTA_CODIGO = "JD_SP_MATRIZCONSULTA_CODIGO_V1";
        private const string PROC_MATRIZ_CONSULTA_DESCRICAO = "JD_SP_MATRIZCONSULTA_DESCRICAO";
        private const string PROC_MATRIZ_CONSULTA_CNPJ = "JD_SP_MATRIZCONSULTA_CNPJ";
        private const string PROC_MATRIZ_CONSULTA_USUARIO = "JD_SP_MATRIZCONSULTA_USUARIO_V1";

        private const string PROC_MATRIZ_CONSULTA_OPERADOR = "JD_SP_MATRIZCONSULTA_OPERADOR";
        private const string PROC_MATRIZ_CONSULTA_PROMOTORA = "JD_SP_MATRIZCONSULTA_PROMOTORA";

        private const string PROC_MATRIZ_INCLUIR = "JD_SP_MATRIZINCLUIR_V1";
        private const string PROC_MATRIZ_ALTERAR = "JD_SP_MATRIZALTERAR_V1";
        private const string PROC_MATRIZ_ALTERARSTATUS = "JD_SP_MATRIZ_ALTERARSTATUS";

        /// <summary>
        /// Serves both ConsultarMatriz_ListaPaginada and ConsultarMatriz_QtdListaPaginada; the "N"
        /// or "S" flag in the fifth slot selects a page of rows or a record count.
        /// </summary>
        private const string PROC_MATRIZ_CONSULTA_PAGINADA_USUARIO = "JD_SP_MATRIZCONSULTA_PAG_USUARIO_V2";
        /// <summary>
        /// Used only by GetDataSetToCSV, whose DataSet goes back to the caller without any mapping.
        /// </summary>
        private const string PROC_MATRIZ_DATASET_CSV = "JD_SP_MATRIZ_DATASET_CSV_V1";

        public DispatcherMatriz()
        {
        }

        #region Interface IDispatcherMatriz 

        /// <summary>
        /// Metodo para consultar uma matriz a partir de seu codigo.
        /// </summary>
        /// <param name="pCodigoMatriz">Codigo.</param>
        /// <returns>Entidade de Domínio -> Matriz</returns>
        public DML.Matriz ConsultarMatriz_Codigo(Int32 pCodigoMatriz)
        {
            // Stays null when the procedure returns no table or no rows, so callers must test for
            // null rather than expect an empty entity.
            DML.Matriz matriz = null;

            object[] parms = {pCodigoMatriz};

            DataSet rs = AcessoTabelasJD.ObterRegistros(DispatcherMatriz.PROC_MATRIZ_CONSULTA_CODIGO, ref parms);
            // Only the first row of the first table is mapped; any further rows are ignored.
            if ((rs.Tables.Count > 0) && (rs.Tables[0].Rows.Count > 0))
            {
                matriz = this.PreencherDataSetMatriz(rs.Tables[0].Rows[0]);
            }

            return matriz;
        }
        /// <summary>
        /// Metodo para consultar a descricao da matriz.
        /// </summary>
        /// <param name="pCodigoMatriz">Codigo da matriz.</param>
        /// <returns>A descrição da matriz.</returns>
        public String ConsultarDescricaoMatriz(Int32 pCodigoMatriz)
        {
            // The second slot starts as 80 spaces; after the call the last slot is converted and
            // returned, so if the procedure does not write it back the caller receives those 80
            // spaces.
            Object[] parms = { pCodigoMatriz, String.Empty.PadLeft(80, ' ') };

            // The returned DataSet is discarded; only the value left in parms matters.
            AcessoTabelasJD.ObterRegistros(DispatcherMatriz.PROC_MATRIZ_CONSULTA_DESCRICAO, ref parms);

            return Convert.ToString(parms[parms.Length - 1]);
        }


        /// <summary>
        /// Metodo para consultar matriz por codigo do operador do cartao
        /// </summary>
        /// <param name="pCodigoOperador">Codigo do operador.</param>
        /// <returns>Entidade de Domínio -> Matriz</returns>
        public DML.Matriz ConsultarMatriz_Operador(Int32 pCodigoOperador)
        {
            DML.Matriz matriz = null;

            object[] parms = { pCodigoOperador };

            // Same single-row mapping as ConsultarMatriz_Codigo, keyed by the operator code
            // instead of the matrix code.
            DataSet rs = AcessoTabelasJD.ObterRegistros(DispatcherMatriz.PROC_MATRIZ_CONSULTA_OPERADOR, ref parms);
            if ((rs.Tables.Count > 0) && (rs.Tables[0].Rows.Count > 0))
            {
                matriz = this.PreencherDataSetMatriz(rs.Tables[0].Rows[0]);
            }

            return matriz;
        }


        /// <summary>
        /// Metodo para consultar matriz por codigo da promotora
        /// </summary>
        /// <param name="pCodigoPromotora"> Codigo </param>
        /// <returns>Entidade de Domínio -> Matriz </returns>
        public DML.Matriz ConsultarMatriz_Promotora(Int32 pCodigoPromotora)
        {
            DML.Matriz matriz = null;

            object[] parms = { pCodigoPromotora };

            // Same single-row mapping as ConsultarMatriz_Codigo, keyed by the promotora code.
            DataSet rs = AcessoTabelasJD.ObterRegistros(DispatcherMatriz.PROC_MATRIZ_CONSULTA_PROMOTORA, ref parms);
            if ((rs.Tables.Count > 0) && (rs.Tables[0].Rows.Count > 0))
            {
                matriz = this.PreencherDataSetMatriz(rs.Tables[0].Rows[0]);
            }

            return matriz;
        }

        /// <summary>
        /// Metodo para consultar as matrizes a partir do CNPJ.
        /// </summary>
        /// <param name="pCNPJ">CNPJ.</param>
        /// <returns>Colecao de matrizes.</returns>
        public Matrizes ConsultarMatriz_CNPJ(String pCNPJ)
        {
            // Null, not an empty Matrizes, when the CNPJ matches nothing; with matches, every row
            // of the first table becomes one entry in row order.
            Matrizes matrizes = null;

            object[] parms = { pCNPJ };

            DataSet rs = AcessoTabelasJD.ObterRegistros(DispatcherMatriz.PROC_MATRIZ_CONSULTA_CNPJ, ref parms);
            if ((rs.Tables.Count > 0) && (rs.Tables[0].Rows.Count > 0))
            {
                matrizes = new Matrizes();
                foreach (DataRow dr in rs.Tables[0].Rows)
                {
                    matrizes.Add(this.PreencherDataSetMatriz(dr));
                }
            }

            return matrizes;
        }

        /// <summary>
        /// Metodo para consultar a lista de matrizes relacionadas ao usuario.
        /// </summary>
        /// <param name="pLoginUsuario">Codigo do Usuario.</param>
        /// <param name="pSituacao">Situacao da matriz.</param>
        /// <returns>Colecao de matrizes.</returns>
        public Matrizes ConsultarMatriz_Usuario(String pLoginUsuario, TiposCartao.TipoSituacao pSituacao)
        {
            Matrizes matrizes = null;

            // The situation enum is converted by TiposCartao.ConverterTipoSituacao before binding,
            // the same conversion AlterarStatus uses.
            object[] parms = { pLoginUsuario, TiposCartao.ConverterTipoSituacao(pSituacao) };

            DataSet rs = AcessoTabelasJD.ObterRegistros(DispatcherMatriz.PROC_MATRIZ_CONSULTA_USUARIO, ref parms);
            if ((rs.Tables.Count > 0) && (rs.Tables[0].Rows.Count > 0))
            {
                matrizes = new Matrizes();
                foreach (DataRow dr in rs.Tables[0].Rows)
                {
                    matrizes.Add(this.PreencherDataSetMatriz(dr));
                }
            }

            return matrizes;
        }

        #endregion

        #region Metodos de Inclusão/Exclusão/Alteração e Status

        /// <summary>
        /// Metodo para incluir uma matriz.
        /// </summary>
        /// <param name="pMatr">Entidade de Domínio -> Matriz</param>
        /// <returns>Codigo da matriz incluida.</returns>
        public Int32 IncluirMatriz(DML.Matriz pMatr)
        {
            // Twenty-two positional values: the twenty-one matrix fields followed by a 0
            // placeholder whose slot is read back below as the new code. The boolean goes out as
            // "S" or "N", and TipoConta as its Int32 value, which PreencherDataSetMatriz casts
            // back to TipoContaBancaria.
            object[] parms = { 
                pMatr.NomeMatriz, 
                pMatr.CNPJ, 
                pMatr.EnderecoComercial.CEP, 
                pMatr.EnderecoComercial.Logradouro, 
                pMatr.EnderecoComercial.Numero,
                pMatr.EnderecoComercial.Complemento,
                pMatr.EnderecoComercial.Bairro,
                pMatr.EnderecoComercial.Cidade,
                pMatr.EnderecoComercial.UF,
                pMatr.TelefoneComercial.DDD,
                pMatr.TelefoneComercial.NumeroTelefone,
                pMatr.TelefoneCelular.DDD,
                pMatr.TelefoneCelular.NumeroTelefone,
                pMatr.Email,
                pMatr.SeparaProdutosPorLoja ? "S" : "N",
                pMatr.DadosCadastro.UsuarioInclusao,
                (Int32)pMatr.Conta.TipoConta,
                pMatr.Conta.Banco,
                pMatr.Conta.Agencia,
                pMatr.Conta.ContaCorrente,
                pMatr.Conta.DVContaCorrente,
                0};

            AcessoTabelasJD.ExecutarRequisicao(DispatcherMatriz.PROC_MATRIZ_INCLUIR, ref parms);

            // Returns 0 if the procedure leaves the placeholder untouched.
            return Convert.ToInt32(parms[parms.Length - 1]);
        }

        /// <summary>
        /// Metodo para alterar uma matriz.
        /// </summary>
        /// <param name="pMatr">Entidade de Domínio -> Matriz</param>
        public void AlterarMatriz(DML.Matriz pMatr)
        {
            // Starts with Codigo instead of sending CNPJ, and records UsuarioAlteracao where the
            // insert sends UsuarioInclusao; there is no output slot, so 21 values are sent and
            // nothing is read back.
            object[] parms = { 
                pMatr.Codigo, 
                pMatr.NomeMatriz, 
                pMatr.EnderecoComercial.CEP, 
                pMatr.EnderecoComercial.Logradouro, 
                pMatr.EnderecoComercial.Numero,
                pMatr.EnderecoComercial.Complemento,
                pMatr.EnderecoComercial.Bairro,
                pMatr.EnderecoComercial.Cidade,
                pMatr.EnderecoComercial.UF,
                pMatr.TelefoneComercial.DDD,
                pMatr.TelefoneComercial.NumeroTelefone,
                pMatr.TelefoneCelular.DDD,
                pMatr.TelefoneCelular.NumeroTelefone,
                pMatr.Email,
                pMatr.SeparaProdutosPorLoja ? "S" : "N",
                pMatr.DadosCadastro.UsuarioAlteracao,
                (Int32)pMatr.Conta.TipoConta,
                pMatr.Conta.Banco,
                pMatr.Conta.Agencia,
                pMatr.Conta.ContaCorrente,
                pMatr.Conta.DVContaCorrente};

            AcessoTabelasJD.ExecutarRequisicao(DispatcherMatriz.PROC_MATRIZ_ALTERAR, ref parms);
        }


        /// <summary>
        /// Metodo para Alterar o Status de uma Matriz Hierarquica
        /// </summary> 
        /// <param name="pCodigoMatriz">Codigo da Matriz</param>
        /// <param name="pStatus">Codigo do Status -> A ou I</param>
        public void AlterarStatus(Int32 pCodigoMatriz, TiposCartao.TipoSituacao pStatus)
        {
            // Sends the code and the converted situation; nothing is read back from the array.
            object[] prms = { pCodigoMatriz, TiposCartao.ConverterTipoSituacao(pStatus) };

            AcessoTabelasJD.ExecutarRequisicao(DispatcherMatriz.PROC_MATRIZ_ALTERARSTATUS, ref prms);
        }

        /// <summary>
        /// Metodo para consultar uma lista paginada de Matriz relacionadas ao usuario.
        /// </summary>
        /// <param name="pLoginUsuario">Login do Usuario.</param>
        /// <param name="pCodigo">Codigo da matriz.</param>
        /// <param name="pFiltroNome">Nome da matriz</param>
        /// <param name="pFiltroCidade">Cidade da matriz.</param>
        /// <param name="pStartRow">linha inicial</param>
        /// <param name="pMaxRows">linha final</param>
        /// <returns>Colecao de matrizes.</returns>
        public Matrizes ConsultarMatriz_ListaPaginada(String pLoginUsuario, int pCodigo, String pFiltroNome, String pFiltroCidade,
                                                      int pStartRow, int pMaxRows)
        {
            Matrizes matrizes = null;

            // Eight slots: login, code, name filter, city filter, the "N" flag that asks for rows,
            // start row, max rows and a trailing 0 that this method never reads.
            object[] parms = { pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade,"N", pStartRow, pMaxRows, 0 };

            DataSet rs = AcessoTabelasJD.ObterRegistros(DispatcherMatriz.PROC_MATRIZ_CONSULTA_PAGINADA_USUARIO, ref parms);
            // No table or no rows gives null; otherwise each row of the page becomes one Matriz in
            // the order returned.
            if ((rs.Tables.Count > 0) && (rs.Tables[0].Rows.Count > 0))
            {
                matrizes = new Matrizes();
                foreach (DataRow dr in rs.Tables[0].Rows)
                {
                    matrizes.Add(this.PreencherDataSetMatriz(dr));
                }
            }

            return matrizes;
        }

        /// <summary>
        /// Metodo para consultar a qtd de registros da  lista paginada de Matriz relacionadas ao usuario.
        /// </summary>
        /// <param name="pLoginUsuario">Login do Usuario.</param>
        /// <param name="pCodigo">Codigo da matriz.</param>
        /// <param name="pFiltroNome">Nome da matriz</param>
        /// <param name="pFiltroCidade">Cidade da matriz.</param>
        /// <returns>Quantidade de registros.</returns>
        public int ConsultarMatriz_QtdListaPaginada(String pLoginUsuario, int pCodigo, String pFiltroNome, String pFiltroCidade)
        {
            // Same eight-slot layout as the list call but with the "S" flag and zero paging
            // values; the count comes back in the last slot. For example, if the filters match 37
            // matrices the call leaves 37 there and this returns 37, whatever page size the list
            // call uses.
            object[] parms = { pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade, "S", 0, 0, 0 };

            AcessoTabelasJD.ExecutarRequisicao(DispatcherMatriz.PROC_MATRIZ_CONSULTA_PAGINADA_USUARIO, ref parms);

            return Convert.ToInt32(parms[parms.Length - 1]);
        }

        /// <summary>
        /// Metodo privado para converter o registro do DR em um objeto de matriz.
        /// </summary>
        /// <param name="dr">Registro do datarow a ser convertido.</param>
        /// <returns>Entidade DML -> Matriz</returns>
        private Matriz PreencherDataSetMatriz(DataRow dr)
        {
            Matriz matriz = new Matriz();
            // The code column goes through Caracter.StrZ with the argument 6 before being stored.
            matriz.Codigo = Caracter.StrZ(Convert.ToString(dr["MACODMAT"]), 6);
            matriz.NomeMatriz = Convert.ToString(dr["MANOMEMAT"]);
            matriz.CNPJ = Convert.ToString(dr["MACNPJ"]);
            matriz.EnderecoComercial.CEP = Convert.ToString(dr["MACEPCOM"]);
            matriz.EnderecoComercial.Logradouro = Convert.ToString(dr["MAENDCOM"]);
            matriz.EnderecoComercial.Numero = Convert.ToString(dr["MANRENDCOM"]);
            matriz.EnderecoComercial.Complemento = Convert.ToString(dr["MACMPLTOCOM"]);
            matriz.EnderecoComercial.Bairro = Convert.ToString(dr["MABAICOM"]);
            matriz.EnderecoComercial.Cidade = Convert.ToString(dr["MACIDCOM"]);
            matriz.EnderecoComercial.UF = Convert.ToString(dr["MAUFCOM"]);
            matriz.TelefoneComercial.DDD = Convert.ToString(dr["MADDDCOM"]);
            matriz.TelefoneComercial.NumeroTelefone = Convert.ToString(dr["MAFONECOM"]);
            matriz.TelefoneCelular.DDD = Convert.ToString(dr["MADDDCEL"]);
            matriz.TelefoneCelular.NumeroTelefone = Convert.ToString(dr["MAFONECEL"]);
            matriz.Email = Convert.ToString(dr["MAEMAIL"]);
            // Flag columns are true only when the text equals Constantes.CondicaoSim; any other
            // value reads as false.
            matriz.SeparaProdutosPorLoja = Convert.ToString(dr["MAPRODLOJA"]) == Constantes.CondicaoSim;
            matriz.PossuiCampanhas = Convert.ToString(dr["MACAMPANHAS"]) == Constantes.CondicaoSim;
            matriz.Ativo = Convert.ToString(dr["MAATIVO"]) == Constantes.CondicaoSim;
            matriz.DadosCadastro.DataDeCadastro = Convert.ToDateTime(dr["MADTCAD"]);
            matriz.DadosCadastro.UsuarioInclusao = Convert.ToString(dr["MAUSUCAD"]);
            matriz.DadosCadastro.DataDeAlteracao = Convert.ToDateTime(dr["MADTALT"]);
            matriz.DadosCadastro.UsuarioAlteracao = Convert.ToString(dr["MAUSUALT"]);
            // The stored integer is cast straight to TipoContaBancaria, so a number outside the
            // enum still yields an enum value instead of an exception.
            matriz.Conta.TipoConta = (TipoContaBancaria)Convert.ToInt32(dr["MATPCONTA"]);
            // The four bank-account columns may be DBNull; in that case the matching Conta
            // property keeps whatever value a new Matriz gives it.
            if (dr["MABANCOCC"] != DBNull.Value) matriz.Conta.Banco = Convert.ToString(dr["MABANCOCC"]);
            if (dr["MAAGENCIACC"] != DBNull.Value) matriz.Conta.Agencia = Convert.ToString(dr["MAAGENCIACC"]);
            if (dr["MACONTACC"] != DBNull.Value) matriz.Conta.ContaCorrente = Convert.ToString(dr["MACONTACC"]);
            if (dr["MADVCONTACC"] != DBNull.Value) matriz.Conta.DVContaCorrente = Convert.ToString(dr["MADVCONTACC"]);

            return matriz;
        }
        #endregion

        #region Interface IExtrairDadosCSV

        /// <summary>
        /// Returns the procedure's DataSet as is, with no row mapping, leaving the CSV layout to
        /// the caller.
        /// </summary>
        public DataSet GetDataSetToCSV(String pLoginUsuario)
        {
            object[] parms = { pLoginUsuario};

            return  AcessoTabelasJD.ObterRegistros(PROC_MATRIZ_DATASET_CSV, ref parms);
        }
        #endregion
    }
}
