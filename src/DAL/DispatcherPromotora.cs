using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOPadrao.DML;
using TELVOVIO.BPOPadrao.Interfaces;
using TELVOVIO.Modulos.DML;
using System;
using System.Linq;
using TELVOVIO.Dados;
using TELVOVIO.Util;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
	/// <summary>
	/// Data access for promoters: every call passes a positional object array to a stored
	/// procedure, so the array order must match the procedure's parameter order exactly.
	/// </summary>
	internal class DispatcherPromotora : DispatcherBaseJD, IExtrairDadosCSV, IDispatcherPromotora
	{
		//CONSULTAR PROMOTORA POR CÓDIGO
		private const string PROC_PROMOTORA_CONSULTA_CODIGO = "JD_SP_PROMOTORACONSULTA_CODIGO_V5";
		private const string PROC_PROMOTORA_CONSULTA_CODEXT = "JD_SP_PROMOTORACONSULTA_CODEXT_V3";
		//CONSULTAR APENAS A DESCRIÇÃO DA PROMOTORA
		private const string PROC_PROMOTORA_CONSULTA_DESCRICAO = "JD_SP_PROMOTORACONSULTA_DESCRICAO";
		// CONSULTAR PROMOTORA POR CNPJ
		private const string PROC_PROMOTORA_CONSULTA_CNPJ = "JD_SP_PROMOTORACONSULTA_CNPJ_V4";
		// CONSULTAR PROMOTORA POR USUÁRIO
		private const string PROC_PROMOTORA_CONSULTA_USUARIO = "JD_SP_PROMOTORACONSULTA_USUARIO_V3";
		// CONSULTAR PROMOTORA POR LOJA
		private const string PROC_PROMOTORA_CONSULTA_LOJA = "JD_SP_PROMOTORACONSULTA_LOJA_V4";
		// Carregar LISTA DE TODAS AS PROMOTORAS - CMSS
		private const string PROC_PROMOTORA_CONSULTA_LISTA = "JD_SP_PROMOTORACONSULTA_LISTA_V4";
		// CONSULTADO LISTA PARA GRID
		private const string PROC_PROMOTORA_CONSULTA_PAGINADA_USUARIO = "JD_SP_PROMOTORACONSULTA_PAG_USUARIO_V5";
		//INCLUIR PROMOTORA
		private const string PROC_PROMOTORA_INCLUIR = "JD_SP_PROMOTORAINCLUIR_V5";
		//ALTERAR PROMOTORA
		private const string PROC_PROMOTORA_ALTERAR = "JD_SP_PROMOTORAALTERAR_V5";
		//ALTERAR STATUS DA PROMOTORA
		private const string PROC_PROMOTORA_ALTERARSTATUS = "JD_SP_PROMOTORA_ALTERARSTATUS";
		//CONSULTAR DADOS PARA EXPORTAÇÃO
		private const string PROC_PROMOTORA_DATASET_CSV = "JD_SP_PROMOTORA_DATASET_CSV_V1";
		//EXCLUIR PROMOTORA DA TABELA FINANCEIRA
		private const string PROC_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS = "JD_SP_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS_V2";
		//INCLUIR PROMOTORA DA TABELA FINANCEIRA
		private const string PROC_TABFIN_PROMOTORAS_INCLUIR = "JD_SP_TABFIN_PROMOTORAS_INCLUIR";

		public DispatcherPromotora() { }

		/// <summary>
		/// Retorna um promotora usando o código da promotora como parâmetro de consulta
		/// </summary>
		/// <param name="pCodigoPromotora">Código da promotora de busca</param>
		/// <returns>Promotora encontrada</returns>
		public Promotora ConsultarPromotora_Codigo(int pCodigoPromotora)
		{
			Promotora retorno = null;
			object[] parans = new object[] { pCodigoPromotora };
			DataSet resultado = AcessoTabelasJD.ObterRegistros(PROC_PROMOTORA_CONSULTA_CODIGO, ref parans);
			if (resultado.Tables.Count > 0 && resultado.Tables[0].Rows.Count > 0)
			{
				retorno = PreencherDataSetPromotora(resultado.Tables[0].Rows[0]);
			}
			return retorno;
		}


		/// <summary>
		/// Retorna um promotora usando o código externo da promotora como parâmetro de consulta
		/// </summary>
		/// <param name="pCodigoExterno">Código externo da promotora de busca</param>
		/// <returns>Promotora encontrada</returns>
		public Promotora ConsultarPromotora_CodExt(string pCodigoExterno)
		{
			Promotora retorno = null;
			object[] parans = new object[] { pCodigoExterno };
			DataSet resultado = AcessoTabelasJD.ObterRegistros(PROC_PROMOTORA_CONSULTA_CODEXT, ref parans);
			if (resultado.Tables.Count > 0 && resultado.Tables[0].Rows.Count > 0)
			{
				retorno = PreencherDataSetPromotora(resultado.Tables[0].Rows[0]);
			}
			return retorno;
		}


		/// <summary>
		/// Retorna uma descrição da promotora usando como parâmetro o código da promotora no parâmetro de consulta
		/// </summary>
		/// <param name="pCodigoPromotora">Código da promotora a ser pesquisado</param>
		/// <returns>Nome da promotora caso não ache nenhuma promotora utilizará o código como parâmetro de retorno</returns>
		public string ConsultarDescricaoPromotora(int pCodigoPromotora)
		{
			// The second slot is an output parameter; padding it to 80 spaces gives the procedure
			// a string buffer of that size to write the description into. Shrinking it could
			// truncate longer names.
			object[] parans = new object[] { pCodigoPromotora, string.Empty.PadLeft(80, ' ') };
			AcessoTabelasJD.ObterRegistros(PROC_PROMOTORA_CONSULTA_DESCRICAO, ref parans);
			// The description is read back from the last array slot, which the call overwrites
			// through the ref array; the returned DataSet is ignored.
			return Convert.ToString(parans[parans.Length - 1]);
		}


		/// <summary>
		/// Retorna um lista de promotoras usando o CNPJ para montar o parâmetro de pesquisa da promotora
		/// </summary>
		/// <param name="pCNPJ">Código CNPJ da promotora ou suas revendas</param>
		/// <returns>Lista de promotoras matriz encotradas</returns>
		public Promotoras ConsultarPromotora_CNPJ(string pCNPJ)
		{
			Promotoras retorno = null;
			object[] parans = new object[] { pCNPJ };
			DataSet resultado = AcessoTabelasJD.ObterRegistros(PROC_PROMOTORA_CONSULTA_CNPJ, ref parans);
			if (resultado.Tables.Count > 0 && resultado.Tables[0].Rows.Count > 0)
			{
				retorno = new Promotoras();
				foreach (DataRow linha in resultado.Tables[0].Rows)
				{
					retorno.Add(PreencherDataSetPromotora(linha));
				}
			}
			return retorno;
		}


		/// <summary>
		/// Retorna uma lista das promotoras vinculadas com o cadastro do usuário informado
		/// </summary>
		/// <param name="pCodigoMatriz">Código da matriz (para monitoramento de CMSS)</param>
		/// <param name="pLoginUsuario">Login do usuário</param>
		/// <param name="pSituacao">Situação das promotoras na consulta</param>
		/// <returns>Lista de promotoras</returns>
		public Promotoras ConsultarPromotora_Usuario(int pCodigoMatriz, string pLoginUsuario, TiposCartao.TipoSituacao pSituacao)
		{
			Promotoras retorno = null;
			object[] parans = new object[] { pCodigoMatriz, pLoginUsuario, TiposCartao.ConverterTipoSituacao(pSituacao) };
			DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_PROMOTORA_CONSULTA_USUARIO, ref parans);
			if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				retorno = new Promotoras();
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					retorno.Add(PreencherDataSetPromotora(dr));
				}
			}
			return retorno;
		}


		/// <summary>
		/// Consulta promotora vinculada com a loja informada
		/// </summary>
		/// <param name="pCodigoLoja">Código da loja informada</param>
		/// <returns>Promotora encontrada</returns>
		public Promotora ConsultarPromotora_Loja(int pCodigoLoja)
		{
			Promotora retorno = null;
			object[] parans = new object[] { pCodigoLoja };
			DataSet resultado = AcessoTabelasJD.ObterRegistros(PROC_PROMOTORA_CONSULTA_LOJA, ref parans);
			if (resultado.Tables.Count > 0 && resultado.Tables[0].Rows.Count > 0)
			{
				retorno = PreencherDataSetPromotora(resultado.Tables[0].Rows[0]);
			}
			return retorno;
		}




		/// <summary>
		/// Inclui o registro de uma promotora na tabela de promotoras
		/// </summary>
		/// <param name="pPromo">Promotora a ser cadastrada</param>
		/// <returns>Código da promotora cadastrada</returns>
		public int IncluirPromotora(Promotora pPromo)
		{
			//Monta string do array de emails
			string emails = string.Empty;
			if (pPromo.Email.Count > 0)
			{
				foreach (string email in pPromo.Email)
				{
					// Blank entries are dropped, and each kept address ends with ";", e.g. ["a@x",
					// " ", "b@y"] becomes "a@x;b@y;". The reader later splits on ";", so an
					// address containing ";" would come back as two.
					if (!string.IsNullOrWhiteSpace(email)) emails += email + ";";
				}
			}

			// Field order here is the procedure's parameter order; inserting or moving an entry
			// shifts every later value into the wrong parameter.
			object[] parans = new object[]
			{
				pPromo.MatrizPromotora.Codigo
				,pPromo.NomePromotora
				,pPromo.CNPJ
				,pPromo.NomeFantasia
				,pPromo.EnderecoComercial.CEP
				,pPromo.EnderecoComercial.Logradouro
				,pPromo.EnderecoComercial.Numero
				,pPromo.EnderecoComercial.Complemento
				,pPromo.EnderecoComercial.Bairro
				,pPromo.EnderecoComercial.Cidade
				,pPromo.EnderecoComercial.UF
				,pPromo.TelefoneComercial.DDD
				,pPromo.TelefoneComercial.NumeroTelefone
				,pPromo.TelefoneCelular.DDD
				,pPromo.TelefoneCelular.NumeroTelefone
				,emails
				,pPromo.AcessoSomenteConsultas ? "S" : "N"
				,pPromo.PossuiConsultaInadimplencia ? "S" : "N"
				,pPromo.CodigoPlano
				,pPromo.ControlaB1B2B3 ? "S" : "N"
				,pPromo.ControlaDUT ? "S" : "N"
				,pPromo.DiasDUT
				,pPromo.ValorMeta
				,pPromo.CodigoBanco
				,pPromo.DadosCadastro.UsuarioInclusao
				,pPromo.GerenteResponsavel
				,(int)pPromo.Conta.TipoConta
				,pPromo.Conta.Banco
				,pPromo.Conta.Agencia
				,pPromo.Conta.ContaCorrente
				,pPromo.Conta.DVContaCorrente
				,pPromo.Conta.NomeConta
				,pPromo.Conta.CNPJConta
				, 0
			};
			AcessoTabelasJD.ExecutarRequisicao(PROC_PROMOTORA_INCLUIR, ref parans);
			// The final 0 in the array is the output slot for the new promoter code, read back
			// after the call.
			return Convert.ToInt32(parans[parans.Length - 1]);
		}


		/// <summary>
		/// Altera o registro da promotora
		/// </summary>
		/// <param name="pPromo">Promotora a ser alterada</param>
		public void AlterarPromotora(Promotora pPromo)
		{
			//Monta string do array de emails
			string emails = string.Empty;
			if (pPromo.Email.Count > 0)
			{
				foreach (string email in pPromo.Email)
				{
					if (!string.IsNullOrWhiteSpace(email)) emails += email + ";";
				}
			}

			// Unlike inclusion, this list starts with the promoter code, sends the altering user
			// instead of the inserting one, and has no plan code or output slot; keep it in step
			// with the alter procedure, not with the insert list.
			object[] parans = new object[]
			{
                 pPromo.Codigo
				,pPromo.MatrizPromotora.Codigo
				,pPromo.NomePromotora
				,pPromo.CNPJ
				,pPromo.NomeFantasia
				,pPromo.EnderecoComercial.CEP
				,pPromo.EnderecoComercial.Logradouro
				,pPromo.EnderecoComercial.Numero
				,pPromo.EnderecoComercial.Complemento
				,pPromo.EnderecoComercial.Bairro
				,pPromo.EnderecoComercial.Cidade
				,pPromo.EnderecoComercial.UF
				,pPromo.TelefoneComercial.DDD
				,pPromo.TelefoneComercial.NumeroTelefone
				,pPromo.TelefoneCelular.DDD
				,pPromo.TelefoneCelular.NumeroTelefone
				,emails
				,pPromo.AcessoSomenteConsultas ? "S" : "N"
				,pPromo.PossuiConsultaInadimplencia ? "S" : "N"
				,pPromo.ControlaB1B2B3 ? "S" : "N"
				,pPromo.ControlaDUT ? "S" : "N"
				,pPromo.DiasDUT
				,pPromo.ValorMeta
				,pPromo.CodigoBanco
				,pPromo.DadosCadastro.UsuarioAlteracao
				,pPromo.GerenteResponsavel
				,(int)pPromo.Conta.TipoConta
				,pPromo.Conta.Banco
				,pPromo.Conta.Agencia
				,pPromo.Conta.ContaCorrente
				,pPromo.Conta.DVContaCorrente
				,pPromo.Conta.NomeConta
				,pPromo.Conta.CNPJConta
			};
			AcessoTabelasJD.ExecutarRequisicao(PROC_PROMOTORA_ALTERAR, ref parans);
		}


		/// <summary>
		/// Utilizado para alterar o status da promotora
		/// </summary>
		/// <param name="pCodigoPromotora">Código da promotora</param>
		/// <param name="pStatus">Novo status da promotora</param>
		public void AlterarStatus(int pCodigoPromotora, TiposCartao.TipoSituacao pStatus)
		{
			object[] parans = new object[] { pCodigoPromotora, TiposCartao.ConverterTipoSituacao(pStatus) };
			AcessoTabelasJD.ExecutarRequisicao(PROC_PROMOTORA_ALTERARSTATUS, ref parans);
		}


		/// <summary>
		/// Consulta lista paginada com os filtros informados pelo usuário
		/// </summary>
		/// <param name="pLoginUsuario">Login do usuário para aplicar filtro de acesso</param>
		/// <param name="pCodigo">Filtro Código da promotora</param>
		/// <param name="pFiltroNome">Filtro nome da promotora</param>
		/// <param name="pFiltroCidade">Filtro cidade da promotora</param>
		/// <param name="pCodigoMatriz">Filtro código da matriz da promotora</param>
		/// <param name="pFiltroCNPJ">Filtro cnpj da promotora</param>
		/// <param name="pNomeFantasia">Filtro nome fantasia da promotora</param>
		/// <param name="pStatus">Filtro status da promotora</param>
		/// <param name="pStartRow">Registro inicial da paginação</param>
		/// <param name="pMaxRows">Quantidade máxima de linhas por página</param>
		/// <returns>Lista de Promotoras possíveis</returns>
		public Promotoras ConsultarPromotora_ListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pFiltroCNPJ, string pNomeFantasia, string pStatus, int pStartRow, int pMaxRows)
		{
			Promotoras retorno = null;
			// The "N" flag asks the shared paged procedure for rows; the trailing 0 is the count
			// slot, unused here. pStartRow and pMaxRows select the page.
			object[] parans = new object[] { pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade, pCodigoMatriz, pFiltroCNPJ, pNomeFantasia, pStatus, "N", pStartRow, pMaxRows, 0 };
			DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_PROMOTORA_CONSULTA_PAGINADA_USUARIO, ref parans);
			if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				retorno = new Promotoras();
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					retorno.Add(PreencherDataSetPromotora(dr));
				}
			}
			return retorno;
		}





		/// <summary>
		/// Consulta dataset com dados para exportação em CSV
		/// </summary>
		/// <param name="pLoginUsuario">Login do usuário para aplicar filtro de acesso</param>		
		/// <returns>DataSet com os dados das promotoras para exportação</returns>
		public DataSet GetDataSetToCSV(string pLoginUsuario)
		{
			object[] parans = new object[] { pLoginUsuario };
			return AcessoTabelasJD.ObterRegistros(PROC_PROMOTORA_DATASET_CSV, ref parans);			
		}






		/// <summary>
		/// Consulta Quantidade de registros na lista paginada com os filtros informados pelo usuário
		/// </summary>
		/// <param name="pLoginUsuario">Login do usuário para aplicar filtro de acesso</param>
		/// <param name="pCodigo">Filtro Código da promotora</param>
		/// <param name="pFiltroNome">Filtro nome da promotora</param>
		/// <param name="pFiltroCidade">Filtro cidade da promotora</param>
		/// <param name="pCodigoMatriz">Filtro código da matriz da promotora</param>
		/// <param name="pFiltroCNPJ">Filtro cnpj da promotora</param>
		/// <param name="pNomeFantasia">Filtro nome fantasia da promotora</param>
		/// <param name="pStatus">Filtro status da promotora</param>
		/// <returns>Quantidade de promotoras encontradas</returns>
		public int ConsultarPromotora_QtdListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pFiltroCNPJ, string pNomeFantasia, string pStatus)
		{
			// Same procedure as the paged list with "S" to request only the total; start row and
			// max rows go as 0, and the count is read from the last array slot.
			object[] parans = new object[] { pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade, pCodigoMatriz, pFiltroCNPJ, pNomeFantasia, pStatus, "S", 0, 0, 0 };
			AcessoTabelasJD.ExecutarRequisicao(PROC_PROMOTORA_CONSULTA_PAGINADA_USUARIO, ref parans);
			return Convert.ToInt32(parans[parans.Length - 1]);
		}






		/// <summary>
		/// Preenche um dataset de promotora com os dados vindo do dataset padrão da Promotora
		/// </summary>
		/// <param name="dr">Linha com os dados da promotora a ser preenchida</param>
		/// <returns>Dataset de promotora preenchida</returns>
		private Promotora PreencherDataSetPromotora(DataRow dr)
		{
			// Maps one row from the promoter procedures; every procedure feeding it must return
			// all the unguarded columns, or the indexer throws.
			Promotora retorno = new Promotora();
			// Matrix and promoter codes are read as strings and passed through StrZ(6) before
			// being stored.
			retorno.MatrizPromotora.Codigo = Convert.ToString(dr["PRCODMAT"]).StrZ(6);
			retorno.Codigo = Convert.ToString(dr["PRCODPROM"]).StrZ(6);
			retorno.NomePromotora = Convert.ToString(dr["PRNOMEPROM"]);
			retorno.CNPJ = Convert.ToString(dr["PRCNPJ"]);
			retorno.NomeFantasia = Convert.ToString(dr["PRNMFANT"]);
			retorno.EnderecoComercial.CEP = Convert.ToString(dr["PRCEPCOM"]);
			retorno.EnderecoComercial.Logradouro = Convert.ToString(dr["PRENDCOM"]);
			retorno.EnderecoComercial.Numero = Convert.ToString(dr["PRNRENDCOM"]);
			retorno.EnderecoComercial.Complemento = Convert.ToString(dr["PRCMPLTOCOM"]);
			retorno.EnderecoComercial.Bairro = Convert.ToString(dr["PRBAICOM"]);
			retorno.EnderecoComercial.Cidade = Convert.ToString(dr["PRCIDCOM"]);
			retorno.EnderecoComercial.UF = Convert.ToString(dr["PRUFCOM"]);
			retorno.TelefoneComercial.DDD = Convert.ToString(dr["PRDDDCOM"]);
			retorno.TelefoneComercial.NumeroTelefone = Convert.ToString(dr["PRFONECOM"]);
			retorno.TelefoneCelular.DDD = Convert.ToString(dr["PRDDDCEL"]);
			retorno.TelefoneCelular.NumeroTelefone = Convert.ToString(dr["PRFONECEL"]);
			// A stored value ending in ";" yields a trailing empty entry in the list; the writers
			// skip blank entries, so it is not sent back.
			string[] resultado = Convert.ToString(dr["PREMAIL"]).Split(';');
			retorno.Email = resultado.ToList<string>();
			// Flags are "S"/"N" text on the database side; any value other than the yes constant
			// reads as false.
			retorno.Ativo = Convert.ToString(dr["PRATIVO"]) == Util.Constantes.CondicaoSim;
			retorno.AcessoSomenteConsultas = Convert.ToString(dr["PRACECNS"]) == Util.Constantes.CondicaoSim;
			retorno.PossuiConsultaInadimplencia = Convert.ToString(dr["PRCNSINAD"]) == Util.Constantes.CondicaoSim;
			retorno.CodigoPlano = Convert.ToInt32(dr["PRCODPLANO"]);
			retorno.ControlaB1B2B3 = Convert.ToString(dr["PRCTRLPARC"]) == Util.Constantes.CondicaoSim;
			retorno.ControlaDUT = Convert.ToString(dr["PRCTRLDUT"]) == Util.Constantes.CondicaoSim;
			retorno.DiasDUT = Convert.ToInt32(dr["PRDIASDUT"]);
			retorno.ValorMeta = Convert.ToDouble(dr["PRVLRMETA"]);
			retorno.CodigoBanco = Convert.ToString(dr["PRCODEXT"]);
            retorno.GerenteResponsavel = Convert.ToString(dr["PRGERENTERESP"]);
			retorno.DadosCadastro.DataDeCadastro = Convert.ToDateTime(dr["PRDTCAD"]);
			retorno.DadosCadastro.UsuarioInclusao = Convert.ToString(dr["PRUSUCAD"]);
			retorno.DadosCadastro.DataDeAlteracao = Convert.ToDateTime(dr["PRDTALT"]);
			retorno.DadosCadastro.UsuarioAlteracao = Convert.ToString(dr["PRUSUALT"]);
            retorno.Conta.TipoConta = (TipoContaBancaria)Convert.ToInt32(dr["PRTPCONTA"]);           
            // Bank account fields may be null; when they are, the properties keep whatever default
            // Promotora gives them.
            if (dr["PRBANCOCC"] != DBNull.Value) retorno.Conta.Banco = Convert.ToString(dr["PRBANCOCC"]);
            if (dr["PRAGENCIACC"] != DBNull.Value) retorno.Conta.Agencia = Convert.ToString(dr["PRAGENCIACC"]);
            if (dr["PRCONTACC"] != DBNull.Value) retorno.Conta.ContaCorrente = Convert.ToString(dr["PRCONTACC"]);
            if (dr["PRDVCONTACC"] != DBNull.Value) retorno.Conta.DVContaCorrente = Convert.ToString(dr["PRDVCONTACC"]);            
            
            // Account name and CNPJ are checked for presence as well, since not every procedure
            // using this mapper returns these columns.
            if (dr.Table.Columns.Contains("PRNOMECONTA") && dr["PRNOMECONTA"] != DBNull.Value) 
                retorno.Conta.NomeConta = Convert.ToString(dr["PRNOMECONTA"]);

            if (dr.Table.Columns.Contains("PRCNPJCONTA") && dr["PRCNPJCONTA"] != DBNull.Value) 
                retorno.Conta.CNPJConta = Convert.ToString(dr["PRCNPJCONTA"]);
            
            
            return retorno;
		}



		/// <summary>
		/// Consulta lista com todas as promotoras cadastradas no BPO - CMSS
		/// </summary>
		/// <returns>Lista de promotorass encontradas</returns>
		public CmssPromotoras ConsultarListaPromotoras()
		{
			CmssPromotoras retorno = new CmssPromotoras();
			// Only promoters in the active situation are listed.
			object[] parans = new object[] { TiposCartao.ConverterTipoSituacao(TiposCartao.TipoSituacao.Ativo) };
			DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_PROMOTORA_CONSULTA_LISTA, ref parans);
			if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					retorno.Add(new CmssPromotora
					{
						CodigoPromotora = Convert.ToInt32(dr["PRCODPROM"])
						,
						NomePromotora = Convert.ToString(dr["PRNOMEPROM"])
						,
						CNPJ = Convert.ToString(dr["PRCNPJ"])
					});
				}
			}
			return retorno;
		}




		/// <summary>
		/// Exclui vinculo da promotora com a Tabela Financeira
		/// </summary>
		/// <param name="pCodigoPromotora">Código da promotora a ser desvinculada</param>
		/// <param name="pCodigTabFin">ID Tabela Financeira</param>
		/// <param name="pIdTrans">ID da transação</param>
		public void ExcluirTabFin(int pCodigoPromotora, int pCodigTabFin, int pIdTrans)
		{
			// The procedure takes the table id first and the promoter code second, the reverse of
			// this method's parameter order.
			object[] parans = new object[] { pCodigTabFin, pCodigoPromotora, pIdTrans };
			AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS, ref parans);
		}


        /// <summary>
		/// Inclui vinculo da promotora com a Tabela Financeira
		/// </summary>
		/// <param name="pCodigoPromotora">Código da promotora a ser vinculada</param>
		/// <param name="pIDTabela">ID Tabela Financeira</param>
		public void IncluirTabFin(int pCodigoPromotora, int pIDTabela)
		{
			// The link is stamped with the application server's local clock, not the database's.
			object[] parans = new object[] { pIDTabela, pCodigoPromotora, DateTime.Now };
			AcessoTabelasJD.ExecutarRequisicao(PROC_TABFIN_PROMOTORAS_INCLUIR, ref parans);
		}
    }
}
