using System;
using System.Collections.Generic;
using System.Data;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOPadrao.Interfaces;

namespace TELVOVIO.BPOCartao.DAL
{
	internal class DispatcherProdutos : DispatcherBaseJD, IExtrairDadosCSV, IDispatcherProdutos
	{
		#region PROCEDURES
		private const string PROC_PRODUTOS_LISTA = "JD_SP_PRODUTO_LISTA";
		private const string PROC_PRODUTOS_CONSULTAR = "JD_SP_PRODUTOS_CONSULTAR_V14";
		private const string PROC_PRODUTOS_CONSULTAR_DESCRICAO = "JD_SP_PRODUTOS_CONSULTAR_DESCRICAO_V2";
		private const string PROC_PRODUTOS_CONSULTAR_PROMOTORA = "JD_SP_PRODUTOS_CONSULTAR_PROMOTORA_V3";
		private const string PROC_PRODUTOS_CONSULTAR_PROPOSTA = "JD_SP_PRODUTOS_CONSULTAR_PROPOSTA_V12";
		private const string PROC_PRODUTOS_DATASET_CSV = "JD_SP_PRODUTOS_DATASET_CSV_V1";
		private const string PROC_PRODUTOS_INCLUIR = "JD_SP_PRODUTOS_INCLUIR_V14";
		private const string PROC_PRODUTOS_CARTAO_INCLUIR = "JD_SP_PRODUTOS_CARTAO_INCLUIR";
		private const string PROC_PRODUTOS_IDADE_INCLUIR = "JD_SP_PRODUTOS_IDADE_INCLUIR";
		private const string PROC_PRODUTOS_IDADE_SAQUE_INCLUIR = "JD_SP_PRODUTOS_IDADE_SAQUE_INCLUIR";
		private const string PROC_PRODUTOS_ALTERAR = "JD_SP_PRODUTOS_ALTERAR_V15";
		private const string PROC_PRODUTOS_CARTAO_ALTERAR = "JD_SP_PRODUTOS_CARTAO_ALTERAR";
		private const string PROC_PRODUTOS_IDADE_EXCLUIR = "JD_SP_PRODUTOS_IDADE_EXCLUIR";
		private const string PROC_PRODUTOS_IDADE_SAQUE_EXCLUIR = "JD_SP_PRODUTOS_IDADE_SAQUE_EXCLUIR";
		private const string PROC_PRODUTOS_LISTA_PAGINADA = "JD_SP_PRODUTO_LISTA_PAG_V11";
		#endregion

		#region IDispatcherProdutos
		/// <summary>
		/// Returns only the code and name, and an empty list when there are no rows.
		/// </summary>
		public Produtos ObterListaProdutos()
		{
			object[] parametros = new object[0];
			DataSet dsRetorno = AcessoTabelasJD.ObterRegistros(PROC_PRODUTOS_LISTA, ref parametros);

			Produtos cp = new Produtos();
			foreach (DataRow dr in dsRetorno.Tables[0].Rows)
			{
				cp.Add(new Produto
				{
					CodigoProduto = Convert.ToInt32(dr["PRCODPROD"]),
					NomeProduto = Convert.ToString(dr["PRNOMEPROD"])
				});
			}

			return cp;
		}

