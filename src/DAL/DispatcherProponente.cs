using System;
using System.Data;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOPadrao.DML;

namespace TELVOVIO.BPOCartao.DAL
{	
	/// <summary>
	/// Data access for loan applicants and their phones through positional stored procedure calls.
	/// </summary>
	internal class DispatcherProponente : DispatcherBaseJD, IDispatcherProponente
	{
		/// <summary>
		/// Chamada de store procedure para inclusão do registro do proponente
        /// pois o mesmo é utilizado tando no cadastro de cliente quando na aprovação de proposta
		/// </summary>
		private const string PROC_PROPONENTE_INCLUIR = "JD_SP_PROPONENTE_INCLUIR";
		private const string PROC_PROPONENTE_TELEFONE_INCLUIR = "JD_SP_PROPONENTE_TELEFONEINCLUIR";		
		private const string PROC_PROPONENTE_TELEFONE_EXCLUIR = "JD_SP_PROPONENTE_TELEFONEEXCLUIR";
		private const string PROC_PROPONENTE_TELEFONE_CONSULTAR_CODIGO = "JD_SP_PROPONENTE_TELEFONECONSULTA_CODIGO";
		private const string PROC_PROPONENTE_CONSULTAR_CODIGO = "JD_SP_PROPONENTECONSULTA_CODIGO";
		

		public int IncluirProponente(Cliente pCli)
		{
			//Saída não será utilizado o código de cliente como chave de cliente único, pois um cliente pode
			//ser utilizado no cadastro de outros clientes e também utilizar registro com código 0, que seria parecido com proponente e não cliente
			int retorno = 0;

			// The trailing retorno value (0) is the output slot; the procedure writes the new
			// applicant code into it.
			object[] parans = new object[] 
			{
				pCli.CodigoCliente
				,pCli.DadosCliente.NomeCliente
				,pCli.DadosCliente.CPF
				,pCli.DadosCliente.DataNascimento
				,pCli.DadosCliente.DadosEmpresa.NumeroBeneficio
				,pCli.DadosCliente.Email
				,pCli.DadosCliente.DadosCadastro.UsuarioInclusao
				,retorno
			};
			AcessoTabelasJD.ExecutarRequisicao(PROC_PROPONENTE_INCLUIR, ref parans);
			// The applicant code must be read before the phone loop, since each phone row is keyed
			// by it.
			retorno = Convert.ToInt32(parans[parans.Length - 1]);

			//Feito insert de cada telefone caso venha algum (opcional)
			foreach (Telefone fone in pCli.DadosCliente.Telefones)
			{
				parans = new object[] 
				{
					retorno
					,fone.TipoTelefone.ConverterTipoTelefone()
					,fone.DDD
					,fone.NumeroTelefone
					,fone.Operadora.ConverterTipoOperadora()
				};
				AcessoTabelasJD.ExecutarRequisicao(PROC_PROPONENTE_TELEFONE_INCLUIR, ref parans);
			}
			
			return retorno;
		}


		public Cliente ConsultarProponente_Codigo(int pCodigoProponente)
		{
			Cliente retorno = null;
			object[] parans = new object[] { pCodigoProponente };
			DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_PROPONENTE_CONSULTAR_CODIGO, ref parans);
			// Assumes the procedure always returns at least one table; an empty DataSet throws
			// here instead of returning null.
			if (ds.Tables[0].Rows.Count > 0)
			{
				// The parameter array is rebuilt because the previous call may have written back
				// into it.
				parans = new object[] { pCodigoProponente };
				DataSet resultadoFone = AcessoTabelasJD.ObterRegistros(PROC_PROPONENTE_TELEFONE_CONSULTAR_CODIGO, ref parans);
				retorno = PreencherDataSetProponente(ds.Tables[0].Rows[0], resultadoFone);
			}
			return retorno;
		}

		private Cliente PreencherDataSetProponente(DataRow pDrCli, DataSet pDsFone)
		{
			Cliente retorno = new Cliente();
			retorno.CodigoProponente = Convert.ToInt32(pDrCli["PCCODPROP"]);
			retorno.CodigoCliente = Convert.ToInt32(pDrCli["PCCODCLI"]);
			retorno.DadosCliente.NomeCliente = Convert.ToString(pDrCli["PCNOMECLI"]);
			// Applicants are always mapped as natural persons; no person type is read from the
			// row.
			retorno.DadosCliente.TipoPessoa = Tipos.TipoPessoa.Fisica;
			retorno.DadosCliente.CPF = Convert.ToString(pDrCli["PCCPF"]);
			retorno.DadosCliente.DataNascimento = Convert.ToDateTime(pDrCli["PCDTNASC"]);
			retorno.DadosCliente.DadosEmpresa.NumeroBeneficio = Convert.ToString(pDrCli["PCNRBENEF"]);
			retorno.DadosCliente.Email = Convert.ToString(pDrCli["PCEMAIL"]);
			retorno.DadosCliente.DadosCadastro.DataDeCadastro = Convert.ToDateTime(pDrCli["PCDTCAD"]);
			retorno.DadosCliente.DadosCadastro.UsuarioInclusao = Convert.ToString(pDrCli["PCUSUCAD"]);
			//Preenche Telefones
			if (pDsFone != null && pDsFone.Tables.Count > 0 && pDsFone.Tables[0].Rows.Count > 0)
			{
				foreach (DataRow linhaFone in pDsFone.Tables[0].Rows)
				{
					Telefone fone = new Telefone();
					fone.TipoTelefone = Convert.ToInt32(linhaFone["PTTPTEL"]).ConverterTipoTelefone();
					fone.DDD = Convert.ToString(linhaFone["PTDDD"]);
					fone.NumeroTelefone = Convert.ToString(linhaFone["PTFONE"]);
					fone.Operadora = Convert.ToInt32(linhaFone["PTOPERADORA"]).ConverterTipoOperadora();
					retorno.DadosCliente.Telefones.Add(fone);
				}
			}
			return retorno;
		}
	}
}
