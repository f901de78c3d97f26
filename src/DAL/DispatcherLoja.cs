/*
 * Reads and maintains store records through stored procedures run by AcessoTabelasJD. Every query
 * that returns stores calls one procedure with a positional parameter array and maps each row
 * through PreencherDataSetLoja, so all of those procedures must return the same column set; each
 * gives null, not an empty collection, when the first table has no rows. IncluirLoja, AlterarLoja
 * and AlterarStatus write, and IncluirLoja returns the new code from the array's last slot. The
 * paginated listing and its count share one procedure, told apart by an "N"/"S" flag, and should
 * get the same filters so the count matches the pages.
 */
using System;
using TELVOVIO.BPOCartao.DML;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    class DispatcherLoja : DispatcherBaseJD, TELVOVIO.BPOPadrao.Interfaces.IExtrairDadosCSV, IDispatcherLoja
    {
        private const string PROC_LOJA_CONSULTA_CODIGO = "JD_SP_LOJACONSULTA_CODIGO";
        private const string PROC_LOJA_CONSULTA_DESCRICAO = "JD_SP_LOJACONSULTA_DESCRICAO";
        private const string PROC_LOJA_CONSULTA_CNPJ = "JD_SP_LOJACONSULTA_CNPJ";
        private const string PROC_LOJA_CONSULTA_USUARIO = "JD_SP_LOJACONSULTA_USUARIO";
        private const string PROC_LOJA_PRODUTO_CONSULTA_USUARIO = "JD_SP_LOJAPRODUTOCONSULTA_USUARIO_V2";
        private const string PROC_LOJA_PRODUTO_CONSULTA_OPERADOR = "JD_SP_LOJAPRODUTOCONSULTA_OPERADOR";
        private const string PROC_LOJA_CONSULTA_PROMOTORA = "JD_SP_LOJACONSULTA_PROMOTORA";
        private const string PROC_LOJA_DATASET_CSV = "JD_SP_LOJA_DATASET_CSV_V1";
        private const string PROC_LOJA_INCLUIR = "JD_SP_LOJA_INCLUIR";
        private const string PROC_LOJA_ALTERAR = "JD_SP_LOJA_ALTERAR";
        private const string PROC_LOJA_ALTERARSTATUS = "JD_SP_LOJA_ALTERARSTATUS";
        private const string PROC_LOJA_CONSULTA_PAGINADA_USUARIO = "JD_SP_LOJACONSULTA_PAG_USUARIO";

        /// <summary>
        /// Construtor
        /// </summary>
        public DispatcherLoja()
        {
        }

        /// <summary>
        /// Função que busca uma Loja pelo Código da Loja
        /// </summary>
        /// <param name="pCodigoLoja">Código da Loja</param>
        public TELVOVIO.BPOCartao.DML.Loja ConsultarLoja_Codigo(Int32 pCodigoLoja)
        {
            TELVOVIO.BPOCartao.DML.Loja loja = null;
            object[] opcoes = new object[] { pCodigoLoja };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_LOJA_CONSULTA_CODIGO, ref opcoes);

            // Both checks are needed because a DataSet with no tables would make Tables[0] throw;
            // if several rows match the code, only the first is used.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                loja = PreencherDataSetLoja(ds.Tables[0].Rows[0]);
            }

            return loja;
        }

        public string ConsultarDescricaoLoja(int pCodigoLoja)
        {
            // The second entry is an 80-space string placed in the output slot; after the call the
            // method returns whatever that last slot holds, and the DataSet from ObterRegistros is
            // discarded.
            object[] parametros = new object[] { pCodigoLoja, "".PadLeft(80, ' ') };
            AcessoTabelasJD.ObterRegistros(PROC_LOJA_CONSULTA_DESCRICAO, ref parametros);
            return Convert.ToString(parametros[parametros.Length - 1]);
        }

        /// <summary>
        /// Função que busca uma Loja pelo CNPJ
        /// </summary>
        /// <param name="pCNPJ">CNPJ</param>
        public TELVOVIO.BPOCartao.DML.Lojas ConsultarLoja_CNPJ(string pCNPJ)
        {
            TELVOVIO.BPOCartao.DML.Lojas lojas = null;
            object[] parametros = new object[] { pCNPJ };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_LOJA_CONSULTA_CNPJ, ref parametros);

            // Every matching row becomes a Loja, so one CNPJ can yield several stores; with no
            // match the result is null.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                lojas = new DML.Lojas();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    lojas.Add(PreencherDataSetLoja(dr));
                }
            }

            return lojas;
        }

        /// <summary>
        /// Função que busca Todas as Lojas de um Usuario
        /// </summary>
        /// <param name="pCodigoOperador">Código do Operador</param>
        /// <param name="pLoginUsuario">Login do Usuario</param>
        /// <param name="pSituacao">Situação</param>
        public TELVOVIO.BPOCartao.DML.Lojas ConsultarLoja_Usuario(int pCodigoOperador, string pLoginUsuario, TiposCartao.TipoSituacao pSituacao)
        {
            TELVOVIO.BPOCartao.DML.Lojas lojas = null;
            // The situation enum goes through TiposCartao.ConverterTipoSituacao and is sent third,
            // after operator code and login.
            object[] parametros = new object[] { pCodigoOperador, pLoginUsuario, TiposCartao.ConverterTipoSituacao(pSituacao) };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_LOJA_CONSULTA_USUARIO, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                lojas = new DML.Lojas();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    lojas.Add(PreencherDataSetLoja(dr));
                }
            }

            return lojas;
        }

        /// <summary>
        /// Função que Lista as Lojas de um Operador
        /// </summary>
        /// <param name="pCodigoOperador">Código da Operadora</param>
        /// <param name="pLoginUsuario">Login do Usuario</param>
        public TELVOVIO.BPOCartao.DML.Lojas ConsultarLojaProdutos_Operador(int pCodigoOperador, string pLoginUsuario)
        {
            TELVOVIO.BPOCartao.DML.Lojas lojas = null;
            // Operator code is sent before login here, whereas ConsultarLojaProdutos_Usuario sends
            // login first.
            object[] parametros = new object[] { pCodigoOperador, pLoginUsuario };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_LOJA_PRODUTO_CONSULTA_OPERADOR, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                lojas = new DML.Lojas();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    lojas.Add(PreencherDataSetLoja(dr));
                }
            }

            return lojas;
        }

        /// <summary>
        /// Função que Lista as Lojas de uma Promotora
        /// </summary>
        /// <param name="pCodigoPromotora">Código da Promotora</param>
        public TELVOVIO.BPOCartao.DML.Lojas ConsultarLojasPromotora(int pCodigoPromotora)
        {
            TELVOVIO.BPOCartao.DML.Lojas lojas = null;
            object[] parametros = new object[] { pCodigoPromotora };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_LOJA_CONSULTA_PROMOTORA, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                lojas = new DML.Lojas();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    lojas.Add(PreencherDataSetLoja(dr));
                }
            }

            return lojas;
        }

        /// <summary>
        /// Função que Lista as Lojas ATIVO de um Usuário e dos Produtos
        /// </summary>
        public TELVOVIO.BPOCartao.DML.Lojas ConsultarLojaProdutos_Usuario(string pLoginUsuario, int pCodigoPromotora)
        {
            TELVOVIO.BPOCartao.DML.Lojas lojas = null;
            // The V2 procedure gets login first and promoter code second.
            object[] parametros = new object[] { pLoginUsuario, pCodigoPromotora };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_LOJA_PRODUTO_CONSULTA_USUARIO, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                lojas = new DML.Lojas();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    lojas.Add(PreencherDataSetLoja(dr));
                }
            }

            return lojas;
        }

        /// <summary>
        /// Every nested object of pLoja (OperadorLoja, EnderecoComercial, TelefoneComercial,
        /// TelefoneCelular, DadosCadastro) is dereferenced while the array is built, so a null one
        /// throws NullReferenceException before the database is called.
        /// </summary>
        public int IncluirLoja(Loja pLoja)
        {
            // Person type is converted by Tipos.ConverterTipoPessoa, and the two boolean flags are
            // sent as "S" or "N"; PreencherDataSetLoja reads flags back by comparing with
            // Constantes.CondicaoSim. The trailing 0 is the output slot and must stay last.
            var parametros = new object[] {
                    pLoja.OperadorLoja.Codigo,
                    pLoja.NomeLoja,
                    TELVOVIO.BPOPadrao.DML.Tipos.ConverterTipoPessoa( pLoja.TipoPessoa),
                    pLoja.CNPJ,
                    pLoja.Porte,
                    pLoja.SituacaoCadastral,
                    pLoja.Observacao,
                    pLoja.EnderecoComercial.CEP,
                    pLoja.EnderecoComercial.Logradouro,
                    pLoja.EnderecoComercial.Numero,
                    pLoja.EnderecoComercial.Complemento,
                    pLoja.EnderecoComercial.Bairro,
                    pLoja.EnderecoComercial.Cidade,
                    pLoja.EnderecoComercial.UF,
                    pLoja.TelefoneComercial.DDD,
                    pLoja.TelefoneComercial.NumeroTelefone,
                    pLoja.TelefoneCelular.DDD,
                    pLoja.TelefoneCelular.NumeroTelefone,
                    pLoja.Email,
                    pLoja.NomeBeneficiario,
                    pLoja.CGCBeneficiario,
                    pLoja.NumeroBanco,
                    pLoja.NumeroAgencia,
                    pLoja.NumeroDVAgencia,
                    pLoja.NumeroConta,
                    pLoja.NumeroDVConta,
                    pLoja.LojaBalcao ? "S":"N",
                    pLoja.BloqueiaNaoPerturbe ? "S" : "N",
                    pLoja.DadosCadastro.UsuarioInclusao,
                    0
                };

            AcessoTabelasJD.ExecutarRequisicao(PROC_LOJA_INCLUIR, ref parametros);

            // Returns the new store code written into the last slot, or 0 if nothing was written.
            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }

        /// <summary>
        /// The store is identified by pLoja.Codigo, sent first. TipoPessoa and CNPJ are not sent,
        /// so this method cannot change them, while PossuiAcessoScore and CodigoPlano are sent here
        /// but not by IncluirLoja. UsuarioAlteracao is recorded instead of UsuarioInclusao, and
        /// there is no output slot.
        /// </summary>
        public void AlterarLoja(Loja pLoja)
        {
            var parametros = new object[] {
                pLoja.Codigo,
                pLoja.OperadorLoja.Codigo,
                pLoja.NomeLoja,
                pLoja.Porte,
                pLoja.SituacaoCadastral,
                pLoja.Observacao,
                pLoja.EnderecoComercial.CEP,
                pLoja.EnderecoComercial.Logradouro,
                pLoja.EnderecoComercial.Numero,
                pLoja.EnderecoComercial.Complemento,
                pLoja.EnderecoComercial.Bairro,
                pLoja.EnderecoComercial.Cidade,
                pLoja.EnderecoComercial.UF,
                pLoja.TelefoneComercial.DDD,
                pLoja.TelefoneComercial.NumeroTelefone,
                pLoja.TelefoneCelular.DDD,
                pLoja.TelefoneCelular.NumeroTelefone,
                pLoja.Email,
                pLoja.NomeBeneficiario,
                pLoja.CGCBeneficiario,
                pLoja.NumeroBanco,
                pLoja.NumeroAgencia,
                pLoja.NumeroDVAgencia,
                pLoja.NumeroConta,
                pLoja.NumeroDVConta,
                pLoja.PossuiAcessoScore ? "S" : "N",
                pLoja.CodigoPlano,
                pLoja.LojaBalcao ? "S":"N",
                pLoja.BloqueiaNaoPerturbe ? "S" : "N",
                pLoja.DadosCadastro.UsuarioAlteracao
            };

            AcessoTabelasJD.ExecutarRequisicao(PROC_LOJA_ALTERAR, ref parametros);
        }

        /// <summary>
        /// Changes only the situation of one store, converted the same way as in
        /// ConsultarLoja_Usuario.
        /// </summary>
        public void AlterarStatus(int pCodigoLoja, TiposCartao.TipoSituacao pStatus)
        {
            var parametros = new object[] { 
                pCodigoLoja,
                TiposCartao.ConverterTipoSituacao(pStatus)
            };

            AcessoTabelasJD.ExecutarRequisicao(PROC_LOJA_ALTERARSTATUS, ref parametros);
        }

        /// <summary>
        /// Returns one page of stores matching the filters; pStartRow and pMaxRows go straight to
        /// the procedure, which decides how rows are counted and bounded.
        /// </summary>
        public TELVOVIO.BPOCartao.DML.Lojas ConsultarLoja_ListaPaginada(
            string pLoginUsuario,
            int pCodigo,
            string pCpfCnpj,
            string pFiltroNome,
            string pFiltroCidade,
            string pCodigoMatriz,
            string pCodigoPromotora,
            string pCodigoGerente,
            string pCodigoOperador,
            string pStatus,
            int pStartRow,
            int pMaxRows)
        {
            TELVOVIO.BPOCartao.DML.Lojas lojas = null;

            // The "N" flag in the eleventh position asks for rows rather than a count, and the
            // trailing 0 fills the output slot that the count method reads; the layout must match
            // ConsultarLoja_QtdListaPaginada entry for entry.
            var parametros = new object[] { 
                    pLoginUsuario,
                    pCodigo,
                    pCpfCnpj,
                    pFiltroNome,
                    pFiltroCidade,
                    pCodigoMatriz,
                    pCodigoPromotora,
                    pCodigoGerente,
                    pCodigoOperador,
                    pStatus,
                    "N",
                    pStartRow,
                    pMaxRows,
                    0  
            };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_LOJA_CONSULTA_PAGINADA_USUARIO, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                lojas = new DML.Lojas();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    lojas.Add(PreencherDataSetLoja(dr));
                }
            }

            return lojas;
        }

        public int ConsultarLoja_QtdListaPaginada(
            string pLoginUsuario,
            int pCodigo,
            string pCpfCnpj,
            string pFiltroNome,
            string pFiltroCidade,
            string pCodigoMatriz,
            string pCodigoPromotora,
            string pCodigoGerente,
            string pCodigoOperador,
            string pStatus)
        {
            // Same filters as the listing, with "S" asking for the count; both paging entries are
            // 0 because no rows are wanted.
            var parametros = new object[] {
                    pLoginUsuario,
                    pCodigo,
                    pCpfCnpj,
                    pFiltroNome,
                    pFiltroCidade,
                    pCodigoMatriz,
                    pCodigoPromotora,
                    pCodigoGerente,
                    pCodigoOperador,
                    pStatus,
                    "S",
                    0,
                    0,
                    0
            };

            // Uses ExecutarRequisicao because only the output value is needed, not a DataSet. For
            // example, a count of 45 with pMaxRows of 20 means three calls to
            // ConsultarLoja_ListaPaginada to cover every row.
            AcessoTabelasJD.ExecutarRequisicao(PROC_LOJA_CONSULTA_PAGINADA_USUARIO, ref parametros);

            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }

        /// <summary>
        /// Preenche um objeto Loja a partir de uma linha do DataSet retornado
        /// </summary>
        /// <param name="dr">DataRow do DataSet retornado</param>
        private TELVOVIO.BPOCartao.DML.Loja PreencherDataSetLoja(DataRow dr)
        {
            // Every named column must exist in the row, or the indexer throws. The nested
            // initializers such as OperadorLoja = { ... } set properties on objects the Loja
            // constructor must already have created rather than making new ones. Store and
            // operator codes pass through StrZ with width 6. DBNull text columns become empty
            // strings, while a DBNull LOCODPLANO, LODTCAD or LODTALT throws. Each flag is true
            // only when its column equals CondicaoSim, so any other value, DBNull included, gives
            // false.
            return new DML.Loja()
            {
                OperadorLoja = { Codigo = TELVOVIO.Util.Caracter.StrZ(Convert.ToString(dr["LOCODOPE"]), 6), NomeOperador = Convert.ToString(dr["OPNOMEOPE"]) },
                Codigo = TELVOVIO.Util.Caracter.StrZ(Convert.ToString(dr["LOCODLOJA"]), 6),
                NomeLoja = Convert.ToString(dr["LONOMELOJA"]),
                TipoPessoa = TELVOVIO.BPOPadrao.DML.Tipos.ConverterTipoPessoa(Convert.ToString(dr["LOTPFJ"])),
                CNPJ = Convert.ToString(dr["LOCNPJ"]),
                Porte = Convert.ToString(dr["LOPORTE"]),
                SituacaoCadastral = Convert.ToString(dr["LOSITCAD"]),
                Observacao = Convert.ToString(dr["LOOBSERVACAO"]),
                EnderecoComercial =
                {
                    CEP = Convert.ToString(dr["LOCEPCOM"]),
                    Logradouro = Convert.ToString(dr["LOENDCOM"]),
                    Numero = Convert.ToString(dr["LONRENDCOM"]),
                    Complemento = Convert.ToString(dr["LOCMPLTOCOM"]),
                    Bairro = Convert.ToString(dr["LOBAICOM"]),
                    Cidade = Convert.ToString(dr["LOCIDCOM"]),
                    UF = Convert.ToString(dr["LOUFCOM"])
                },
                TelefoneComercial =
                {
                    DDD = Convert.ToString(dr["LODDDCOM"]),
                    NumeroTelefone = Convert.ToString(dr["LOFONECOM"])
                },
                TelefoneCelular =
                {
                    DDD = Convert.ToString(dr["LODDDCEL"]),
                    NumeroTelefone = Convert.ToString(dr["LOFONECEL"])
                },
                Email = Convert.ToString(dr["LOEMAIL"]),
                NomeBeneficiario = Convert.ToString(dr["LOBNFNOME"]),
                CGCBeneficiario = Convert.ToString(dr["LOBNFCGC"]),
                NumeroBanco = Convert.ToString(dr["LONRBCO"]),
                NumeroAgencia = Convert.ToString(dr["LONRAGE"]),
                NumeroDVAgencia = Convert.ToString(dr["LODVAGE"]),
                NumeroConta = Convert.ToString(dr["LONRCC"]),
                NumeroDVConta = Convert.ToString(dr["LODVCC"]),
                PossuiAcessoScore = Convert.ToString(dr["LOACESCORE"]) == TELVOVIO.Util.Constantes.CondicaoSim,
                CodigoPlano = Convert.ToInt32(dr["LOCODPLANO"]),
                LojaBalcao = Convert.ToString(dr["LOBALCAO"]) == TELVOVIO.Util.Constantes.CondicaoSim,
                BloqueiaNaoPerturbe = Convert.ToString(dr["LOBLQNAOPERT"]) == TELVOVIO.Util.Constantes.CondicaoSim,
                Ativo = Convert.ToString(dr["LOATIVO"]) == TELVOVIO.Util.Constantes.CondicaoSim,
                DadosCadastro =
                {
                    DataDeCadastro = Convert.ToDateTime(dr["LODTCAD"]),
                    UsuarioInclusao = Convert.ToString(dr["LOUSUCAD"]),
                    DataDeAlteracao = Convert.ToDateTime(dr["LODTALT"]),
                    UsuarioAlteracao = Convert.ToString(dr["LOUSUALT"])
                }
            };
        }

        /// <summary>
        /// Returns the procedure's DataSet for the login without mapping, so the extracted columns
        /// are exactly those the procedure returns.
        /// </summary>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            object[] parametros = new object[] { pLoginUsuario };
            return AcessoTabelasJD.ObterRegistros(PROC_LOJA_DATASET_CSV, ref parametros);
        }
    }
}