		public Produto ConsultarProduto(int pCodigoProduto)
		{
			object[] parametros = { pCodigoProduto };
			DataSet dsRetorno = AcessoTabelasJD.ObterRegistros(PROC_PRODUTOS_CONSULTAR, ref parametros);

			// Stays null when the code matches no product.
			Produto p = null;
			if (dsRetorno.Tables.Count > 0
			    && dsRetorno.Tables[0].Rows.Count > 0)
			{
				DataRow dr = dsRetorno.Tables[0].Rows[0];
				p = PreencherDataSetProduto(dr);

				// Both lists are created even when no rows exist, so callers get empty lists
				// rather than null for a product that was found.
				p.LimitesIdadeCartao = new List<ProdutoIdade>();
				p.LimitesIdadeSaque = new List<ProdutoIdade>();

				// Assumes the procedure always returns four result sets (product, card, card age
				// limits, withdrawal age limits); with fewer, indexing Tables[1] to Tables[3]
				// throws.
				if (dsRetorno.Tables[1].Rows.Count > 0)
				{
					DataRow dr2 = dsRetorno.Tables[1].Rows[0];
					p.CartaoConsignado = new ProdutoCartao
					{
						CodigoProduto = Convert.ToInt32(dr2["PCCODPRD"]),
						PorcentagemCompras = Convert.ToDouble(dr2["PCPRCCOMPRAS"]),
						PorcentagemSaqueComplementar = Convert.ToDouble(dr2["PCPRCSAQCOMP"]),
						PorcentagemSaqueRotativo = Convert.ToDouble(dr2["PCPRCSAQROT"]),
						ValorMinimoSaqueComplementar = Convert.ToDouble(dr2["PCVLRMINSAQCOMP"]),
						ValorMaximoSaqueComplementar = Convert.ToDouble(dr2["PCVLRMAXSAQCOMP"]),
						ValorMinimoSaqueRotativo = Convert.ToDouble(dr2["PCVLRMINSAQROT"]),
						ValorMaximoSaqueRotativo = Convert.ToDouble(dr2["PCVLRMAXSAQROT"])
					};
				}

				if (dsRetorno.Tables[2].Rows.Count > 0)
				{
					foreach (DataRow dr3 in dsRetorno.Tables[2].Rows)
					{
						p.LimitesIdadeCartao.Add(new ProdutoIdade
						{
							CodigoProduto = Convert.ToInt32(dr3["PICODPRD"]),
							IdadeMaxima = Convert.ToInt32(dr3["PIIDADEMAX"]),
							FatorRMC = Convert.ToDouble(dr3["PIFATORRMC"]),
							ValorMaximoOperacao = Convert.ToDouble(dr3["PIVLROPERMAX"])
						});
					}
				}

				if (dsRetorno.Tables[3].Rows.Count > 0)
				{
					foreach (DataRow dr3 in dsRetorno.Tables[3].Rows)
					{
						p.LimitesIdadeSaque.Add(new ProdutoIdade
						{
							CodigoProduto = Convert.ToInt32(dr3["PSCODPRD"]),
							IdadeMaxima = Convert.ToInt32(dr3["PSIDADEMAX"]),
							ValorMaximoOperacao = Convert.ToDouble(dr3["PSVLROPERMAX"])
						});
					}
				}
			}

			return p;
		}

		public Produto ConsultarProdutoProposta(int pNumeroProposta)
		{
			object[] parametros = { pNumeroProposta };
			DataSet dsRetorno = AcessoTabelasJD.ObterRegistros(PROC_PRODUTOS_CONSULTAR_PROPOSTA, ref parametros);

			Produto p = null;
			if (dsRetorno.Tables.Count > 0
			    && dsRetorno.Tables[0].Rows.Count > 0)
			{
				DataRow dr = dsRetorno.Tables[0].Rows[0];
				p = PreencherDataSetProduto(dr);
			}

			return p;
		}

		public string ConsultarDescricaoProduto(int pCodigoProduto)
		{
			// The second slot is an output buffer pre-filled with 80 spaces, which sizes the value
			// the procedure can write back; shrinking it may truncate the description.
			object[] parametros = { pCodigoProduto, string.Empty.PadLeft(80, ' ') };
			AcessoTabelasJD.ObterRegistros(PROC_PRODUTOS_CONSULTAR_DESCRICAO, ref parametros);

			// The procedure writes the description back into the last slot of the array passed by
			// ref, so the result is read from there rather than from a result set.
			return Convert.ToString(parametros[parametros.Length - 1]);
		}

		public List<int> ConsultarTipoProdutoPromotora(int pCodigoPromotora)
		{
			// The current date and time is passed in, so the result depends on when the call is
			// made.
			object[] parametros = { pCodigoPromotora, DateTime.Now };
			DataSet dsRetorno = AcessoTabelasJD.ObterRegistros(PROC_PRODUTOS_CONSULTAR_PROMOTORA, ref parametros);

			// Null, not an empty list, when the promoter has no product types.
			List<int> lista = null;
			if (dsRetorno.Tables.Count > 0
			    && dsRetorno.Tables[0].Rows.Count > 0)
			{
				lista = new List<int>();
				foreach (DataRow dr in dsRetorno.Tables[0].Rows)
				{
					lista.Add(Convert.ToInt32(dr["PRTPPROD"]));
				}
			}

			return lista;
		}

		/// <summary>
		/// The product row, card percentages and age limits go through separate calls with no
		/// transaction here, so a failure part-way leaves the earlier rows written. ProdutoSeguro
		/// must not be null.
		/// </summary>
		public void IncluirProduto(Produto pProduto, int pCodUsuario)
		{
			object[] parametros =
			{
				pProduto.NomeProduto, //SEntPRNOMEPROD      CHAR(50) Nome do Produto (Sempre deve estar em maiúsculo)
				pProduto.IDExterno, //SEntPRIDEXT		    CHAR(20) ID Externo de Cadastro de Operação (Usado para integração/importação, geralmente é inserido no campo PRSEGUROPLANO nas integrações)
				TiposCartao.ConverterTipoProduto(pProduto.TipoProduto), //SEntPRTPPROD		NUMBER(05) Tipo de Produto 1- Normal, 2- Cartão de Credito
				pProduto.IdadeMinima, //SEntPRIDADEMIN		NUMBER(05) Idade Mínima para o Contrato de Empréstimo
				pProduto.IdadeMaxima, //SEntPRIDADEMAX		NUMBER(05) Idade Máxima para o Contrato de Empréstimo
				pProduto.ValorMinimoOperacao, //SEntPRVLROPERMIN NUMBER(09,2) Valor Mínimo da Dívida
				pProduto.CodigoEsteira, //SEntPRCODEST		NUMBER(05) Código de Esteira do Produto
				TiposCartao.ConverterTipoQuantidadeDeOperacoes(pProduto.TipoDeQuantidadeDeOperacoes), //SEntPRTPQTDOPER  NUMBER Tipo de Qtd de Operações: 1-Por CPF, 2-Por Matrícula
				pProduto.QuantidadeDeContratos, //SEntPRQTDOPER		NUMBER Soma de Operações: 1-Soma no Mês, 2-Soma na Vida
				TiposCartao.ConverterTipoCalculoSimulacao(pProduto.TipoCalculoSimulacao), //SEntPRTPCALCSIMU	CHAR(1) Indica se O Cálculo da Simulação Deve Considerar Parcelas Fixas: Null-Não, S-SIM
				TiposCartao.ConverterTipoIOC(pProduto.TipoIOC), //SEntPRTPIOC		NUMBER(1) Tipo do IOC: 1-Percentual, 2-Valor Fixo
				pProduto.FinanciaIOC ? "S" : "N", //SEntPRFINIOC		CHAR(1) Indica se O IOC Deve Ser Financiado: Null-Não, S-SIM
				pProduto.PrefixoOperacao, //SEntPRPREFIXOPER CHAR(5) Prefixo da Operação
				pProduto.MascaraOperacao, //SEntPRPICTOPER	CHAR(20) Mascara da Operação, Ex: ###-##.##.#####-#/##
				pProduto.CalcularDVOperacao ? "S" : "N", //SEntPRCALCDVOPER	CHAR(1) Calcular o Dígito Verificador da Operação (N/S)
				pProduto.CodigoModalidade, //SEntPRCODMD		NUMBER Código da Modalidade de Crédito Configurada no Produto
				TiposCartao.ConverterTipoCalculoSaque(pProduto.TipoCalculoSaque), //SEntPRTPCALCSAQ	NUMBER Tipo de Calculo de Saque: 0-Padrão, 1-Saque Compras, 2-Saque Limite Total
				TiposCartao.ConverterTipoValidacaoIdade(pProduto.TipoValidacaoIdade), //SEntPRTPIDADE		NUMBER Tipo da Validação da Idade: 1-Padrão, 2-Complementar,3-Padrão e Complementar
				pProduto.HorarioCorte, //SEntPRHRCORTE		CHAR(05) Horário de Corte para Proposta
				pProduto.ValidaBancoDigital ? "S" : "N", //SEntPRVALBCODIG	CHAR(1) Permite Validar A Conta do Cliente no Banco Digital (N/S)
				TiposCartao.ConverterTipoValor(pProduto.TipoValorTC),  //SEntPRTPVLRTC NUMBER(09) Tipo do Valor do TAC: 1-Padrão, 2-Percentual
				pProduto.ValorTC, //SEntPVLRRTC NUMBER(09,2) Valor do TAC
				pProduto.IDCamposObrigatorios, //SEntPRIDCMPOBRIG	NUMBER(09) ID de Campos Obrigatórios
				pProduto.CodigoFormalizacao, //SEntPRIDFORM		NUMBER(09) Código de Formalização Opcional do Produto
				TiposCartao.ConverterTipoValor(pProduto.TipoValorSeguro), //SEntPRTPVLRSEG	NUMBER(09) Tipo do Valor do Seguro: 1-Padrão, 2-Percentual
				pProduto.ValorRegraSeguro, //SEntPRVLRSEG		NUMBER(09,2) Valor Padrão do Seguro
				pProduto.ValorMaximoSegurado, //SEntPRVLRLIMSEG	NUMBER(15,2) Valor Limite para Cobrança do Seguro
				pProduto.PermiteIsentarSeguro ? "S" : "N", //SEntPRISENTASEG	CHAR(1) Permite isentar seguro do cliente (N/S)
				pProduto.ValorPremio, //SEntPRVLRPREMIO	NUMBER Valor do Prêmio do Seguro contratado pelo cliente
				pProduto.ProdutoSeguro.ValorSeguro, //SEntPRSEGUROVALOR	NUMBER Valor padrão do Produto do Seguro Prestamista
				pProduto.ProdutoSeguro.Recorrencia, //SEntPRSEGURORECORRENCIA Recorrencia do Seguro: M-Mensal, A-Anual
				pProduto.ProdutoSeguro.Abatimento, //SEntPRSEGUROABATIMENTO Abatimento do Seguro: S-Segurado, C-Cliente
				pProduto.ProdutoSeguro.PermiteIsentarSeguro, //SEntPRSEGUROISENTA Isenção do Seguro (0-Não, 1-Sim)
				pCodUsuario, //SEntPRCODUSERCAD	NUMBER Usuário Que Cadastrou o Produto
				pProduto.QuantidadeParcelasSeguro, //SEntPRSEGUROQTDPARC Quantidade de Parcelas do Seguro
				pProduto.IDDocumentosObrigatorios, //SEntPRIDDOCOBRIG NUMBER(09) ID de Documentos Obrigatórios
				Convert.ToInt32(TiposCartao.ConverterTipoCalculoConvenio(pProduto.TipoCalculoConvenio)), //SEntPRTIPOCALCULOCONVENIO
				pProduto.CodigoConvenio, //SEntPRCODCONV CHAR(10) Código de convênio
				pProduto.CodigoModalidadeSegPrestamista, //SEntPRCODMDSEGPREST	NUMBER Código da Modalidade de Crédito para Seguro Prestamista
				pProduto.CodigoModalidadeSeguro, //SEntPRCODMDSEG NUMBER Código da Modalidade de Crédito para Seguro Prestamista
				0 //SSaiPRCODPROD NUMBER(05) - OUT Código do Tipo do Produto Criado
			};

			AcessoTabelasJD.ExecutarRequisicao(PROC_PRODUTOS_INCLUIR, ref parametros);

			// The new product code comes back through the last, output slot of the ref array;
			// every card and age-limit insert below is keyed on it, so the product must be created
			// before them.
			int codigoProduto = Convert.ToInt32(parametros[parametros.Length - 1]);

			// Card percentages are optional; with no CartaoConsignado no card row is created.
			ProdutoCartao pc = pProduto.CartaoConsignado;
			if (pc != null)
			{
				parametros = new object[]
				{
					codigoProduto,
					pc.PorcentagemCompras,
					pc.PorcentagemSaqueComplementar,
					pc.PorcentagemSaqueRotativo,
					pc.ValorMinimoSaqueRotativo,
					pc.ValorMaximoSaqueRotativo,
					pc.ValorMinimoSaqueComplementar,
					pc.ValorMaximoSaqueComplementar
				};
				AcessoTabelasJD.ExecutarRequisicao(PROC_PRODUTOS_CARTAO_INCLUIR, ref parametros);
			}

			if (pProduto.LimitesIdadeCartao != null)
			{
				foreach (ProdutoIdade pi in pProduto.LimitesIdadeCartao)
				{
					parametros = new object[]
					{
						codigoProduto,
						pi.IdadeMaxima,
						pi.FatorRMC,
						pi.ValorMaximoOperacao,
					};
					AcessoTabelasJD.ExecutarRequisicao(PROC_PRODUTOS_IDADE_INCLUIR, ref parametros);
				}
			}

			if (pProduto.LimitesIdadeSaque != null)
			{
				foreach (ProdutoIdade pi in pProduto.LimitesIdadeSaque)
				{
					parametros = new object[]
					{
						codigoProduto,
						pi.IdadeMaxima,
						pi.ValorMaximoOperacao,
					};
					AcessoTabelasJD.ExecutarRequisicao(PROC_PRODUTOS_IDADE_SAQUE_INCLUIR, ref parametros);
				}
			}

		}

		public void AlterarProduto(Produto pProduto, int pCodUsuario)
		{
			object[] parametros =
			{
				pProduto.CodigoProduto, //SEntPIIDPROD		NUMBER(10) Tipo do Produto Criado
				pProduto.NomeProduto, //SEntPRNOMEPROD      CHAR(50) Nome do Produto (Sempre deve estar em maiúsculo)
				pProduto.IDExterno, //SEntPRIDEXT		    CHAR(20) ID Externo de Cadastro de Operação (Usado para integração/importação, geralmente é inserido no campo PRSEGUROPLANO nas integrações)
				TiposCartao.ConverterTipoProduto(pProduto.TipoProduto), //SEntPRTPPROD		NUMBER(05) Tipo de Produto 1- Normal, 2- Cartão de Credito
				pProduto.IdadeMinima, //SEntPRIDADEMIN		NUMBER(05) Idade Mínima para o Contrato de Empréstimo
				pProduto.IdadeMaxima, //SEntPRIDADEMAX		NUMBER(05) Idade Máxima para o Contrato de Empréstimo
				pProduto.ValorMinimoOperacao, //SEntPRVLROPERMIN NUMBER(09,2) Valor Mínimo da Dívida
				pProduto.CodigoEsteira, //SEntPRCODEST		NUMBER(05) Código de Esteira do Produto
				TiposCartao.ConverterTipoQuantidadeDeOperacoes(pProduto.TipoDeQuantidadeDeOperacoes), //SEntPRTPQTDOPER  NUMBER Tipo de Qtd de Operações: 1-Por CPF, 2-Por Matrícula
				pProduto.QuantidadeDeContratos, //SEntPRQTDOPER		NUMBER Soma de Operações: 1-Soma no Mês, 2-Soma na Vida
				TiposCartao.ConverterTipoCalculoSimulacao(pProduto.TipoCalculoSimulacao), //SEntPRTPCALCSIMU	CHAR(1) Indica se O Cálculo da Simulação Deve Considerar Parcelas Fixas: Null-Não, S-SIM
				TiposCartao.ConverterTipoIOC(pProduto.TipoIOC), //SEntPRTPIOC		NUMBER(1) Tipo do IOC: 1-Percentual, 2-Valor Fixo
				pProduto.FinanciaIOC ? "S" : "N", //SEntPRFINIOC		CHAR(1) Indica se O IOC Deve Ser Financiado: Null-Não, S-SIM
				pProduto.PrefixoOperacao, //SEntPRPREFIXOPER CHAR(5) Prefixo da Operação
				pProduto.MascaraOperacao, //SEntPRPICTOPER	CHAR(20) Mascara da Operação, Ex: ###-##.##.#####-#/##
				pProduto.CalcularDVOperacao ? "S" : "N", //SEntPRCALCDVOPER	CHAR(1) Calcular o Dígito Verificador da Operação (N/S)
				pProduto.CodigoModalidade, //SEntPRCODMD		NUMBER Código da Modalidade de Crédito Configurada no Produto
				TiposCartao.ConverterTipoCalculoSaque(pProduto.TipoCalculoSaque), //SEntPRTPCALCSAQ	NUMBER Tipo de Calculo de Saque: 0-Padrão, 1-Saque Compras, 2-Saque Limite Total
				TiposCartao.ConverterTipoValidacaoIdade(pProduto.TipoValidacaoIdade), //SEntPRTPIDADE		NUMBER Tipo da Validação da Idade: 1-Padrão, 2-Complementar,3-Padrão e Complementar
				pProduto.HorarioCorte, //SEntPRHRCORTE		CHAR(05) Horário de Corte para Proposta
				pProduto.ValidaBancoDigital ? "S" : "N",//SEntPRVALBCODIG	CHAR(1) Permite Validar A Conta do Cliente no Banco Digital (N/S)
				TiposCartao.ConverterTipoValor(pProduto.TipoValorTC),  //SEntPRTPVLRTC NUMBER(09) Tipo do Valor do TAC: 1-Padrão, 2-Percentual
				pProduto.ValorTC, //SEntPVLRRTC NUMBER(09,2) Valor do TAC
				pProduto.IDCamposObrigatorios, //SEntPRIDCMPOBRIG	NUMBER(09) ID de Campos Obrigatórios
				pProduto.CodigoFormalizacao, //SEntPRIDFORM		NUMBER(09) Código de Formalização Opcional do Produto
				TiposCartao.ConverterTipoValor(pProduto.TipoValorSeguro), //SEntPRTPVLRSEG	NUMBER(09) Tipo do Valor do Seguro: 1-Padrão, 2-Percentual
				pProduto.ValorRegraSeguro, //SEntPRVLRSEG		NUMBER(09,2) Valor Padrão do Seguro
				pProduto.ValorMaximoSegurado, //SEntPRVLRLIMSEG	NUMBER(15,2) Valor Limite para Cobrança do Seguro
				pProduto.CodigoModalidadeSegPrestamista, //SEntPRCODMDSEGPREST	NUMBER Código da Modalidade de Crédito para Seguro Prestamista
				pProduto.PermiteIsentarSeguro ? "S" : "N",//SEntPRISENTASEG	CHAR(1) Permite isentar Seguro do Cliente (N/S)
				pProduto.ValorPremio, //SEntPRVLRPREMIO	NUMBER Valor do prêmio do seguro contratado pelo cliente
				pProduto.ProdutoSeguro.ValorSeguro, //SEntPRSEGUROVALOR	NUMBER Valor padrão do Produto do Seguro Prestamista
				string.IsNullOrEmpty(pProduto.ProdutoSeguro.Recorrencia) ?  string.Empty : pProduto.ProdutoSeguro.Recorrencia, //SEntPRSEGURORECORRENCIA Recorrencia do Seguro: M-Mensal, A-Anual
				string.IsNullOrEmpty(pProduto.ProdutoSeguro.Abatimento) ? string.Empty : pProduto.ProdutoSeguro.Abatimento, //SEntPRSEGUROABATIMENTO Abatimento do Seguro: S-Segurado, C-Cliente
				pProduto.ProdutoSeguro.PermiteIsentarSeguro, //SEntPRSEGUROISENTA Isenção do Seguro : (0-Não, 1-Sim)
				pProduto.QuantidadeParcelasSeguro, //SEntPRSEGUROQTDPARC Quantidade de Parcelas do Seguro
				pProduto.CodigoModalidadeSeguro, //SEntPRCODMDSEG NUMBER Código da Modalidade de Crédito para Seguro Prestamista
				pCodUsuario, //SEnPRCODUSERCAD	  NUMBER Usuário Que Alterou o Produto
				pProduto.IDDocumentosObrigatorios, //SEntPRIDDOCOBRIG NUMBER ID de Documentos Obrigatórios
				Convert.ToInt32 (TiposCartao.ConverterTipoCalculoConvenio(pProduto.TipoCalculoConvenio)),//SEntPRTIPOCALCULOCONVENIO
				pProduto.CodigoConvenio,//SEntPRCODCONV CHAR(10) Código de convênio
			};

			AcessoTabelasJD.ExecutarRequisicao(PROC_PRODUTOS_ALTERAR, ref parametros);

			// Unlike the age limits, the card percentages are only updated when present; a null
			// value leaves the stored row untouched instead of deleting it.
			ProdutoCartao pc = pProduto.CartaoConsignado;
			if (pc != null)
			{
				parametros = new object[]
				{
					pProduto.CodigoProduto,
					pc.PorcentagemCompras,
					pc.PorcentagemSaqueComplementar,
					pc.PorcentagemSaqueRotativo,
					pc.ValorMinimoSaqueRotativo,
					pc.ValorMaximoSaqueRotativo,
					pc.ValorMinimoSaqueComplementar,
					pc.ValorMaximoSaqueComplementar
				};
				AcessoTabelasJD.ExecutarRequisicao(PROC_PRODUTOS_CARTAO_ALTERAR, ref parametros);
			}

			// Card age limits are deleted and then re-inserted from the list, so the stored set
			// always becomes exactly what the caller sent; a null or empty list leaves the product
			// with no card age limits.
			parametros = new object[] { pProduto.CodigoProduto };
			AcessoTabelasJD.ExecutarRequisicao(PROC_PRODUTOS_IDADE_EXCLUIR, ref parametros);

			if (pProduto.LimitesIdadeCartao != null)
			{
				foreach (ProdutoIdade pi in pProduto.LimitesIdadeCartao)
				{
					parametros = new object[]
					{
						pProduto.CodigoProduto,
						pi.IdadeMaxima,
						pi.FatorRMC,
						pi.ValorMaximoOperacao,
					};
					AcessoTabelasJD.ExecutarRequisicao(PROC_PRODUTOS_IDADE_INCLUIR, ref parametros);
				}
			}

			// Same replace-all rule for withdrawal age limits: a null or empty list clears them
			// all.
			parametros = new object[] { pProduto.CodigoProduto };
			AcessoTabelasJD.ExecutarRequisicao(PROC_PRODUTOS_IDADE_SAQUE_EXCLUIR, ref parametros);

			if (pProduto.LimitesIdadeSaque != null)
			{
				foreach (ProdutoIdade pi in pProduto.LimitesIdadeSaque)
				{
					parametros = new object[]
					{
						pProduto.CodigoProduto,
						pi.IdadeMaxima,
						pi.ValorMaximoOperacao,
					};
					AcessoTabelasJD.ExecutarRequisicao(PROC_PRODUTOS_IDADE_SAQUE_INCLUIR, ref parametros);
				}
			}
		}

		/// <summary>
		/// Returns null, not an empty list, when no row falls in the requested page.
		/// </summary>
		public Produtos ConsultarProduto_ListaPaginada(int pCodigoProduto, string pNomeProduto, int pTipoProduto, int pCodigoEsteira,
			int pStartRow, int pMaxRows)
		{
			Produtos listaProdutos = null;

			object[] parametros =
			{
			    pCodigoProduto,
			    pNomeProduto,
			    pTipoProduto,
			    pCodigoEsteira,
			    "N",
			    pStartRow, //Indica o registro inicial da paginação
			    pMaxRows, //Indica a quantidade de registros retornada na paginação
			    0
			};
			DataSet dsRetorno = AcessoTabelasJD.ObterRegistros(PROC_PRODUTOS_LISTA_PAGINADA, ref parametros);

			if (dsRetorno.Tables.Count > 0 && dsRetorno.Tables[0].Rows.Count > 0)
			{
				listaProdutos = new Produtos();
				foreach (DataRow dr in dsRetorno.Tables[0].Rows)
				{
					listaProdutos.Add(PreencherDataSetProduto(dr));
				}
			}

			return listaProdutos;
		}

		/// <summary>
		/// Takes the same filters as the paged list so that the total matches the pages it returns.
		/// </summary>
		public int ConsultarProduto_QtdListaPaginada(int pCodigoProduto, string pNomeProduto, int pTipoProduto, int pCodigoEsteira)
		{
			object[] parametros =
			{
			    pCodigoProduto,
			    pNomeProduto,
			    pTipoProduto,
			    pCodigoEsteira,
			    "S", //Cálculo de Quantidade
			    0,
			    0,
			    0
			};
			AcessoTabelasJD.ExecutarRequisicao(PROC_PRODUTOS_LISTA_PAGINADA, ref parametros);

			// In count mode the total comes back in the last, output slot of the ref array, not as
			// a result set.
			return Convert.ToInt32(parametros[parametros.Length - 1]);
		}

		/// <summary>
		/// Maps one product row shared by the lookup, proposal and paged procedures, so every
		/// column read here must exist in all of their result sets.
		/// </summary>
		private Produto PreencherDataSetProduto(DataRow dr)
		{
			Produto p = new Produto();

			// The code column is read only when present, because some result sets that reach here
			// do not include it; CodigoProduto then keeps its default.
			if (dr.Table.Columns.Contains("PRCODPROD"))
			{
				p.CodigoProduto = Convert.ToInt32(dr["PRCODPROD"]);
			}
			p.NomeProduto = Convert.ToString(dr["PRNOMEPROD"]);
			p.IDExterno = Convert.ToString(dr["PRIDEXT"]);
			p.TipoProduto = TiposCartao.ConverterTipoProduto(Convert.ToInt32(dr["PRTPPROD"]));
			p.HorarioCorte = Convert.ToString(dr["PRHRCORTE"]);
			p.IdadeMinima = Convert.ToInt32(dr["PRIDADEMIN"]);
			p.IdadeMaxima = Convert.ToInt32(dr["PRIDADEMAX"]);
			p.ValorMinimoOperacao = Convert.ToDouble(dr["PRVLROPERMIN"]);
			p.CodigoModalidade = Convert.ToInt32(dr["PRCODMD"]);
			p.CodigoEsteira = Convert.ToInt32(dr["PRCODEST"]);
			p.NomeEsteira = Convert.ToString(dr["EMNOMEEST"]);
			p.QuantidadeDeContratos = Convert.ToInt32(dr["PRQTDOPER"]);
			p.TipoDeQuantidadeDeOperacoes = TiposCartao.ConverterTipoQuantidadeDeOperacoes(Convert.ToInt32(dr["PRTPQTDOPER"]));
			p.TipoCalculoSimulacao = TiposCartao.ConverterTipoCalculoSimulacao(Convert.ToString(dr["PRTPCALCSIMU"]));
			p.TipoIOC = TiposCartao.ConverterTipoIOC(Convert.ToInt32(dr["PRTPIOC"]));
			p.FinanciaIOC = Convert.ToString(dr["PRFINIOC"]) == "S";
			p.PrefixoOperacao = Convert.ToString(dr["PRPREFIXOPER"]);
			p.MascaraOperacao = Convert.ToString(dr["PRPICTOPER"]);
			p.CalcularDVOperacao = Convert.ToString(dr["PRCALCDVOPER"]) == "S";
			p.TipoCalculoSaque = TiposCartao.ConverterTipoCalculoSaque(Convert.ToString(dr["PRTPCALCSAQ"]));
			p.TipoValidacaoIdade = TiposCartao.ConverterTipoValidacaoIdade(Convert.ToString(dr["PRTPIDADE"]));
			p.ValidaBancoDigital = Convert.ToString(dr["PRVALBCODIG"]) == "S";
			p.TipoValorTC = TiposCartao.ConverterTipoValor(Convert.ToString(dr["PRTPVLRTC"]));
			p.ValorTC = Convert.ToDouble(dr["PRVLRTC"]);
			p.TipoValorSeguro = TiposCartao.ConverterTipoValor(Convert.ToString(dr["PRTPVLRSEG"]));
			p.ValorRegraSeguro = Convert.ToDouble(dr["PRVLRSEG"]);
			p.ValorMaximoSegurado = Convert.ToDouble(dr["PRVLRLIMSEG"]);
			p.IDCamposObrigatorios = Convert.ToInt32(dr["PRIDCMPOBRIG"]);
			p.IDDocumentosObrigatorios = Convert.ToInt32(dr["PRIDDOCOBRIG"]);
			p.CodigoFormalizacao = Convert.ToInt32(dr["PRIDFORM"]);
			p.PermiteIsentarSeguro = Convert.ToString(dr["PRISENTASEG"]) == "S";
			p.ValorPremio = Convert.ToDouble(dr["PRVLRPREMIO"]);
			// Convert.ToInt16 overflows above 32767 and throws on DBNull, as do the other numeric
			// conversions in this method.
			p.QuantidadeParcelasSeguro = Convert.ToInt16(dr["PRSEGUROQTDPARC"]);

			p.ProdutoSeguro.ValorSeguro = Convert.ToDouble(dr["PRSEGUROVALOR"]);
			// Any value other than "C" becomes "S", so null or unexpected values fall back to "S".
			p.ProdutoSeguro.Abatimento = Convert.ToString(dr["PRSEGUROABATIMENTO"]) == "C" ? "C" : "S";
			// Any value other than "A" becomes "M", so null or unexpected values fall back to "M".
			p.ProdutoSeguro.Recorrencia = Convert.ToString(dr["PRSEGURORECORRENCIA"]) == "A" ? "A" : "M";
			// Stored as a flag that Convert.ToBoolean must accept; the writers send the same
			// boolean back.
			p.ProdutoSeguro.PermiteIsentarSeguro = Convert.ToBoolean(dr["PRSEGUROISENTA"]);

			p.CodigoModalidadeSeguro = Convert.ToInt32(dr["PRCODMDSEG"]);
			p.CodigoModalidadeSegPrestamista = Convert.ToInt32(dr["PRCODMDSEGPREST"]);
			p.CodigoConvenio = Convert.ToString(dr["PRCODCONV"]);
			// A null or DBNull calculation type falls back to Padrao instead of being converted.
			p.TipoCalculoConvenio = dr["PRTIPOCALCULOCONVENIO"] == null ||
			                        dr["PRTIPOCALCULOCONVENIO"] == DBNull.Value
				? TiposCartao.TipoCalculoConvenio.Padrao
				: TiposCartao.ConverterTipoCalculoConvenio(Convert.ToString(dr["PRTIPOCALCULOCONVENIO"]));
			return p;
		}

		/// <summary>
		/// Returns the raw DataSet for CSV export; the user login is passed through to the
		/// procedure.
		/// </summary>
		public DataSet GetDataSetToCSV(string pLoginUsuario)
		{
			object[] parametros = {pLoginUsuario };
			return AcessoTabelasJD.ObterRegistros(PROC_PRODUTOS_DATASET_CSV, ref parametros);
		}

		#endregion
	}
}
