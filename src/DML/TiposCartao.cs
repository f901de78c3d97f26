/*
 * Converts card-module enums to and from the forms used outside them: short text codes taken from
 * DefaultValue attributes, plain integers, and display descriptions. Every enum these methods
 * handle is declared as a nested type of this class. Most text parsers wrap a lookup helper in a
 * catch that returns a fixed fallback member. The layout parser falls back only for one exception
 * message, and the command parser searches for letters instead. Two methods read the shared
 * Sigla.Cliente setting, so their results change with the running client, and the layout section
 * also maps each consignment layout to a margin processor and to a service path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TELVOVIO.BPOPadrao.DML;
using TELVOVIO.Clientes;
using TELVOVIO.Modulos.DML;
using TELVOVIO.Util.Atributos;
using TELVOVIO.Util.Tipos;

namespace TELVOVIO.BPOCartao.DML
{
	/// <summary>
	/// Every member is static, and the enums are nested, so callers write TiposCartao.TipoProposta
	/// and so on. The class derives from Tipos, so members of that base are reachable through this
	/// name as well.
	/// </summary>
	public class TiposCartao : Tipos
	{
		#region [ TipoSituacaoProposta ]

		/// <summary>
		/// Converter um texto para tipo 'TipoSituacaoProposta'
		/// </summary>
		/// <param name="pTipoSituacaoProposta">Texto para converter</param>
		/// <returns>Tipo convertido</returns>
		public static TipoSituacaoProposta ConverterTipoSituacaoProposta (string pTipoSituacaoProposta)
		{
			// Any exception from the helper, whatever its cause, is swallowed and turned into
			// Cadastro, the member with value 0. A caller therefore gets the same result for the
			// code "CAD" as for text the helper cannot resolve.
			try
			{
				return pTipoSituacaoProposta.GetEnumValueFromDefaultValue<TipoSituacaoProposta>();
			}
			catch
			{
				return TipoSituacaoProposta.Cadastro;
			}
		}
		/// <summary>
		/// Converter um 'TipoSituacaoProposta' para texto
		/// </summary>
		/// <param name="pTipoSituacaoProposta">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static string ConverterTipoSituacaoProposta(TipoSituacaoProposta pTipoSituacaoProposta)
		{
			// Has no catch, so an exception raised by ToDefaultValue reaches the caller, unlike
			// the string overload above, which swallows them. Aprovado carries the code "APR" in
			// its DefaultValue attribute.
			return pTipoSituacaoProposta.ToDefaultValue();
		}

		// <summary>
		/// Converter um 'TipoSituacaoProposta' para texto
		/// </summary>
		/// <param name="pTipoSituacaoProposta">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static string ConverterDescricaoTipoSituacaoProposta(TipoSituacaoProposta pTipoSituacaoProposta)
		{
			// Gives plural labels for list headings on some members and singular labels on others,
			// such as "Liberado" and "Pago". The text comes from this switch, not from the
			// Description attributes on the enum.
			switch (pTipoSituacaoProposta)
			{
				case TipoSituacaoProposta.Cadastro: { return "Cadastradas"; }
				case TipoSituacaoProposta.Aprovado: { return "Aprovadas"; }
				case TipoSituacaoProposta.Integrado: { return "Integradas"; }
				case TipoSituacaoProposta.Reprovado: { return "Reprovadas"; }
				case TipoSituacaoProposta.Pendente: { return "Pendentes"; }
				case TipoSituacaoProposta.Simulacao: { return "Simulação"; }
				case TipoSituacaoProposta.Liberado: { return "Liberado"; }
				case TipoSituacaoProposta.Pago: { return "Pago"; }
				case TipoSituacaoProposta.Total: { return "Total"; }
			}

			// Members with no case above land here, so Andamento, Cancelado and CCB all come back
			// as "Cadastradas", the same text as Cadastro.
			return "Cadastradas";
		}

		#endregion

		#region [ TipoExtensaoArquivo ]

		/// <summary>
		/// Converter um texto para tipo 'TipoExtensaoArquivo'
		/// </summary>
		/// <param name="pExtensao">Texto para converter</param>
		/// <returns>Tipo convertido</returns>
		public static TipoExtensaoArquivo ConverterTipoExtensaoArquivo(string pExtensao)
		{
			// Falls back to Outros, whose number is 0 and whose DefaultValue code is the word
			// "Outros", so an unrecognised extension and a real "Outros" code give the same
			// member.
			try
			{
				return pExtensao.GetEnumValueFromDefaultValue<TipoExtensaoArquivo>();
			}
			catch
			{
				return TipoExtensaoArquivo.Outros;
			}
		}
		/// <summary>
		/// Converter um 'TipoExtensaoArquivo' para texto
		/// </summary>
		/// <param name="pExtensao">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static string ConverterTipoExtensaoArquivo(TipoExtensaoArquivo pExtensao)
		{
			// Returns the DefaultValue code, so JPEG gives "JPEG" and JPG gives "JPG". The two
			// stay distinct members with their own codes.
			return pExtensao.ToDefaultValue();
		}

		#endregion

		#region [ TipoDocumento ]

		/// <summary>
		/// Converter um texto para tipo 'TipoDocumento'
		/// </summary>
		/// <param name="pTipoDocumento">Texto para converter</param>
		/// <returns>Tipo convertido</returns>
		public static TipoDocumento ConverterTipoDocumento(int pTipoDocumento)
		{
			// The stored number maps straight onto TipoDocumento by underlying value. 20 gives
			// RGVerso and 2 gives CPF, because the members are numbered out of declaration order.
			try
			{
				return (TipoDocumento)pTipoDocumento;
			}
			catch
			{
				return TipoDocumento.Nao_Definido;
			}
		}

		/// <summary>
		/// Kept under its own name because ConverterTipoDocumento(TipoDocumento) already returns
		/// the description string, and C# cannot overload on return type alone.
		/// </summary>
		public static int ConverterTipoDocumentoInt(TipoDocumento pTipoDocumento) => (int)pTipoDocumento;

		/// <summary>
		/// Converter um 'TipoDocumento' para texto
		/// </summary>
		/// <param name="pTipoDocumento">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static string ConverterTipoDocumento(TipoDocumento pTipoDocumento)
		{
			// Returns the Description text, not a code: Comprovante_Endereco gives "Comprovante de
			// Endereço" and FichaCadastral gives "ADF".
			return pTipoDocumento.ToDescription();
		}
		#endregion

		#region [ TipoProduto ]

		/// <summary>
		/// Converter um texto para tipo 'TipoProduto'
		/// </summary>
		/// <param name="pTipo">Texto para converter</param>
		/// <returns>Tipo convertido</returns>
		public static TipoProduto ConverterTipoProduto(int pTipo)
		{
			// The number maps by underlying value, for example 3 gives TorbeMex and 6 gives
			// EmprestimoConsignado.
			try
			{
				return (TipoProduto)pTipo;
			}
			catch
			{
				return TipoProduto.NaoDefinido;
			}
		}
		/// <summary>
		/// Converter um 'TipoProduto' para texto
		/// </summary>
		/// <param name="pTipo">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static int ConverterTipoProduto(TipoProduto pTipo)
		{
			// For this enum the enum-taking overload returns the number, while for TipoDocumento
			// the same-shaped overload returns a description. The return type tells which form a
			// given Converter method produces.
			return (int)pTipo;
		}

		/// <summary>
		/// Converter um 'TipoProduto' para texto com suas respectivas descrições
		/// </summary>
		/// <param name="pTipo">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static string ConverterDescricaoTipoProduto(TipoProduto pTipo)
		{
			// Starts empty, so NaoDefinido, and any number cast into TipoProduto that matches no
			// branch, come back as an empty string rather than a label.
			var tipoProduto = string.Empty;
			// Only CartaoConsignado varies by client; every other product has a fixed label
			// regardless of Sigla.Cliente.
			if (pTipo == TipoProduto.CartaoConsignado)
			{
				// The same product is labelled differently for the RenleLio client, so this text
				// depends on the running client as well as on the product.
				tipoProduto = Sigla.Cliente == Sigla.Clientes.RenleLio ? "Antecipação de Remuneração" : "Cartão Consignado";
			}
			else if (pTipo == TipoProduto.Meltatec)
			{
				// Meltatec and TorbeMex are also names in Sigla.Clientes, but the labels here
				// depend only on the product value passed in.
				tipoProduto = "Meltatec";
			}
			else if (pTipo == TipoProduto.TorbeMex)
			{
				tipoProduto = "TorbeMex";
			}
			else if (pTipo == TipoProduto.CartaoBeneficio)
			{
				tipoProduto = "Cartão Benefício";
			}
			else if (pTipo == TipoProduto.Adiantamento_Salarial)
			{
                // The label carries accents and spaces, so it is meant for display and is not a
                // code to compare against stored data.
                tipoProduto = "Adiantamento Salarial";
            }
			else if (pTipo == TipoProduto.EmprestimoConsignado)
			{
                tipoProduto = "Empréstimo Consignado";
            }

			// Returns the label chosen by the single matching branch; the branches test distinct
			// members, so at most one assignment runs.
			return tipoProduto;
		}
		#endregion

		#region [ TipoCalculoSaque ]

		/// <summary>
		/// Converter um texto para tipo 'TipoCalculoSaque'
		/// </summary>
		/// <param name="pTipo">Texto para converter</param>
		/// <returns>Tipo convertido</returns>
		public static TipoCalculoSaque ConverterTipoCalculoSaque (string pTipo)
		{
			// Falls back to ValorSolicitado, the member with number 0 and code "V", for any
			// exception from the lookup.
			try
			{
				return pTipo.GetEnumValueFromDefaultValue<TipoCalculoSaque>();
			}
			catch
			{
				return TipoCalculoSaque.ValorSolicitado;
			}
		}
		/// <summary>
		/// Converter um 'TipoCalculoSaque' para texto
		/// </summary>
		/// <param name="pTipo">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static string ConverterTipoCalculoSaque(TipoCalculoSaque pTipo)
		{
			// ValorRMC gives "R" and ValorSolicitado gives "V".
			return pTipo.ToDefaultValue();
		}
		#endregion

		#region [ TipoValidacaoIdade ]

		/// <summary>
		/// Converter um texto para tipo 'TipoValidacaoIdade'
		/// </summary>
		/// <param name="pTipo">Texto para converter</param>
		/// <returns>Tipo convertido</returns>
		public static TipoValidacaoIdade ConverterTipoValidacaoIdade (string pTipo)
		{
			// Falls back to DataBase ("B"), so age is checked against the base date whenever the
			// stored code cannot be read.
			try
			{
				return pTipo.GetEnumValueFromDefaultValue<TipoValidacaoIdade>();
			}
			catch
			{
				return TipoValidacaoIdade.DataBase;
			}
		}
		/// <summary>
		/// Converter um 'TipoValidacaoIdade' para texto
		/// </summary>
		/// <param name="pTipo">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static string ConverterTipoValidacaoIdade(TipoValidacaoIdade pTipo)
		{
			// DataVencimento gives "V"; the same letter means ValorSolicitado in TipoCalculoSaque,
			// so a code only has meaning together with its enum.
			return pTipo.ToDefaultValue();
		}
		#endregion

		#region [ TipoProposta ]

		/// <summary>
		/// Converter um texto para tipo 'TipoProposta'
		/// </summary>
		/// <param name="pTipo">Texto para converter</param>
		/// <returns>Tipo convertido</returns>
		public static TipoProposta ConverterTipoProposta(int pTipo)
		{
			// The number maps by underlying value: 7 gives CartaoSaqueRefin and 13 gives
			// AutomaticoAC.
			try
			{
				return (TipoProposta)pTipo;
			}
			catch
			{
				return TipoProposta.NaoDefinido;
			}
		}

		/// <summary>
		/// Converter um 'TipoProposta' para texto
		/// </summary>
		/// <param name="pTipo">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static int ConverterTipoProposta(TipoProposta pTipo)
		{
			// Returns the underlying number, the same value ConverterTipoProposta(int) takes back.
			return (int)pTipo;
		}

		/// <summary>
		/// Converter um 'TipoProposta' para texto
		/// </summary>
		/// <param name="pTipo">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static string ConverterDescricaoTipoProposta(TipoProposta pTipo)
		{
			// Returns the display text: CartaoMaisSaqueParcelado gives "Cartão Sacado" and
			// CartaoDeCredito gives "Cartão Sem Saque". NaoDefinido is declared with an empty
			// Description.
			return pTipo.ToDescription();
		}

		/// <summary>
		/// Recupera os tipos de proposta de cartão conforme o cliente atual do sistema
		/// </summary>
		/// <returns>
		/// Retorna uma lista de tipos de proposta
		/// </returns>
		public static List<TipoProposta> ObterTiposPropostaPorCliente()
		{
			// A new list is built on every call, so callers may add to or remove from it without
			// touching other callers. The insertion order below is the order in which the kinds
			// are returned.
			var tiposProposta = new List<TipoProposta>();

			#region [ TipoPropostaPadrao ]

			// GalvaTia gets both rotating withdrawal kinds in its base set. Every other client gets
			// only three base kinds.
			if (Sigla.Cliente == Sigla.Clientes.GalvaTia)
			{
				// For GalvaTia the base set is five kinds, and the refinancing block below adds
				// CartaoSaqueRefin, for six in all.
				tiposProposta.Add(TipoProposta.CartaoMaisSaqueParcelado);
				tiposProposta.Add(TipoProposta.CartaoMaisSaqueRotativo);
				tiposProposta.Add(TipoProposta.CartaoDeCredito);
				tiposProposta.Add(TipoProposta.CartaoSaqueComplementar);
				tiposProposta.Add(TipoProposta.CartaoSaqueRotativo);
			}
			else
			{
				// These three kinds are the whole result for any client not named in the blocks
				// below.
				tiposProposta.Add(TipoProposta.CartaoMaisSaqueParcelado);
				tiposProposta.Add(TipoProposta.CartaoDeCredito);
				tiposProposta.Add(TipoProposta.CartaoSaqueComplementar);
			}

			#endregion

			#region [ TipoPropostaRefin ]

			// Membership of one client in this list is independent of the debt-purchase list
			// below. RenleLio, for example, ends with the three base kinds plus CartaoSaqueRefin,
			// four in all.
			if (Sigla.Cliente == Sigla.Clientes.TorbeMex 
				|| Sigla.Cliente == Sigla.Clientes.Meltatec 
				|| Sigla.Cliente == Sigla.Clientes.RenleLio
				|| Sigla.Cliente == Sigla.Clientes.BPO
				|| Sigla.Cliente == Sigla.Clientes.GalvaTia_BPO
				|| Sigla.Cliente == Sigla.Clientes.LorraVo
				|| Sigla.Cliente == Sigla.Clientes.GalvaTia
				)
			{
				// Appended after the base kinds, so for these clients CartaoSaqueRefin is always
				// fourth, or sixth for GalvaTia.
				tiposProposta.Add(TipoProposta.CartaoSaqueRefin);
			}
			#endregion

			#region [ TipoPropostaReincide ]

			// Debt purchase is offered to a narrower set of clients than refinancing. RenleLio and
			// GalvaTia are not included.
			if (Sigla.Cliente == Sigla.Clientes.TorbeMex
				|| Sigla.Cliente == Sigla.Clientes.Meltatec
				|| Sigla.Cliente == Sigla.Clientes.BPO
				|| Sigla.Cliente == Sigla.Clientes.GalvaTia_BPO
				|| Sigla.Cliente == Sigla.Clientes.LorraVo)
			{
				// A BPO or LorraVo client ends here with five kinds: the three base kinds,
				// CartaoSaqueRefin and CartaoCompraDeDivida.
				tiposProposta.Add(TipoProposta.CartaoCompraDeDivida);
			}

			#endregion

			#region [ Parcelado ]
			// TorbeMex and Meltatec both add CartaoSaqueParcelado in separate blocks. Since a
			// client matches only one block, the kind is never added twice.
			if (Sigla.Cliente == Sigla.Clientes.TorbeMex)
			{
				// TorbeMex ends with six kinds, the last being CartaoSaqueParcelado.
				tiposProposta.Add(TipoProposta.CartaoSaqueParcelado);
			}
			#endregion

			#region [ Daycoval ]
			// Meltatec also gets the two external kinds. No other client is offered them.
			if (Sigla.Cliente == Sigla.Clientes.Meltatec)
			{
				// Meltatec ends with eight kinds in this order: CartaoMaisSaqueParcelado,
				// CartaoDeCredito, CartaoSaqueComplementar, CartaoSaqueRefin,
				// CartaoCompraDeDivida, CartaoSaqueParcelado, CartaoSaqueComplementarExterno,
				// CartaoSaqueRefinExterno.
				tiposProposta.Add(TipoProposta.CartaoSaqueParcelado);
				tiposProposta.Add(TipoProposta.CartaoSaqueComplementarExterno);
				tiposProposta.Add(TipoProposta.CartaoSaqueRefinExterno);
			}
			#endregion

			// Only members numbered 1 to 10 of TipoProposta can appear; the kinds from
			// AutomaticoSC (11) upward are never offered by this method.
			return tiposProposta;
		}
		#endregion

		#region [ NaturezaOcupacao ]

		/// <summary>
		/// Converter um texto para tipo 'NaturezaOcupacao'
		/// </summary>
		/// <param name="pTipo">Texto para converter</param>
		/// <returns>Tipo convertido</returns>
		public static NaturezaOcupacao ConverterNaturezaOcupacao(int pTipo)
		{
			// The number maps by underlying value: 7 gives Funcionario_Publico and 11 gives
			// Temporario.
			try
			{
				return (NaturezaOcupacao)pTipo;
			}
			catch
			{
				return NaturezaOcupacao.NaoDefinido;
			}
		}

		/// <summary>
		/// Converter um 'NaturezaOcupacao' para texto
		/// </summary>
		/// <param name="pTipo">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static int ConverterNaturezaOcupacao(NaturezaOcupacao pTipo)
		{
			// Returns the underlying number that ConverterNaturezaOcupacao(int) reads back.
			return (int)pTipo;
		}

		/// <summary>
		/// Converter um 'NaturezaOcupacao' para texto
		/// </summary>
		/// <param name="pTipo">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static string ConverterDescricaoNaturezaOcupacao(NaturezaOcupacao pTipo)
		{
			// Funcionario_Publico gives "Funcionário Público". NaoDefinido is the only member
			// declared without a Description attribute.
			return pTipo.ToDescription();
		}

		#endregion

		#region [ TipoValor ]

		/// <summary>
		/// Converter um texto para tipo 'TipoValor'
		/// </summary>
		/// <param name="pTipo">Texto para converter</param>
		/// <returns>Tipo convertido</returns>
		public static TipoValor ConverterTipoValor (string pTipo)
		{
			// Falls back to Fixo ("F"), so a value whose type cannot be read is treated as a fixed
			// amount, not a percentage.
			try
			{
				return pTipo.GetEnumValueFromDefaultValue<TipoValor>();
			}
			catch
			{
				return TipoValor.Fixo;
			}
		}
		/// <summary>
		/// Converter um 'TipoValor' para texto
		/// </summary>
		/// <param name="pTipo">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static string ConverterTipoValor(TipoValor pTipo)
		{
			// Percentual gives "P" and Fixo gives "F".
			return pTipo.ToDefaultValue();
		}
		#endregion

		#region [ TipoConsultaEmpregador ]
		/// <summary>
		/// This enum has only a to-number conversion here. Its members start at 1, so Empregador
		/// gives 1, Promotora 2 and Sindicato 3.
		/// </summary>
		public static int ConverterTipoConsultaEmpregador(TipoConsultaEmpregador pTipoConsulta)
		{
			return (int)pTipoConsulta;
		}
		#endregion

		#region [ StatusProcessamento ]

		/// <summary>
		/// Converter um texto para tipo 'StatusProcessamento'
		/// </summary>
		/// <param name="pStatus">Texto para converter</param>
		/// <returns>Tipo convertido</returns>
		public static StatusProcessamento ConverterStatusProcessamento (string pStatus)
		{
			// Falls back to Pendente ("P"), which is also the enum's 0 value.
			try
			{
				return pStatus.GetEnumValueFromDefaultValue<StatusProcessamento>();
			}
			catch
			{
				return StatusProcessamento.Pendente;
			}
		}
		/// <summary>
		/// Converter um 'StatusProcessamento' para texto
		/// </summary>
		/// <param name="pStatus">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static string ConverterStatusProcessamento(StatusProcessamento pStatus)
		{
			// Returns the one-letter code, for example Finalizado gives "F" and Erro gives "E".
			return pStatus.ToDefaultValue();
		}
		#endregion

		#region [ TipoServico ]

		/// <summary>
		/// Converter um texto para tipo 'TipoServico'
		/// </summary>
		/// <param name="pTipo">Texto para converter</param>
		/// <returns>Tipo convertido</returns>
		public static TipoServico ConverterTipoServico(int pTipo)
		{
			// The number maps by underlying value: 2 gives Arquivos_Processar.
			try
			{
				return (TipoServico)pTipo;
			}
			catch
			{
				return TipoServico.NaoDefinido;
			}
		}
		/// <summary>
		/// Converter um 'TipoServico' para texto
		/// </summary>
		/// <param name="pTipo">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static int ConverterTipoServico(TipoServico pTipo)
		{
			// Returns the underlying number.
			return (int)pTipo;
		}

		#endregion

		#region [ TipoArquivo ]

		/// <summary>
		/// Converter um texto para tipo 'TipoArquivo'
		/// </summary>
		/// <param name="pTipo">Texto para converter</param>
		/// <returns>Tipo convertido</returns>
		public static TipoArquivo ConverterTipoArquivo(int pTipo)
		{
			// The number maps by underlying value: 1 gives ConsultaInadimplencia.
			try
			{
				return (TipoArquivo)pTipo;
			}
			catch
			{
				return TipoArquivo.NaoDefinido;
			}
		}
		/// <summary>
		/// Converter um 'TipoArquivo' para texto
		/// </summary>
		/// <param name="pTipo">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static int ConverterTipoArquivo(TipoArquivo pTipo)
		{
			// Returns the underlying number.
			return (int)pTipo;
		}
		#endregion

		#region [ LayoutConsignacao ]

		/// <summary>
		/// Converter um texto para tipo 'TipoLayoutConsignmacao'
		/// </summary>
		/// <param name="pLayout">Texto para converter</param>
		/// <returns>Tipo convertido</returns>
		public static LayoutConsignacao ConverterLayoutConsignacao(string pLayout)
		{
			// Unlike the other text parsers, this one does not swallow every exception.
			try
			{
				return pLayout.GetEnumValueFromDefaultValue<LayoutConsignacao>();
			}
			catch (Exception eEx)
			{
				// Only an exception whose message contains this exact text is turned into Padrao.
				// The match is on the message wording, so a helper that words the error
				// differently would make this branch stop applying.
				if (eEx.Message.Contains("Nenhum item encontrado para a valor default"))
				{
					return LayoutConsignacao.Padrao;
				}
				else
				{
					// Any other failure propagates to the caller.
					throw eEx;
				}
			}
		}
		/// <summary>
		/// Converter um 'LayoutConsignacao' para texto
		/// </summary>
		/// <param name="pLayout">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static string ConverterLayoutConsignacao(LayoutConsignacao pLayout)
		{
            // On any exception from ToDefaultValue the result is "PADR", the same code Padrao
            // carries, so callers always get some code back.
            try { return pLayout.ToDefaultValue(); } catch { return "PADR"; }
        }

		/// <summary>
		/// Converter um 'LayoutConsignacao' para texto
		/// </summary>
		/// <param name="pLayout">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static string ConverterLayoutConsignacaoConsigFacil(LayoutConsignacao pLayout)
		{
			// Produces the identifier sent to the service for a layout. It is the same as the
			// DefaultValue code except for the branches below.
			var strLayout = "PADR";

			// The branches cover exactly the ten layouts that ObterProcessadoraMargem routes to
			// ConsigFacil. Each returns a path ending in integrador_wsdl.php in place of the
			// DefaultValue code.
			if (pLayout == LayoutConsignacao.Prefeitura_JoaoPessoa)
			{
				strLayout = "/teste_integrador/integrador_wsdl.php";
			}
			else if (pLayout == LayoutConsignacao.Prefeitura_Recife)
			{
				strLayout = "/recife/integrador_wsdl.php";
			}
			else if (pLayout == LayoutConsignacao.Prefeitura_CearaMirim)
			{
				strLayout = "/cearamirim/integrador_wsdl.php";
			}
			else if (pLayout == LayoutConsignacao.Prefeitura_Teresina)
			{
				strLayout = "/teresina/integrador_wsdl.php";
			}
			else if (pLayout == LayoutConsignacao.Prefeitura_Caxias)
			{
				strLayout = "/caxias/integrador_wsdl.php";
			}
			else if (pLayout == LayoutConsignacao.Governo_Maranhao)
			{
				strLayout = "/maranhao/integrador_wsdl.php";
			}
			else if (pLayout == LayoutConsignacao.Prefeitura_Cabedelo_PB)
			{
				strLayout = "/cabedelo/integrador_wsdl.php";
			}
            else if (pLayout == LayoutConsignacao.Prefeitura_Cuiaba)
            {
                strLayout = "/cuiaba/integrador_wsdl.php";
            }
            else if (pLayout == LayoutConsignacao.Prefeitura_PortoVelho_RO)
            {
                strLayout = "/portovelho/integrador_wsdl.php";
            }
            else if (pLayout == LayoutConsignacao.Prefeitura_Piaui_PI)
            {
                // Prefeitura_Piaui_PI is the one ConsigFacil layout whose value is a bare word,
                // with no leading slash or file name.
                strLayout = "piaui";
            }
            else
			{
                // All other layouts get their DefaultValue code, for example Prefeitura_Curitiba
                // gives "PREFCURITIBA". There is no catch here, so an exception from
                // ToDefaultValue reaches the caller, unlike in
                // ConverterLayoutConsignacao(LayoutConsignacao).
                strLayout = pLayout.ToDefaultValue();
            }
			// The initial "PADR" is always replaced by one of the branches above before this
			// return.
			return strLayout;
		}

		/// <summary>
		/// Converter um 'LayoutConsignacao' para texto
		/// </summary>
		/// <param name="pLayout">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static string ConverterDescricaoLayoutConsignacao(LayoutConsignacao pLayout)
		{
            // Either an exception or a null or empty description gives "Padrão", matching the
            // Description on Padrao.
            try
            {
                // Governo_Paraiba, for example, gives "Gov Paraíba".
                var descricao = pLayout.ToDescription();
                return string.IsNullOrEmpty(descricao) ? "Padrão" : descricao;
            }
            catch { return "Padrão"; }
        }

		/// <summary>
		/// Converter um 'LayoutConsignacao' para texto
		/// </summary>
		/// <param name="pLayout">Tipo para converter</param>
		/// <returns>Texto convertido</returns>
		public static string ConverterConvenioLayoutConsignacao(LayoutConsignacao pLayout)
		{
            // The convenio identifier is the layout's number written as decimal text, not its
            // code.
            try 
            {
				// Because members are numbered out of declaration order, Siape_SAA gives "110" and
				// Prefeitura_Recife gives "147".
				int layoutInt = (int)pLayout;
				return layoutInt.ToString();
			}
            catch { return "0"; }
        }

        /// <summary>
        /// Obtém ProcessadoraMargem referente ao layout.
        /// </summary>
        /// <param name="pLayout">Tipo para converter</param>
        public static ProcessadoraMargem ObterProcessadoraMargem(LayoutConsignacao pLayout)
        {
            // The result comes only from this switch; the ProcessadoraMargemVinculada attributes
            // on LayoutConsignacao are not read here. Editing an attribute does not change what
            // this method returns.
            switch (pLayout)
            {
                // Governo_Goias_Arquivo is listed here under Arquivo, while Governo_Goias is
                // listed under NeoConsig, so the two Goiás layouts use different processors.
                case LayoutConsignacao.Prefeitura_Juriti:
                case LayoutConsignacao.Prefeitura_Cajamar:
                case LayoutConsignacao.Prefeitura_Portel:
                case LayoutConsignacao.Prefeitura_CamposGoytacazes:
                case LayoutConsignacao.Prefeitura_Louveira:
                case LayoutConsignacao.Prefeitura_Obidos:
                case LayoutConsignacao.Prefeitura_Abaetetuba:
                case LayoutConsignacao.Prefeitura_CaboFrio:
                case LayoutConsignacao.Prefeitura_ItapecericaDaSerra:
				case LayoutConsignacao.Governo_Goias_Arquivo:
					return ProcessadoraMargem.Arquivo;
                // Four layouts map to NeoConsig; Governo_Alagoas and
                // Comlurb_Prefeitura_Rio_de_Janeiro carry that attribute but are absent here, so
                // they fall to default.
                case LayoutConsignacao.Governo_Goias:
                case LayoutConsignacao.Prefeitura_Guarulhos:
                case LayoutConsignacao.Prefeitura_Sorocaba:
                case LayoutConsignacao.Prefeitura_RioDeJaneiro:
                    return ProcessadoraMargem.NeoConsig;
                // Prefeitura_Maua_SP and Prefeitura_Linhares_ES are marked ZetraSoft on the enum
                // but are not in this list, so for them the method returns NaoDefinido.
                case LayoutConsignacao.Governo_Parana:
                case LayoutConsignacao.Prefeitura_Curitiba:
                case LayoutConsignacao.Prefeitura_Foz_Iguacu:
                case LayoutConsignacao.Prefeitura_BeloHorizonte:
                case LayoutConsignacao.Prefeitura_Cariacica_ES:
                case LayoutConsignacao.Prefeitura_Serra_ES:
                case LayoutConsignacao.Prefeitura_SaoBernardoDoCampo_SP:
                case LayoutConsignacao.Tribunal_Regional_Do_Trabalho:
                case LayoutConsignacao.Prefeitura_NovaLima_MG:            
                case LayoutConsignacao.Governo_Espirito_Santo:
                case LayoutConsignacao.Prefeitura_Hortolandia_SP:
                    return ProcessadoraMargem.ZetraSoft;
                // These ten layouts also have their service paths in
                // ConverterLayoutConsignacaoConsigFacil; adding a layout here without a branch
                // there makes it send its plain DefaultValue code.
                case LayoutConsignacao.Governo_Maranhao:
                case LayoutConsignacao.Prefeitura_JoaoPessoa:
                case LayoutConsignacao.Prefeitura_Cuiaba:
                case LayoutConsignacao.Prefeitura_Teresina:
                case LayoutConsignacao.Prefeitura_CearaMirim:
                case LayoutConsignacao.Prefeitura_Caxias:
                case LayoutConsignacao.Prefeitura_Cabedelo_PB:
                case LayoutConsignacao.Prefeitura_Recife:
                case LayoutConsignacao.Prefeitura_PortoVelho_RO:
                case LayoutConsignacao.Prefeitura_Piaui_PI:
					return ProcessadoraMargem.ConsigFacil;
                // The two São Paulo layouts and Governo_MatoGrosso share one processor.
                case LayoutConsignacao.Governo_MatoGrosso:
                case LayoutConsignacao.Prefeitura_SaoPaulo:
                case LayoutConsignacao.Governo_SaoPaulo:
                    return ProcessadoraMargem.BRITETEC_Nuclea;
                // Prefeitura_CampinaGrandeSul_PR has no processor attribute on the enum, but this
                // switch still gives it Consignet.
                case LayoutConsignacao.Prefeitura_Arapongas:
                case LayoutConsignacao.Prefeitura_BalnearioCamboriu:
				case LayoutConsignacao.Prefeitura_CampinaGrandeSul_PR:
					return ProcessadoraMargem.Consignet;
                // Every layout not listed, such as Padrao, INSS, Siape or BankTools, returns
                // NaoDefinido. SafeConsig, BankTools and Serpro are never returned by this method.
                default:
					return ProcessadoraMargem.NaoDefinido;
            }
		}
		#endregion

		#region [ TipoAverbacaoEmpregador ]

		/// <summary>
		/// Converter um texto para tipo 'TipoAverbacaoEmpregador'
		/// </summary>
		/// <param name="pTipoAverbacao">Texto para converter</param>
		/// <returns>Tipo convertido</returns>
		public static TipoAverbacaoEmpregador ConverterTipoAverbacaoEmpregador(string pTipoAverbacao)
		{
            // Uses the non-generic EnumUtil lookup, which takes the enum type as a parameter, and
            // casts its result. Any exception yields NaoDefinido, the member whose code is empty.
            try { return (TipoAverbacaoEmpregador)EnumUtil.GetEnumByDefaultValue(pTipoAverbacao, typeof(TipoAverbacaoEmpregador)); }
			catch { return TipoAverbacaoEmpregador.NaoDefinido; }
		}

		/// <summary>
		/// Saque gives "S", RMC "R" and RCC "C"; NaoDefinido gives its empty code.
		/// </summary>
		public static string ConverterTipoAverbacaoEmpregador(TipoAverbacaoEmpregador pTipoAverbacao)
		{
			return pTipoAverbacao.ToDefaultValue();
		}

        #endregion

        #region [ SAASituacaoAverbacao ]

        /// <summary>
        /// Converter um texto para tipo 'SAASituacaoAverbacao'
        /// </summary>
        /// <param name="pTipoAverbacao">Texto para converter</param>
        /// <returns>Tipo convertido</returns>
        public static SAASituacaoAverbacao ConverterSaaSituacaoAverbacao(int pSitAverbacao)
        {
            // The number maps by underlying value: 4 gives Aguardando_Liberacao_Margem.
            try { return (SAASituacaoAverbacao)pSitAverbacao; }
            catch { return SAASituacaoAverbacao.Nao_Definido; }
        }

        /// <summary>
        /// Returns the underlying number.
        /// </summary>
        public static int ConverterSaaSituacaoAverbacao(SAASituacaoAverbacao pSitAverbacao)
        {
            return (int)pSitAverbacao;
        }

        /// <summary>
        /// Each member's Description repeats its own name, and Nao_Definido has an empty one.
        /// Averbado is 1 here, while in BPOSituacaoAverbacao below the member of the same name is
        /// 0, so the numbers of the two enums must not be mixed.
        /// </summary>
        public enum SAASituacaoAverbacao
        {
            [Description("")]
            Nao_Definido = 0,

            [Description("Averbado")]
            Averbado = 1,

            [Description("Nao_Averbado")]
            Nao_Averbado = 2,

            [Description("Averbado_Parcialmente")]
            Averbado_Parcialmente = 3,

            [Description("Aguardando_Liberacao_Margem")]
            Aguardando_Liberacao_Margem = 4,

            [Description("Excluido_E_Nao_Averbado")]
            Excluido_E_Nao_Averbado = 5,

            [Description("Cancelado")]
            Cancelado = 6,

            [Description("Erro_Monitoramento_Margem")]
            Erro_Monitoramento_Margem = 7,

            [Description("Monitoramento_Suspenso")]
            Monitoramento_Suspenso = 8
        }

        #endregion

        #region [ BPOSituacaoAverbacao ]

        /// <summary>
        /// Converter um texto para tipo 'BPOSituacaoAverbacao'
        /// </summary>
        /// <param name="pTipoAverbacao">Texto para converter</param>
        /// <returns>Tipo convertido</returns>
        public static BPOSituacaoAverbacao ConverterBPOSituacaoAverbacao(int pSitAverbacao)
        {
            // Only 0 maps to Averbado; every other integer, including 1, negatives and values over
            // 1, comes back as Nao_Averbado.
            if (pSitAverbacao == (int)BPOSituacaoAverbacao.Averbado)
            {
                return BPOSituacaoAverbacao.Averbado;
            }

            // Reached for every number other than 0, so this method never returns an undeclared
            // member.
            return BPOSituacaoAverbacao.Nao_Averbado;
        }

        /// <summary>
        /// Collapses any value into 0 or 1. An undeclared value cast into the enum, such as 7,
        /// comes back as 1.
        /// </summary>
        public static int ConverterBPOSituacaoAverbacao(BPOSituacaoAverbacao pSitAverbacao)
        {
            // Compares through int, so it matches exactly the member Averbado, whose number is 0.
            if ((int)pSitAverbacao == (int)BPOSituacaoAverbacao.Averbado)
            {
                return (int)BPOSituacaoAverbacao.Averbado;
            }

            return (int)BPOSituacaoAverbacao.Nao_Averbado;
        }

        /// <summary>
        /// Averbado is 0, so a field of this type that was never assigned reads as Averbado, not as
        /// Nao_Averbado.
        /// </summary>
        public enum BPOSituacaoAverbacao
        {
            Averbado = 0,
            Nao_Averbado = 1
        }

        #endregion

        #region [ TipoAcaoEsteira ]

        /// <summary>
        /// Converter um texto para tipo 'TipoAcaoEsteira'
        /// </summary>
        /// <param name="pTipoAcaoEsteira">Texto para converter</param>
        /// <returns>Tipo convertido</returns>
        public static TipoAcaoEsteira ConverterTipoAcaoEsteira(string pTipoAcaoEsteira)
        {
            // Any exception from the lookup yields NaoDefinido, whose code is the empty string.
            try { return (TipoAcaoEsteira)EnumUtil.GetEnumByDefaultValue(pTipoAcaoEsteira, typeof(TipoAcaoEsteira)); }
            catch { return TipoAcaoEsteira.NaoDefinido; }
        }

        /// <summary>
        /// Converter um 'TipoAcaoEsteira' para texto
        /// </summary>
        /// <param name="pTipoAcaoEsteira">Tipo para converter</param>
        /// <returns>Texto convertido</returns>
        public static string ConverterTipoAcaoEsteira(TipoAcaoEsteira pTipoAcaoEsteira)
        {
            // Aprovar gives "APR", Reprovar "REP", Pendenciar "PEN" and RetornarFluxo "RET".
            return pTipoAcaoEsteira.ToDefaultValue();
        }
        #endregion

        #region [ ProcessoEsteira ]

        /// <summary>
        /// Converter um texto para tipo 'ProcessoEsteira'
        /// </summary>
        /// <param name="pProcesso">Texto para converter</param>
        /// <returns>Tipo convertido</returns>
        public static ProcessoEsteira ConverterProcessoEsteira(string pProcesso)
        {
            // NaoDefinido has no DefaultValue attribute, so an empty or unknown code can only
            // reach it through the catch.
            try { return (ProcessoEsteira)EnumUtil.GetEnumByDefaultValue(pProcesso, typeof(ProcessoEsteira)); }
            catch { return ProcessoEsteira.NaoDefinido; }
        }

        /// <summary>
        /// Converter um 'ProcessoEsteira' para texto
        /// </summary>
        /// <param name="pProcesso">Tipo para converter</param>
        /// <returns>Texto convertido</returns>
        public static string ConverterProcessoEsteira(ProcessoEsteira pProcesso)
        {
            // Returns the process code, for example BankSoftReservaMargem gives "RESERVAMARGEM".
            return pProcesso.ToDefaultValue();
        }

        /// <summary>
        /// Converter um 'ProcessoEsteira' para texto
        /// </summary>
        /// <param name="pProcesso">Tipo para converter</param>
        /// <returns>Texto convertido</returns>
        public static string ConverterDescricaoProcessoEsteira(ProcessoEsteira pProcesso)
        {
            // Uses ToDescricao rather than the ToDescription helper used elsewhere in this class.
            // Many descriptions begin with a {0} format placeholder, and this method passes no
            // value for it.
            return pProcesso.ToDescricao();
        }

        #endregion

        #region [ TipoAcaoProcessoEsteira ]

        /// <summary>
        /// Converter um texto para tipo 'TipoAcaoProcessoEsteira'
        /// </summary>
        /// <param name="pTipo">Texto para converter</param>
        /// <returns>Tipo convertido</returns>
        public static TipoAcaoProcessoEsteira ConverterTipoAcaoProcessoEsteira(string pTipo)
        {
            // Any exception yields SeguirEsteira rather than NaoDefinido. In
            // TipoAcaoProcessoEsteira the 0 value is FinalizarEsteira and NaoDefinido is 3.
            try
            {
                return (TipoAcaoProcessoEsteira)EnumUtil.GetEnumByDefaultValue(pTipo, typeof(TipoAcaoProcessoEsteira));
            }
            catch
            {
                // SeguirEsteira has code "A" and number 1.
                return TipoAcaoProcessoEsteira.SeguirEsteira;
            }
        }

        /// <summary>
        /// Converter um 'TipoAcaoProcessoEsteira' para texto
        /// </summary>
        /// <param name="pTipo">Tipo para converter</param>
        /// <returns>Texto convertido</returns>
        public static string ConverterTipoAcaoProcessoEsteira(TipoAcaoProcessoEsteira pTipo)
        {
            // FinalizarEsteira gives "F", SeguirEsteira "A", PararEsteira "P", and NaoDefinido its
            // empty code.
            return pTipo.ToDefaultValue();
        }

        #endregion

        #region [ TipoFormalizacao ]

        /// <summary>
        /// Converter um texto para tipo 'TipoFormalizacao'
        /// </summary>
        /// <param name="pTipo">Texto para converter</param>
        /// <returns>Tipo convertido</returns>
        public static TipoFormalizacao ConverterTipoFormalizacao(string pTipo)
        {
            // Any exception yields NaoDefinido, the member with the empty code.
            try { return pTipo.GetEnumValueFromDefaultValue<TipoFormalizacao>(); }
            catch { return TipoFormalizacao.NaoDefinido; }
        }
        /// <summary>
        /// Converter um 'TipoFormalizacao' para texto
        /// </summary>
        /// <param name="pTipo">Tipo para converter</param>
        /// <returns>Texto convertido</returns>
        public static string ConverterTipoFormalizacao(TipoFormalizacao pEnum)
        {
            // Fisica gives "F" and Digital "D".
            return pEnum.ToDefaultValue();
        }
        #endregion

        #region [ TipoSituacao ]

        /// <summary>
        /// Converter um texto para tipo 'TipoSituacao'
        /// </summary>
        /// <param name="pTipo">Texto para converter</param>
        /// <returns>Tipo convertido</returns>
        public static TipoSituacao ConverterTipoSituacao(string pTipo)
        {
            // Any exception yields Ativo ("S"), the enum's 0 value.
            try { return pTipo.GetEnumValueFromDefaultValue<TipoSituacao>(); }
            catch { return TipoSituacao.Ativo; }
        }
        /// <summary>
        /// Converter um 'TipoSituacao' para texto
        /// </summary>
        /// <param name="pTipo">Tipo para converter</param>
        /// <returns>Texto convertido</returns>
        public static string ConverterTipoSituacao(TipoSituacao pEnum)
        {
            return pEnum.ToDefaultValue();
        }
        #endregion

        #region [ TipoMotivo ]

        /// <summary>
        /// Converter um texto para tipo 'TipoMotivo'
        /// </summary>
        /// <param name="pTipo">Texto para converter</param>
        /// <returns>Tipo convertido</returns>
        public static TipoMotivo ConverterTipoMotivo(string pTipo)
        {
            // Any exception yields NaoDefinido, the member with the empty code.
            try { return pTipo.GetEnumValueFromDefaultValue<TipoMotivo>(); }
            catch { return TipoMotivo.NaoDefinido; }
        }
        /// <summary>
        /// Converter um 'TipoMotivo' para texto
        /// </summary>
        /// <param name="pTipo">Tipo para converter</param>
        /// <returns>Texto convertido</returns>
        public static string ConverterTipoMotivo(TipoMotivo pEnum)
        {
            // Recusa gives "R" and Pendencia "P".
            return pEnum.ToDefaultValue();
        }
        #endregion

        #region [ TiposComando ]

        /// <summary>
        /// Converter um texto para tipo 'TiposComando'
        /// </summary>
        /// <param name="pTipoComando">Texto para converter</param>
        /// <returns>Tipo convertido</returns>
        public static TiposComando ConverterTipoComando(string pTipoComando)
        {
            // Starts at NaoDefinido, which is also what null, empty and unmatched text return.
            var vDUT_TipoComando = TiposComando.NaoDefinido;

            // Checked first so the Contains calls below are never made on null.
            if (string.IsNullOrEmpty(pTipoComando))
            {
                return vDUT_TipoComando;
            }

            // Tests for a letter anywhere in the text, case-sensitively, and in this order. "MA"
            // therefore gives Arquivo, and "a" or "X" gives NaoDefinido.
            if (pTipoComando.Contains("A"))
            {
                vDUT_TipoComando = TiposComando.Arquivo;
            }
            else if (pTipoComando.Contains("M"))
            {
                vDUT_TipoComando = TiposComando.Manual;
            }
            else if (pTipoComando.Contains("N"))
            {
                // Assigns the value already held, so text containing "N" without "A" or "M" ends
                // as NaoDefinido, just as unmatched text does.
                vDUT_TipoComando = TiposComando.NaoDefinido;
            }

            // The letters tested match the DefaultValue codes of TiposComando, so a single-letter
            // code converts back to its own member.
            return vDUT_TipoComando;
        }
        /// <summary>
        /// Converter um 'TiposComando' para texto
        /// </summary>
        /// <param name="pTipoComando">Tipo para converter</param>
        /// <returns>Texto convertido</returns>
        public static string ConverterTipoComando(TiposComando pTiposComando)
        {
            // Arquivo gives "A", Manual "M" and NaoDefinido "N".
            return pTiposComando.ToDefaultValue();
        }
        #endregion

        #region [ TipoQuantidadeDeOperacoes ]

        /// <summary>
        /// Converter um 'TipoQuantidadeDeOperacoes' para texto
        /// </summary>
        /// <param name="pTipo">Tipo para converter</param>
        /// <returns>Texto convertido</returns>
        public static int ConverterTipoQuantidadeDeOperacoes(TipoQuantidadeDeOperacoes pTipo)
        {
            // Returns the underlying number, 1 to 4 for the declared members.
            return (int)pTipo;
        }

        /// <summary>
        /// Converter um texto para tipo 'TipoQuantidadeDeOperacoes'
        /// </summary>
        /// <param name="pTipo">Texto para converter</param>
        /// <returns>Tipo convertido</returns>
        public static TipoQuantidadeDeOperacoes ConverterTipoQuantidadeDeOperacoes(int pTipo)
        {
            try
            {
                // The number maps by underlying value: 3 gives CPF_Empregador.
                return (TipoQuantidadeDeOperacoes)pTipo;
            }
            catch
            {
                return TipoQuantidadeDeOperacoes.CPF;
            }
        }
        #endregion

        #region [ TipoCalculoSimulacao ]

        /// <summary> 
        ///  Conversão do tipo de processamento da simulação.
        /// </summary> 
        /// <param name="pTipoProcSimulacao">Tipo do processamento.</param> 
        /// <returns>Tipo convertido.</returns>
        public static TipoCalculoSimulacao ConverterTipoCalculoSimulacao(string pTipoCalculo)
        {
            // Any exception from the EnumUtil lookup yields BPO, code "BPO" and number 2, not the
            // enum's 0 value BankSoft.
            try
            {
                return (TipoCalculoSimulacao)EnumUtil.GetEnumByDefaultValue(pTipoCalculo, typeof(TipoCalculoSimulacao));
            }
            catch
            {
                return TipoCalculoSimulacao.BPO;
            }
        }

        /// <summary> 
        ///  Conversão do tipo de processamento da simulação.
        /// </summary> 
        /// <param name="pTipoProcSimulacao">Tipo do processamento.</param> 
        /// <returns>Texto convertido.</returns>

        public static string ConverterTipoCalculoSimulacao(TipoCalculoSimulacao pTipoCalculo)
        {
            // BankSoft gives "BKS" and Peak2 gives "PK2".
            return pTipoCalculo.ToDefaultValue();
        }

        #endregion

        #region [ TipoIOC ]

        /// <summary>
        /// Converter um texto para tipo 'TipoIOC'
        /// </summary>
        /// <param name="pTipoIOC">Texto para converter</param>
        /// <returns>Tipo convertido</returns>
        public static TipoIOC ConverterTipoIOC(int pTipoIOC)
        {
            // Enum.IsDefined accepts only declared numbers, so 1 gives Decreto2219 and 0 gives
            // Isento, while 5 or -1 also give Isento.
            if (Enum.IsDefined(typeof(TipoIOC), pTipoIOC))
            {
                return (TipoIOC)pTipoIOC;
            }
            // Reached for every number other than 0 and 1.
            return TipoIOC.Isento;
        }

        /// <summary>
        /// Converter um 'TipoIOC' para texto
        /// </summary>
        /// <param name="pTipoIOC">Tipo para converter</param>
        /// <returns>Texto convertido</returns>
        public static int ConverterTipoIOC(TipoIOC pTipoIOC)
        {
            // Returns the underlying number, 0 or 1 for the declared members.
            return (int)pTipoIOC;
        }
        #endregion

        #region [ TipoCalculoConvenio ]

        /// <summary>
        /// Any exception from the EnumUtil lookup yields Padrao, code "0".
        /// </summary>
        public static TipoCalculoConvenio ConverterTipoCalculoConvenio(string pTipoCalculoConvenio)
        {
            try
            {
                // The codes are the digits "0" to "3", matching each member's number, so "2" gives
                // CCCB.
                return (TipoCalculoConvenio)EnumUtil.GetEnumByDefaultValue(pTipoCalculoConvenio, typeof(TipoCalculoConvenio));
            }
            catch
            {
                return TipoCalculoConvenio.Padrao;
            }
        }

        /// <summary>
        /// Returns the digit code, for example Agio gives "3".
        /// </summary>
        public static string ConverterTipoCalculoConvenio(TipoCalculoConvenio pTipoCalculoConvenio)
        {
            return pTipoCalculoConvenio.ToDefaultValue();
        }

        /// <summary>
        /// Builds a new list on each call with all four members in numeric order, so callers may
        /// change it freely.
        /// </summary>
        public static List<TipoCalculoConvenio> ObterTiposCalculoConvenio()
        {
            return new List<TipoCalculoConvenio> { 
                TipoCalculoConvenio.Padrao, 
                TipoCalculoConvenio.Split, 
                TipoCalculoConvenio.CCCB, 
                TipoCalculoConvenio.Agio 
            };
        }
        #endregion

        #region [ Enumeradores ]

        /// <summary>
        /// Declaration order is not numeric order, and numbers are not contiguous, for example
        /// Exercito_SAA is 109 and sits between 35 and 38. Each member pairs a display Description,
        /// a DefaultValue code, and on many members a ProcessadoraMargemVinculada processor.
        /// </summary>
        public enum LayoutConsignacao
        {
            [Description("Padrão")]
            [DefaultValue("PADR")]
            Padrao = 0,
            [Description("Gov Bahia SAEB")]
            [DefaultValue("GOVBASAEB")]
            Governo_Bahia_SAEB = 1,
            [Description("Gov Bahia SUPREV")]
            [DefaultValue("GOVBASUPR")]
            Governo_Bahia_SUPREV = 2,
            /// <summary>
            /// Governo_Goias (3, "GOVGO") and Governo_Goias_Arquivo (130, "GOVGO2") are separate
            /// layouts with different processors.
            /// </summary>
            [Description("Gov Goiás")]
            [DefaultValue("GOVGO")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.NeoConsig)]
            Governo_Goias = 3,
            [Description("Gov Maranhão")]
            [DefaultValue("GOVMA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Governo_Maranhao = 4,
            [Description("Pref Maceio - AL")]
            [DefaultValue("PREFMACEIO")]
            Prefeitura_Maceio = 5,
            [Description("Pref Gov Valadares SAAE")]
            [DefaultValue("GOVVALSAAE")]
            Governador_Valadares_SAAE = 6,
            [Description("Pref Governador Valadares")]
            [DefaultValue("PREFGOVVAL")]
            Prefeitura_Governador_Valadares = 7,
            [Description("Defensoria Publica Maranhão")]
            [DefaultValue("DEFPUBMAR")]
            Defensoria_Publica_Maranhao = 8,
            [Description("Pref Paranavaí")]
            [DefaultValue("PREFPRVAI")]
            Prefeitura_Paranavai = 9,
            [Description("Pref Pelotas - RS")]
            [DefaultValue("PREFPELOT")]
            Prefeitura_Pelotas = 10,
            [Description("Pref Boa Vista - RR")]
            [DefaultValue("PREFBOAVIS")]
            Prefeitura_BoaVista = 11,
            [Description("Gov Paraíba")]
            [DefaultValue("GOVPB")]
            Governo_Paraiba = 12,
            [Description("Pref Manaus - AM")]
            [DefaultValue("PREFMANAUS")]
            Prefeitura_Manaus = 13,
            [Description("Pref João Pessoa - PB")]
            [DefaultValue("PREFJPESS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_JoaoPessoa = 14,
            [Description("Pref Guarujá - SP")]
            [DefaultValue("PREFGUARUJ")]
            Prefeitura_Guaruja = 15,
            [Description("Aeronáutica")]
            [DefaultValue("AERONAUTIC")]
            Aeronautica = 16,
            [Description("Pref Uberaba - MG")]
            [DefaultValue("PREFUBERAB")]
            Prefeitura_Uberaba = 17,
            [Description("Gov Amazonas")]
            [DefaultValue("GOVAM")]
            Governo_Amazonas = 18,
            [Description("Pref Manacapuru - AM")]
            [DefaultValue("PREFMANAC")]
            Prefeitura_Manacapuru = 19,
            [Description("Marinha")]
            [DefaultValue("MARINHA")]
            Marinha = 20,
            [Description("SIAPE - BPO")]
            [DefaultValue("SIAPEBPO")]
            Siape_BPO = 21,
            [Description("TJ Bahia")]
            [DefaultValue("TJBAHIA")]
            TJ_Bahia = 22,
            [Description("Gov Paraná")]
            [DefaultValue("GOVPR")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Governo_Parana = 23,
            [Description("Gov Santa Catarina")]
            [DefaultValue("GOVSC")]
            Governo_SantaCatarina = 24,
            [Description("Exercito - BPO")]
            [DefaultValue("EXERCBPO")]
            Exercito_BPO = 25,
            [Description("Gov Mato Grosso do Sul")]
            [DefaultValue("GOVMS")]
            Governo_MatoGrossoDoSul = 26,
            [Description("Pref Campo Grande - MS")]
            [DefaultValue("PREFCAMPOGRD")]
            Prefeitura_CampoGrande = 27,
            [Description("Pref Campinas - SP")]
            [DefaultValue("PREFCAMPI")]
            Prefeitura_Campinas = 28,
            [Description("CAMPREV")]
            [DefaultValue("CAMPREV")]
            CAMPREV = 29,
            [Description("Gov Mato Grosso - MT")]
            [DefaultValue("GOVMT")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.BRITETEC_Nuclea)]
            Governo_MatoGrosso = 30,
            [Description("UNICAMP")]
            [DefaultValue("UNICAMP")]
            Unicamp = 31,
            [Description("Pref São Paulo - SP")]
            [DefaultValue("PREFSP")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.BRITETEC_Nuclea)]
            Prefeitura_SaoPaulo = 32,
            [Description("SEFAZ - São Paulo - SP")]
            [DefaultValue("SEFAZSP")]
            SEFAZ_SaoPaulo = 33,
            [Description("TJ - São Paulo - SP")]
            [DefaultValue("TJSP")]
            TJ_SaoPaulo = 34,
            [Description("Gov Minas Gerais")]
            [DefaultValue("GOVMG")]
            Governo_Minas_Gerais = 35,
            /// <summary>
            /// Exercito_SAA and Siape_SAA take numbers above 100 even though they are listed among
            /// the low-numbered layouts.
            /// </summary>
            [Description("Exército - SAA")]
            [DefaultValue("EXER")]
            Exercito_SAA = 109,
            [Description("SIAPE - SAA")]
            [DefaultValue("SIAP")]
            Siape_SAA = 110,
            [Description("FGTS")]
            [DefaultValue("FGTS")]
            FGTS = 38,
            [Description("MG - Corpo de Bombeiros")]
            [DefaultValue("CBMMG")]
            CorpoBombeiros_Militar_MG = 39,
            [Description("MG - Polícia Militar")]
            [DefaultValue("PMMG")]
            Policia_Militar_MG = 40,
            [Description("MG - Inst Prev Servidores")]
            [DefaultValue("IPSMG")]
            Instituto_Previdencia_Servidores_MG = 41,
            [Description("MG - Defensoria Publica")]
            [DefaultValue("DPMG")]
            Defensoria_Publica_MG = 42,
            [Description("MG - Inst Prev Militares")]
            [DefaultValue("IPMMG")]
            Instituto_Previdencia_Militares_MG = 43,
            [Description("IMPCG")]
            [DefaultValue("IMPCG")]
            IMPCG = 44,
            [Description("SPPREV")]
            [DefaultValue("SPPREV")]
            SPPREV = 45,
            [Description("IPREM")]
            [DefaultValue("IPREM")]
            IPREM = 46,
            [Description("Pref Apresentação")]
            [DefaultValue("PREFAPRESENT")]
            Prefeitura_Apresentacao = 47,
            [Description("PMSP")]
            [DefaultValue("PMSP")]
            PMSP = 48,
            /// <summary>
            /// PMESP is 52 and is listed before Metro_SaoPaulo at 49; lookups by number are
            /// unaffected by listing order.
            /// </summary>
            [Description("PMESP")]
            [DefaultValue("PMESP")]
            PMESP = 52,
            [Description("Metro - SP")]
            [DefaultValue("METROSP")]
            Metro_SaoPaulo = 49,
            [Description("ITAMBE")]
            [DefaultValue("ITAMBE")]
            ITAMBE = 50,
            [Description("Gov Pernambuco")]
            [DefaultValue("GOPE")]
            Governo_Pernambuco = 51,
            [Description("Pref Duque de Caxias - RJ")]
            [DefaultValue("PREFDUQCAXIAS")]
            Prefeitura_DuqueCaxias = 54,
            [Description("Pref Barra Mansa - RJ")]
            [DefaultValue("PREFBARRAMANSA")]
            Prefeitura_BarraMansa = 60,
            [Description("Pref Guarulhos - SP")]
            [DefaultValue("PREFGUARULHOS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.NeoConsig)]
            Prefeitura_Guarulhos = 66,
            /// <summary>
            /// Governo_Tocantins is 105 while Governo_Tocantins_Progressao is 67; the two are
            /// separate layouts.
            /// </summary>
            [Description("Gov Tocantins")]
            [DefaultValue("GOVTO")]
            Governo_Tocantins = 105,
            [Description("Gov Tocantins - Progressão")]
            [DefaultValue("GOVTO_PROGRESS")]
            Governo_Tocantins_Progressao = 67,
            [Description("Pref Palmas - TO")]
            [DefaultValue("PREFPALMAS")]
            Prefeitura_Palmas = 108,
            [Description("SEFAZ - Comissionados - São Paulo - SP")]
            [DefaultValue("SEFAZCMSP")]
            SEFAZ_Comissionados_SaoPaulo = 77,
            [Description("Duque de Caxias - Inst Prev")]
            [DefaultValue("IPMDC")]
            Instituto_Previdencia_DuqueCaxias = 78,
            [Description("Barra Mansa - Inst Prev")]
            [DefaultValue("IPMBM")]
            Instituto_Previdencia_Barra_Mansa = 84,
            [Description("Gov Rio Grande do Norte")]
            [DefaultValue("GOVRN")]
            Governo_RioGrandeDoNorte = 111,
            [Description("Assembleia Legislativa do Maranhão - ALEMA")]
            [DefaultValue("ALEMA")]
            Assembleia_Legislativa_do_Maranhao_ALEMA = 85,
            [Description("Pref Cuiabá - MT")]
            [DefaultValue("PREFCUIABA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_Cuiaba = 86,
            [Description("Cuiabá Previdência")]
            [DefaultValue("CUIABAPREV")]
            Cuiaba_Previdencia = 87,
            [Description("Pref Sorocaba - SP")]
            [DefaultValue("PREFSOROCABA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.NeoConsig)]
            Prefeitura_Sorocaba = 88,
            [Description("SAAE")]
            [DefaultValue("SAAE")]
            SAAE = 89,
            [Description("INSS")]
            [DefaultValue("INSS")]
            INSS = 112,
            [Description("Pref Juriti - PA")]
            [DefaultValue("PREFJURITI")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Arquivo)]
            Prefeitura_Juriti = 113,
            [Description("Pref Cajamar - SP")]
            [DefaultValue("PREFCAJAMAR")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Arquivo)]
            Prefeitura_Cajamar = 114,
            [Description("Pref Teresina - PI")]
            [DefaultValue("PREFTERESINA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_Teresina = 115,
            [Description("Gov São Paulo")]
            [DefaultValue("GOVSP")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.BRITETEC_Nuclea)]
            Governo_SaoPaulo = 106,
            [Description("Pref Curitiba - PR")]
            [DefaultValue("PREFCURITIBA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Curitiba = 107,
            [Description("Pref Ceará Mirim - RN")]
            [DefaultValue("PREFCEARAMIRIM")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_CearaMirim = 116,
            [Description("Pref Portel - PA")]
            [DefaultValue("PREFPORTEL")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Arquivo)]
            Prefeitura_Portel = 117,
            /// <summary>
            /// Marked SafeConsig here, while ObterProcessadoraMargem lists this layout under
            /// Arquivo, and that switch decides the method's result. Prefeitura_CaboFrio is in the
            /// same position.
            /// </summary>
            [Description("Pref Campos dos Goytacazes - RJ")]
            [DefaultValue("PREFGOYTACAZES")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.SafeConsig)]
            Prefeitura_CamposGoytacazes = 118,
            [Description("Pref Caxias - MA")]
            [DefaultValue("PREFCAXIAS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_Caxias = 119,
            [Description("Pref Foz do Iguaçu - PR")]
            [DefaultValue("PREFFOZIGUACU")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Foz_Iguacu = 120,
            [Description("Pref Louveira - SP")]
            [DefaultValue("PREFLOUVEIRA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Arquivo)]
            Prefeitura_Louveira = 121,
            [Description("Pref Óbidos - PA")]
            [DefaultValue("PREFOBIDOS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Arquivo)]
            Prefeitura_Obidos = 122,
            [Description("Pref Abaetetuba - PA")]
            [DefaultValue("PREFABAETETUBA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Arquivo)]
            Prefeitura_Abaetetuba = 123,
            [Description("Pref Belo Horizonte - MG")]
            [DefaultValue("PREFBELOHORIZ")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_BeloHorizonte = 124,
            [Description("Pref Cabo Frio - RJ")]
            [DefaultValue("PREFCABOFRIO")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.SafeConsig)]
            Prefeitura_CaboFrio = 125,
            [Description("Pref Itapecerica da Serra - SP")]
            [DefaultValue("PREFITAPECSERRA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Arquivo)]
            Prefeitura_ItapecericaDaSerra = 126,
            [Description("Pref Arapongas - PR")]
            [DefaultValue("PREFARAPONGAS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Consignet)]
            Prefeitura_Arapongas = 127,
            [Description("Pref Rio de Janeiro - RJ")]
            [DefaultValue("PREFRIOJANEIRO")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.NeoConsig)]
            Prefeitura_RioDeJaneiro = 128,
            [Description("Pref Balneário Camboriú - SC")]
            [DefaultValue("PREFBALCAMBORIU")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Consignet)]
            Prefeitura_BalnearioCamboriu = 129,
            [Description("Gov Goiás - Arquivo")]
            [DefaultValue("GOVGO2")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Arquivo)]
            Governo_Goias_Arquivo = 130,
            [Description("Pref Cariacica - ES")]
            [DefaultValue("PREFCARIACICA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Cariacica_ES = 131,
            [Description("Pref Serra - ES")]
            [DefaultValue("PREFSERRA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Serra_ES = 132,
            [Description("Pref Cabedelo - PB")]
            [DefaultValue("PREFCABEDELO")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_Cabedelo_PB = 133,
            [Description("Pref São Bernardo do Campo - SP")]
            [DefaultValue("PREFSBCSP")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_SaoBernardoDoCampo_SP = 134,
            [Description("Tribunal Regional do Trabalho - TRT")]
            [DefaultValue("TRT")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Tribunal_Regional_Do_Trabalho = 135,
            [Description("Pref Nova Lima - MG")]
            [DefaultValue("PREFNOVALIMA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_NovaLima_MG = 136,
            [Description("Gov Espírito Santo")]
            [DefaultValue("GOVES")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Governo_Espirito_Santo = 137,
            [Description("Pref Hortolândia - SP")]
            [DefaultValue("PREFHORTOLANDIA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Hortolandia_SP = 138,
            /// <summary>
            /// The only layout from 113 upward with no processor attribute; ObterProcessadoraMargem
            /// still returns Consignet for it.
            /// </summary>
            [Description("Pref Campina Grande do Sul - PR")]
            [DefaultValue("PREFCAMPGRASUL")]
            Prefeitura_CampinaGrandeSul_PR = 139,
            [Description("Pref Porto Velho - RO")]
            [DefaultValue("PREFPORTOVELHO")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_PortoVelho_RO = 140,
            [Description("Pref Piauí - PI")]
            [DefaultValue("PREFPIAUI")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_Piaui_PI = 141,
            /// <summary>
            /// The attribute names ZetraSoft, but ObterProcessadoraMargem has no case for this
            /// layout or for Prefeitura_Linhares_ES and returns NaoDefinido.
            /// </summary>
            [Description("Pref Mauá - SP")]
            [DefaultValue("PREFMAUA")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Maua_SP = 142,
            [Description("Pref Linhares - ES")]
            [DefaultValue("PREFLINHARES")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ZetraSoft)]
            Prefeitura_Linhares_ES = 143,
            /// <summary>
            /// Uses the BankTools processor in its attribute, a value ObterProcessadoraMargem never
            /// returns.
            /// </summary>
            [Description("BankTools")]
            [DefaultValue("BANKTOOLS")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.BankTools)]
            BankTools = 144,
            [Description("Gov Alagoas")]
            [DefaultValue("GOVAL")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.NeoConsig)]
            Governo_Alagoas = 146,
            [Description("Pref Recife - PE")]
            [DefaultValue("PREFRECIFE")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.ConsigFacil)]
            Prefeitura_Recife = 147,
            /// <summary>
            /// Siape (148) is a separate layout from Siape_BPO (21) and Siape_SAA (110), with its
            /// own code "SIAPE".
            /// </summary>
            [Description("Siape")]
            [DefaultValue("SIAPE")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.Serpro)]
            Siape = 148,
            [Description("Comlurb Pref Rio de Janeiro - RJ")]
            [DefaultValue("COMLURB_PREFRIO")]
            [ProcessadoraMargemVinculada(ProcessadoraMargem.NeoConsig)]
            Comlurb_Prefeitura_Rio_de_Janeiro = 149
        }

        /// <summary>
        /// NaoDefinido is 0, so an unassigned field of this type reads as no method chosen.
        /// </summary>
        public enum MetodosAPI
        {
            NaoDefinido = 0,
            Post = 1,
            Put = 2,
            Patch = 3,
            Delete = 4,
            Get = 5
        }

        /// <summary>
        /// NaoDefinido, the 0 value, carries no Description; the other ten members carry display
        /// labels.
        /// </summary>
        public enum NaturezaOcupacao
        {
            NaoDefinido = 0,
            [Description("Assalariado")]
            Assalariado = 1,
            [Description("Autônomo")]
            Autonomo = 2,
            [Description("Profissional Liberal")]
            Profissional_Liberal = 3,
            [Description("Aposentado")]
            Aposentado = 4,
            [Description("Pensionista")]
            Pensionista = 5,
            [Description("Empresario")]
            Empresario = 6,
            [Description("Funcionário Público")]
            Funcionario_Publico = 7,
            [Description("Agricultores/Pecuaristas")]
            Agricultores = 8,
            [Description("Pastor/Padre/Sacerdote")]
            Sacerdote = 9,
            [Description("Capitalista")]
            Capitalista = 10,
            [Description("Temporário")]
            Temporario = 11
        }

        /// <summary>
        /// Each Description repeats the member name. The layout attributes use all of these except
        /// NaoDefinido, but ObterProcessadoraMargem returns only NaoDefinido, Arquivo, ZetraSoft,
        /// ConsigFacil, NeoConsig, BRITETEC_Nuclea and Consignet.
        /// </summary>
        public enum ProcessadoraMargem
        {
            [Description("NaoDefinido")]
            NaoDefinido = 0,
            [Description("Arquivo")]
            Arquivo = 1,
            [Description("ZetraSoft")]
            ZetraSoft = 2,
            [Description("ConsigFacil")]
            ConsigFacil = 3,
            [Description("NeoConsig")]
            NeoConsig = 4,
            [Description("BRITETEC_Nuclea")]
            BRITETEC_Nuclea = 5,
            [Description("Consignet")]
            Consignet = 6,
            [Description("SafeConsig")]
            SafeConsig = 7,
            [Description("BankTools")]
            BankTools = 8,
            [Description("Serpro")]
            Serpro = 9
        }

        /// <summary>
        /// Each member's DefaultValue is the stored process code and must stay unique.
        /// PermiteAlterarProcessamentoEmLote and PermiteAlterarRetornoDeFluxo mark which steps
        /// allow changes to batch processing and to flow return. Some members lack one or both
        /// marks, for example ValviVex_CriarPropostaBMP has no flow return mark. Numbers are
        /// persisted, so new steps take the next number.
        /// </summary>
        public enum ProcessoEsteira
        {
            /// <summary>
            /// Has neither a DefaultValue code nor either mark, so it is reached through
            /// ConverterProcessoEsteira only by that method's catch.
            /// </summary>
            NaoDefinido = 0,
            /// <summary>
            /// The {0} at the start of this and other descriptions is a format placeholder; members
            /// from other integrations, such as the BPO ones, use fixed prefixes instead.
            /// </summary>
            [Description("{0} - Visualizar Proposta")]
            [DefaultValue("PROPCAD")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftPropostaCadastro = 1,
            [Description("{0} - Reprovar Proposta")]
            [DefaultValue("PROPREP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftPropostaReprovada = 2,
            /// <summary>
            /// Carries only the flow-return mark; BankSoftPropostaAprovaAutomatico,
            /// BankSoftImpressaoDocumentos and the other members with a single mark behave the same
            /// way.
            /// </summary>
            [Description("{0} - Dados Cadastrais Cliente")]
            [DefaultValue("DADOSCADASTRAIS")]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftClienteDadosCadastrais = 3,
            [Description("{0} - Aprova Proposta")]
            [DefaultValue("APRPROPAUT")]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftPropostaAprovaAutomatico = 4,
            [Description("{0} - Aguarda Aprovação Externa")]
            [DefaultValue("AGUARDAAPREXT")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftAguardaAprovacaoExterna = 5,
            [Description("{0} - Validar Alçada Esteira")]
            [DefaultValue("VALIDALCEST")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftValidarAlcadaEsteira = 6,
            [Description("{0} - Recalculo Padrão")]
            [DefaultValue("RECALCPADRAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftRecalculoPadrao = 7,
            [Description("{0} - Integração BackOffice")]
            [DefaultValue("INTEGRABACKOFFICE")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftIntegracaoBackOffice = 8,
            [Description("{0} - Gera Número Contrato")]
            [DefaultValue("GERANROPER")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftGeraNumeroContrato = 9,
            [Description("{0} - Valida Tipo Formalização")]
            [DefaultValue("VALIDATPFORMALIZ")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftValidaTipoFormalizacao = 10,
            [Description("{0} - Impressão de Documentos")]
            [DefaultValue("IMPDOC")]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftImpressaoDocumentos = 11,
            [Description("{0} - Dados Liberação Proposta")]
            [DefaultValue("PROPDADOSLIB")]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftPropostaDadosLiberacao = 12,
            [Description("{0} - Aguarda Remessa CNAB Galrator")]
            [DefaultValue("ENVIACNABSTD")]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftCNABGalrator = 13,
            [Description("{0} - Emitir Cartão")]
            [DefaultValue("BPOEMITIRCARTAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftEmitirCartao = 14,
            [Description("{0} - Formalização")]
            [DefaultValue("FORMALIZACAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftFormalizacao = 15,
            [Description("{0} - Download Formalização")]
            [DefaultValue("DOWNLOADFORMALIZACAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftDownloadDocumentoFormalizacao = 16,
            [Description("{0} - Reserva Margem")]
            [DefaultValue("RESERVAMARGEM")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftReservaMargem = 17,
            [Description("{0} - Averbação Automática")]
            [DefaultValue("AVERBACAOAUT")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftAverbacaoAutomatica = 18,
            [Description("{0} - Cancelamento de Averbação")]
            [DefaultValue("CANCELAAVERBACAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftCancelaAverbacao = 19,
            [Description("{0} - Consulta BigData")]
            [DefaultValue("BIGDATA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftBureauBigData = 20,
            [Description("{0} - Anexar Documentos")]
            [DefaultValue("ANEXARDOCS")]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftAnexarDocumentos = 21,
            [Description("{0} - Análise RMC")]
            [DefaultValue("BKSANALISERMC")]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftAnaliseRMC = 22,
            /// <summary>
            /// The BPO steps use a fixed "BPO - " prefix rather than the {0} placeholder.
            /// </summary>
            [Description("BPO - Notifica Entrega Cartão")]
            [DefaultValue("BPOENTRCART")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BPONotificaEntregaCartao = 23,
            [Description("BPO - Averbação RMC")]
            [DefaultValue("AVERBACAORMC")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BPO_AverbacaoRMC = 24,
            [Description("BPO - Análise RMC")]
            [DefaultValue("ANALISERMC")]
            [PermiteAlterarRetornoDeFluxo]
            BPO_AnaliseRMC = 25,
            [Description("BPO - Exclusão RMC")]
            [DefaultValue("EXCLUSAORMC")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BPO_ExclusaoRMC = 26,
            [Description("BPO - Inclusão Formalização Digital")]
            [DefaultValue("BPOINCFORMDIG")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BPO_InclusaoFormalizacaoDigital = 27,
            [Description("BPO - Notifica Digital")]
            [DefaultValue("BPONOTIFDIG")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BPO_NotificaDigital = 28,
            /// <summary>
            /// Carries only the flow-return mark, so batch processing changes are not marked for
            /// this step.
            /// </summary>
            [Description("SIAPE - Averbação")]
            [DefaultValue("SIAPEAVERBACAO")]
            [PermiteAlterarRetornoDeFluxo]
            SIAPE_Averbacao = 29,
            [Description("WS Função - Inclusão de Proposta")]
            [DefaultValue("CADBCOMAXIMA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            WsFuncaoCadastroProposta = 30,
            [Description("WS Função - Aciona Esteira")]
            [DefaultValue("APRBCOMAXIMA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            WsFuncaoAcionaEsteira = 31,
            [Description("WS Função - Reprova Proposta")]
            [DefaultValue("REPBCOMAXIMA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            WsFuncaoReprovaEsteira = 32,
            [Description("WS Função - Anexar Documentos")]
            [DefaultValue("GEDBCOMAXIMA")]
            [PermiteAlterarRetornoDeFluxo]
            WsFuncaoAnexarDocumentos = 33,
            [Description("WS Função - Consultar Proposta")]
            [DefaultValue("CNSPROPBCOMAXIMA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            WsFuncaoConsultaProposta = 34,
            [Description("Máxima Card - Inclusão de Cartão")]
            [DefaultValue("MAXCARDINCCARTAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MaximaCard_InclusaoCartao = 35,
            [Description("Aut Máxima - Consultar Limite Saque Cartão")]
            [DefaultValue("MAXAUTCNSLIMCART")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MaximaAutorizador_ConsultaLimiteSaqueCartao = 36,
            [Description("Máxima Consignado - Inclusão de Cartão")]
            [DefaultValue("MAXCONSIGINCCARTAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MaximaConsignado_InclusaoCartao = 37,
            [Description("KapMug - Inclusão de Proposta")]
            [DefaultValue("KAPMUGINCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            KapMugInclusaoProposta = 38,
            [Description("KapMug V2 - Inclusão de Proposta")]
            [DefaultValue("KAPMUGINCPROPV2")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            KapMugInclusaoPropostaV2 = 39,
            [Description("Vellevik - Inclusão de Proposta")]
            [DefaultValue("LECCAINCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            VellevikInclusaoProposta = 40,
            [Description("CERQ - Registro CCB")]
            [DefaultValue("CERQINCCCB")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            CERQ_RegistroCCB = 41,
            [Description("KDB - Api Formalização")]
            [DefaultValue("KDBAPIFORMALIZ")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_APIFormalizacao = 42,
            [Description("KDB - Análise RMC")]
            [DefaultValue("KDBANALISERMC")]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_AnaliseRMC = 43,
            [Description("KDB - Criar Conta")]
            [DefaultValue("KDBCRIARCONTA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_CriarConta = 44,
            [Description("KDB - Criar Proposta BMP")]
            [DefaultValue("KDBCRIARCONTABMP")]
            [PermiteAlterarProcessamentoEmLote]
            ValviVex_CriarPropostaBMP = 45,
            /// <summary>
            /// Like ValviVex_CriarPropostaBMP, this step has the batch mark but not the flow-return
            /// mark.
            /// </summary>
            [Description("KDB - Pagamento BMP")]
            [DefaultValue("KDBFINALIZEBMP")]
            [PermiteAlterarProcessamentoEmLote]
            ValviVex_ProposalFinalizeBMP = 46,
            [Description("KDB - Cancelar CCB BMP")]
            [DefaultValue("KDBCANCCCBBMP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_CancelarPropostaBMP = 47,
            [Description("KDB - Atualizar Dados Bancários BMP")]
            [DefaultValue("KDBATUBANCBMP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_AtualizarDadosBancariosBMP = 48,
            [Description("KDB - Notificar Pagamento")]
            [DefaultValue("KDBNOTIFPGTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_NotificarPagamentoKDB = 49,
            [Description("KDB - Notificar Cancelamento")]
            [DefaultValue("KDBNOTIFCANC")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_NotificarCancelamentoKDB = 50,
            [Description("KDB - Valida Liberação Pagamento")]
            [DefaultValue("KDBCONSULTAPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_ValidaPagamentoProposta = 51,
            [Description("KDB - Atualiza Cadastro WS")]
            [DefaultValue("KDBATUCADWS")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_AtualizaCadastroWS = 52,
            [Description("KDB - Adicionar Conta Bancária WS")]
            [DefaultValue("KDBADCONTAWS")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_ContaAdicionaWS = 53,
            [Description("KDB - Informa Nosso Número PWA")]
            [DefaultValue("KDBAPINSSNRPWA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_InformaNossoNumeroPWA = 54,
            [Description("KDB - Atualizar Limite")]
            [DefaultValue("KDBATUALIMITE")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_AtualizarLimiteConta = 55,
            [Description("KDB - Validar Proposta INSS")]
            [DefaultValue("KDBVALIDAINSS")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_ValidarPropostaINSS = 56,
            /// <summary>
            /// Lists the two marks in the other order; C# attaches the same set of attributes
            /// whatever their order.
            /// </summary>
            [Description("BMP - Inclusão de Proposta")]
            [DefaultValue("BMPINCPROP")]
            [PermiteAlterarRetornoDeFluxo]
            [PermiteAlterarProcessamentoEmLote]
            BMP_CriarProposta = 57,
            [Description("BMP - Solicitar Assinatura")]
            [DefaultValue("BMPASSCCB")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BMP_SolicitarAssinatura = 58,
            [Description("BMP - Solicitar Pagamento")]
            [DefaultValue("BMPPGTOPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BMP_SolicitarPagamentoProposta = 59,
            [Description("BMP - Atualizar Conta Pagamento")]
            [DefaultValue("BMPATUCTPGTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BMP_AtualizarContaPagamento = 60,
            [Description("BMP - Cancelar Proposta")]
            [DefaultValue("BMPCANCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BMP_CancelarProposta = 61,
            [Description("BMP - Incluir Documento")]
            [DefaultValue("BMPINCDOC")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BMP_IncluirDocumento = 62,
            [Description("BMP - Finalizar Proposta")]
            [DefaultValue("BMPFINPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BMP_FinalizarProposta = 63,
            [Description("BMP - Consultar Proposta")]
            [DefaultValue("BMPCNSPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BMP_ConsultarProposta = 64,
            [Description("AutBank - Transfer TED")]
            [DefaultValue("AUTBANKTRANSFER")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            AutBank_Transfer = 65,
            [Description("AutBank - WebHook Transfer TED")]
            [DefaultValue("AUTBANKWHOOKTRANSFER")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            AutBank_WebHookTransfer = 66,
            [Description("Cartos - Incluir Proposta")]
            [DefaultValue("CARTOSINCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            CartosIncluirProposta = 67,
            [Description("Cartos - Download Formalizacao")]
            [DefaultValue("CARTOSFORMALIZACAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            CartosDownloadFormalizacao = 68,
            /// <summary>
            /// Has the batch mark but no flow-return mark, like QiTech_AutorizarPagamento and
            /// MonBank_CancelarProposta further down.
            /// </summary>
            [Description("Cartos - Autoriza Pagamento")]
            [DefaultValue("CARTOSPGTOPROP")]
            [PermiteAlterarProcessamentoEmLote]
            CartosAutorizaPagamento = 69,
            [Description("Cartos - Reprova Proposta")]
            [DefaultValue("CARTOSCANCELPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            CartosCancelaProposta = 70,
            [Description("UY3 - Incluir Proposta")]
            [DefaultValue("UY3INCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            UY3_IncluirProposta = 71,
            [Description("UY3 - Aprovar Proposta")]
            [DefaultValue("UY3APRPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            UY3_AprovarProposta = 72,
            [Description("UY3 - Gerar CCB")]
            [DefaultValue("UY3GERARCCB")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            UY3_GerarCCB = 73,
            [Description("UY3 - Enviar PDF Assinado")]
            [DefaultValue("UY3ASSCCB")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            UY3_EnviarPDFAssinado = 74,
            /// <summary>
            /// Carries only the flow-return mark, unlike the other UY3 steps, which carry both.
            /// </summary>
            [Description("UY3 - Download Documentos")]
            [DefaultValue("UY3DOWNDOCS")]
            [PermiteAlterarRetornoDeFluxo]
            UY3_DownloadDocumentos = 75,
            [Description("KDB - Bloquear Conta")]
            [DefaultValue("KDBBLOQCONTA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_BloquearConta = 76,
            [Description("KDB - Desbloquear Conta")]
            [DefaultValue("KDBDESBLOQCONTA")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_DesbloquearConta = 77,
            [Description("KDB - Habilitar KMargem")]
            [DefaultValue("KDBHABKMARGEM")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_HabilitarKMARGEM = 78,
            [Description("KDB - Desabilitar KMargem")]
            [DefaultValue("KDBDESABKMARGEM")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_DesabilitarKMARGEM = 79,
            [Description("KDB - Forçar Limite Conta")]
            [DefaultValue("KDBFORCARLIMITE")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ValviVex_ForcarLimite = 80,
            [Description("CDCBank - Incluir Proposta")]
            [DefaultValue("CDCINCLUIRPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            CDC_IncluirProposta = 81,
            [Description("CDCBank - Enviar Para Assinatura")]
            [DefaultValue("CDCENVIAPARAASS")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            CDC_EnviarParaAssinatura = 82,
            [Description("CDCBank - Download CCB")]
            [DefaultValue("CDCDOWNCCB")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            CDC_DownloadCCB = 83,
            [Description("CDCBank - Buscar Proposta")]
            [DefaultValue("CDCBUSCARPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            CDC_BuscarProposta = 84,
            [Description("Unico - Formalização")]
            [DefaultValue("UNICOFORMALIZACAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            UnicoFormalizacao = 85,
            [Description("Unico - Download Formalização")]
            [DefaultValue("UNICODOWNFORMALIZ")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            UnicoDownloadFormalizacao = 86,
            [Description("{0} - Emissão de kit de documentos")]
            [DefaultValue("EMISSAOKITDOCS")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoft_EmissaoKitDocumentos = 87,
            [Description("QiTech - Incluir Proposta")]
            [DefaultValue("QITECHINCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            QiTech_IncluirProposta = 88,
            [Description("QiTech - Autorizar Pagamento")]
            [DefaultValue("QITECHPGTO")]
            [PermiteAlterarProcessamentoEmLote]
            QiTech_AutorizarPagamento = 89,
            [Description("QiTech - Enviar CCB Assinada")]
            [DefaultValue("QITECHDOCASSINADO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            QiTech_DocumentoAssinado = 90,
            [Description("QiTech - Atualizar Data Pagamento")]
            [DefaultValue("QITECHATUDTPGTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            QiTech_AtualizarDataPagamento = 91,
            [Description("QiTech - Cancelar Proposta")]
            [DefaultValue("QITECHCANCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            QiTech_CancelarProposta = 92,
            [Description("QiSign - Formalização")]
            [DefaultValue("QISIGNFORMALIZACAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            QiSignFormalizacao = 93,
            [Description("QiSign - Download Formalização")]
            [DefaultValue("QISIGNDOWNFORMALIZ")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            QiSignDownloadFormalizacao = 94,
            [Description("QiSign - Cancelar Formalização")]
            [DefaultValue("QISIGNCANCFORMALIZ")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            QiSignCancelarFormalizacao = 95,
            [Description("ClickSign - Formalização")]
            [DefaultValue("CLICKFORMALIZ")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ClickSignFormalizacao = 96,
            [Description("ClickSign - Download Formalização")]
            [DefaultValue("CLICKDOWNFORMALIZ")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            ClickSignDownloadFormalizacao = 97,
            /// <summary>
            /// Carries only the flow-return mark.
            /// </summary>
            [Description("{0} - Atualizar Dados Bancários")]
            [DefaultValue("ATUDADOSBANC")]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftAtualizarDadosBancarios = 98,
            [Description("MonBank - Incluir Proposta")]
            [DefaultValue("MNBINCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MonBank_IncluirProposta = 99,
            [Description("MonBank - Enviar Documentos")]
            [DefaultValue("MNBINCDOCS")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MonBank_EnviarDocumentos = 100,
            [Description("{0} - Atualizar Operação Consignada")]
            [DefaultValue("ATUNROPERCONS")]
            [PermiteAlterarRetornoDeFluxo]
            BankSoft_AtualizarOperacaoConsignada = 101,
            [Description("MonBank - Autorizar Pagamento")]
            [DefaultValue("MNBAUTPGTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MonBank_AutorizarPagamento = 102,
            [Description("Peak - Incluir Proposta")]
            [DefaultValue("PEAKINCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            Peak_IncluirProposta = 103,
            [Description("Peak - Download CCB")]
            [DefaultValue("PEAKDOWNLOADCCB")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            Peak_DownloadCCB = 104,
            [Description("Peak - Enviar CCB Assinada")]
            [DefaultValue("PEAKCCBASS")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            Peak_EnviarCCBAssinada = 105,
            [Description("{0} - Validar Pagamento Proposta")]
            [DefaultValue("VALIDPGTOPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoft_ValidaPagamentoProposta = 106,
            [Description("Peak - Cancelar CCB")]
            [DefaultValue("PEAKCANCELCCB")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            Peak_CancelarCCB = 107,
            [Description("{0} - Valida Proposta Integrada")]
            [DefaultValue("VALINTPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftValidaPropostaIntegrada = 108,
            [Description("Ramam - Enviar Dados CCB")]
            [DefaultValue("RAMAMENVIARCCB")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            Ramam_EnviarCCB = 109,
            [Description("RMS SYS API - Rede Mais Saúde Adesão")]
            [DefaultValue("RMSSYSREDEMAISADESAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            RmsSysApi_RedeMaisSaude_Adesao = 110,
            [Description("MonBank - Cadastrar Conta Pagamento")]
            [DefaultValue("MNBCADCCPGTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MonBank_CadastrarContaPagamento = 111,
            /// <summary>
            /// Has the batch mark but no flow-return mark.
            /// </summary>
            [Description("MonBank - Cancelar Proposta")]
            [DefaultValue("MNBCANCPROP")]
            [PermiteAlterarProcessamentoEmLote]
            MonBank_CancelarProposta = 112,
            /// <summary>
            /// Its description has a fixed prefix with no {0} placeholder, and it carries only the
            /// flow-return mark.
            /// </summary>
            [Description("BankSoft - Validar CheckList de Documentos Obrigatórios")]
            [DefaultValue("BKSVALIDARDOCSOBRIG")]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftValidarCheckListDocsObrigatorios = 113,
            [Description("{0} - Emissão de Comprovantes")]
            [DefaultValue("EMISSAOKITCOMPR")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            Banksoft_EmissaoKitComprovante = 114,
            [Description("QiTech - Enviar Comprovante de Averbação")]
            [DefaultValue("QICOMPRAVB")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            QiTech_ComprovanteAverbacao = 115,
            [Description("BMP - Download Comprovante de Pagamento")]
            [DefaultValue("BMPDOWNPGTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BMP_DonwloadComprovantePGTO = 116,
            [Description("BankSoft - WebHook Status Proposta")]
            [DefaultValue("WEBHOOKSTATUSPROP")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoftWebHookStatusProposta = 117,
            [Description("MonBank - Atualizar Dados Bancários")]
            [DefaultValue("MNBAUTBANCPGTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            MonBank_AtualizarDadosBancarios = 118,
            /// <summary>
            /// The marks come before Description and DefaultValue here; attribute order does not
            /// change what the member carries.
            /// </summary>
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [Description("Peak2 - Emitir CCB")]
            [DefaultValue("PEAKEMITIRCCB")]
            Peak2_EmitirCCB = 119,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [Description("Peak2 - Anexar documentos à operação")]
            [DefaultValue("PEAKANEXDOCOPER")]
            Peak2_AnexarDocumentosOperacao = 120,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [Description("Peak2 - Envio contrato assinado")]
            [DefaultValue("PEAKCCBASSINADA")]
            Peak2_EnvioContratoAssinado = 121,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [Description("Peak2 - Atualizar dados bancarios")]
            [DefaultValue("PEAKATUDADOSBANC")]
            Peak2_AtualizarDadosBancarios = 122,
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            [Description("Peak2 - Cancelar Contrato")]
            [DefaultValue("PEAKCANCONTRATO")]
            Peak2_CancelarContrato = 123,
            [Description("RBM - Importar Operação")]
            [DefaultValue("RBMIMPORTAROPERACAO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            RbmImportarOperacao = 124,
            /// <summary>
            /// The highest number in use is 125, so the next step added takes 126.
            /// </summary>
            [Description("BankSoft - Valida Nº Contrato existente")]
            [DefaultValue("BKSVALIDACTO")]
            [PermiteAlterarProcessamentoEmLote]
            [PermiteAlterarRetornoDeFluxo]
            BankSoft_ValidaContratoExistente = 125
        }

        /// <summary>
        /// BloqueioPrimario is 0, so an unassigned field of this type reads as a primary block, not
        /// as Normal.
        /// </summary>
        public enum SituacaoCartaoDock
        {
            [Description("Bloqueio Primário")]
            BloqueioPrimario = 0,
            [Description("Normal")]
            Normal = 1,
            [Description("Bloqueado")]
            Bloqueado = 2,
            [Description("Cancelado")]
            Cancelado = 3,
            [Description("Perdido")]
            Perdido = 4,
            [Description("Roubado")]
            Roubado = 5,
            [Description("Senha Inválida")]
            SenhaInvalida = 6,
            [Description("Cliente Cancelado")]
            ClienteCancelado = 7,
            [Description("Banco Cancelado")]
            BancoCancelado = 8,
            [Description("Redirecionado")]
            Redirecionado = 9,
            [Description("Cancelado por gravação inválida")]
            CanceladoGravacaoInvalida = 10,
            [Description("Suspeita de fraude")]
            SuspeitaFraude = 11,
            [Description("Devolvido ao remetente")]
            DevolvidoRemetente = 12,
            [Description("Falecimento do portador")]
            FalecimentoPortador = 13,
            [Description("Desativado")]
            Desativado = 14,
            [Description("Expirado")]
            Expirado = 15,
            [Description("Cancelado Temporariamente")]
            CanceladoTemporariamente = 16,
            [Description("Cancelado Permanentemente por Fraude")]
            CanceladoPermanenteFraude = 17,
            [Description("Fraude Suspeita")]
            FraudeSuspeita = 18,
            [Description("Bloqueado por Prevenção")]
            BloqueadoPrevencao = 19
        }

        /// <summary>
        /// Numbers run 0 to 7 in declaration order, and NaoIniciado is 0, so a fresh value reads as
        /// not started.
        /// </summary>
        public enum SituacaoProcessoDock
        {
            [Description("Não Iniciado")]
            NaoIniciado = 0,
            [Description("Cliente Criado")]
            ClienteCriado = 1,
            [Description("Biometria Enviada")]
            BiometriaEnviada = 2,
            [Description("Documentos Enviados")]
            DocumentosEnviados = 3,
            [Description("Endereços Criados")]
            EnderecosCriados = 4,
            [Description("Telefones Criados")]
            TelefonesCriados = 5,
            [Description("Conta Criada")]
            ContaCriada = 6,
            [Description("Cartão Criado")]
            CartaoCriado = 7
        }

        /// <summary>
        /// No conversion method exists for this enum in the class; NaoDefinido is its 0 value.
        /// </summary>
        public enum StatusFormalizacao
        {
            NaoDefinido = 0,
            Aprovada = 1,
            ComPendencia = 2,
            Reprovada = 3
        }

        /// <summary>
        /// Pendente is both the 0 value and the fallback of ConverterStatusProcessamento(string).
        /// </summary>
        public enum StatusProcessamento
        {
            [DefaultValue("P")]
            Pendente = 0,
            [DefaultValue("T")]
            Trabalhando = 1,
            [DefaultValue("I")]
            Iniciado = 2,
            [DefaultValue("F")]
            Finalizado = 3,
            [DefaultValue("E")]
            Erro = 4
        }

        /// <summary>
        /// NaoDefinido has the empty string as its code, so converting it to text gives "".
        /// </summary>
        public enum TipoAcaoEsteira
        {
            [DefaultValue("")]
            NaoDefinido = 0,
            [DefaultValue("APR")]
            Aprovar = 1,
            [DefaultValue("REP")]
            Reprovar = 2,
            [DefaultValue("PEN")]
            Pendenciar = 3,
            [DefaultValue("RET")]
            RetornarFluxo = 4
        }

        /// <summary>
        /// NaoDefinido is 3, not 0, so an unassigned field reads as FinalizarEsteira, while the
        /// parser's fallback is SeguirEsteira.
        /// </summary>
        public enum TipoAcaoProcessoEsteira
        {
            [Description("FinalizarEsteira")]
            [DefaultValue("F")]
            FinalizarEsteira = 0,
            [Description("SeguirEsteira")]
            [DefaultValue("A")]
            SeguirEsteira = 1,
            [Description("PararEsteira")]
            [DefaultValue("P")]
            PararEsteira = 2,
            [Description("NaoDefinido")]
            [DefaultValue("")]
            NaoDefinido = 3
        }

        /// <summary>
        /// Converted only by number, through ConverterTipoArquivo.
        /// </summary>
        public enum TipoArquivo
        {
            NaoDefinido = 0,
            ConsultaInadimplencia = 1,
            DaycovalProducaoLR = 2
        }

        /// <summary>
        /// Codes are single letters; NaoDefinido has the empty code and is the parser's fallback.
        /// </summary>
        public enum TipoAverbacaoEmpregador
        {
            [DefaultValue("")]
            NaoDefinido = 0,
            [DefaultValue("S")]
            Saque = 1,
            [DefaultValue("R")]
            RMC = 2,
            [DefaultValue("C")]
            RCC = 3
        }

        /// <summary>
        /// Each DefaultValue code is the member's own number written as a digit; CCCB displays as
        /// "3CB".
        /// </summary>
        public enum TipoCalculoConvenio
        {
            [DefaultValue("0")]
            [Description("Padrão")]
            Padrao = 0,
            [DefaultValue("1")]
            [Description("Split")]
            Split = 1,
            [DefaultValue("2")]
            [Description("3CB")]
            CCCB = 2,
            [DefaultValue("3")]
            [Description("Ágio")]
            Agio = 3
        }

        /// <summary>
        /// No conversion method exists for this enum in the class.
        /// </summary>
        public enum TipoCalculoOperacao
        {
            NaoDefinido = 0,
            Taxa_E_VlrSol_OU_VlrParc = 1,
            VlrSol_E_VlrParc = 2,
            VlrSol_E_Taxa = 3,
            VlrParc_E_Taxa = 4
        }

        /// <summary>
        /// ValorSolicitado is both the 0 value and the parser's fallback.
        /// </summary>
        public enum TipoCalculoSaque
        {
            [DefaultValue("V")]
            ValorSolicitado = 0,
            [DefaultValue("R")]
            ValorRMC = 1
        }

        /// <summary>
        /// Peak2 is the only member with a Description. ValviVex uses the code "KDB", and the
        /// parser's fallback is BPO (2), not the 0 value BankSoft.
        /// </summary>
        public enum TipoCalculoSimulacao
        {
            [DefaultValue("BKS")]
            BankSoft = 0,
            [DefaultValue("FS")]
            WSFuncaoSistemas = 1,
            [DefaultValue("BPO")]
            BPO = 2,
            [DefaultValue("KDB")]
            ValviVex = 3,
            [DefaultValue("BMP")]
            BMP = 4,
            [DefaultValue("BM2")]
            BMP2 = 5,
            [DefaultValue("CTS")]
            Cartos = 6,
            [DefaultValue("UY3")]
            UY3 = 7,
            [DefaultValue("CDC")]
            CDCBank = 8,
            [DefaultValue("QIT")]
            QiTech = 9,
            [DefaultValue("PIK")]
            Peak = 10,
            [Description("Peak 2")]
            [DefaultValue("PK2")]
            Peak2 = 11
        }

        /// <summary>
        /// Starts at 1 with no 0 member, so an unassigned field holds a value outside the declared
        /// list.
        /// </summary>
        public enum TipoConsultaEmpregador
        {
            Empregador = 1,
            Promotora = 2,
            Sindicato = 3
        }

        /// <summary>
        /// Members are not declared in numeric order: RGVerso (20) follows RG (1), and CNHVerso
        /// (21) follows CNH (3). No member uses 6, and Outros is 99.
        /// </summary>
        public enum TipoDocumento
        {
            [Description("Não Definido")]
            Nao_Definido = 0,
            [Description("RG")]
            RG = 1,
            [Description("RG - Verso")]
            RGVerso = 20,
            [Description("CPF")]
            CPF = 2,
            [Description("CNH")]
            CNH = 3,
            [Description("CNH - Verso")]
            CNHVerso = 21,
            [Description("Comprovante de Endereço")]
            Comprovante_Endereco = 4,
            [Description("Comprovante de Renda")]
            Comprovante_Renda = 5,
            [Description("Extrato Bancário")]
            Extrato_Bancario = 7,
            [Description("Termo de Adesão")]
            TermoDeAdesao = 8,
            [Description("ADF")]
            FichaCadastral = 9,
            [Description("Autorização de Desconto em Folha")]
            AutorizacaoDescontoFolha = 10,
            [Description("Autorização de Saque via Cartão")]
            AutorizacaoSaqueViaCartao = 11,
            [Description("Audio/Gravação")]
            Audio_Gravacao = 12,
            [Description("Selfie")]
            Selfie = 13,
            [Description("Vídeo do Cliente")]
            VideoCliente = 14,
            [Description("CCB - Via Negociável")]
            CCB_Negociavel = 15,
            [Description("CCB - Via Não Negociável")]
            CCB_NaoNegociavel = 16,
            [Description("Boleto Bancário")]
            BoletoBancario = 17,
            [Description("Comprovante Pagamento")]
            Comprovante_Pagamento = 18,
            [Description("Comprovante Averbação")]
            Comprovante_Averbacao = 19,
            [Description("Termo de Uso e Identificação")]
            TermoDeUso = 22,
            [Description("Certificado Cédulas Crédito Bancário")]
            CCCB = 23,
            [Description("Evidência de Integridade - Único")]
            IntegridadeUnico = 24,
            [Description("Outros")]
            Outros = 99
        }

        /// <summary>
        /// No conversion method exists for this enum in the class; Proposta_Cadastro is its 0
        /// value.
        /// </summary>
        public enum TipoEmail
        {
            Proposta_Cadastro = 0,
            Proposta_Integracao_DUT_Cliente = 1,
            Proposta_Integracao_DUT_Loja = 2,
            Cliente_DUT_Enviado = 3,
            Promotora_DUT_Reprovado_Cliente = 4,
            Promotora_DUT_Reprovado_Loja = 5,
            Promotora_DUT_Aprovado_ClienteLoja = 6
        }

        /// <summary>
        /// Outros is declared last but has number 0, so it is the default of the type and the
        /// parser's fallback.
        /// </summary>
        public enum TipoExtensaoArquivo
        {
            [DefaultValue("PDF")]
            PDF = 1,
            [DefaultValue("PNG")]
            PNG = 2,
            [DefaultValue("JPG")]
            JPG = 3,
            [DefaultValue("JPEG")]
            JPEG = 4,
            [DefaultValue("GIF")]
            GIF = 5,
            [DefaultValue("MP3")]
            MP3 = 6,
            [DefaultValue("MP4")]
            MP4 = 7,
            [DefaultValue("Outros")]
            Outros = 0
        }

        /// <summary>
        /// NaoDefinido has the empty code and is the parser's fallback.
        /// </summary>
        public enum TipoFormalizacao
        {
            [DefaultValue("")]
            NaoDefinido = 0,
            [DefaultValue("F")]
            Fisica = 1,
            [DefaultValue("D")]
            Digital = 2
        }

        /// <summary>
        /// ConverterTipoIOC(int) accepts only these two numbers and turns anything else into
        /// Isento.
        /// </summary>
        public enum TipoIOC
        {
            Isento = 0,
            Decreto2219 = 1
        }

        /// <summary>
        /// NaoDefinido has the empty code and no Description; the other two members carry both.
        /// </summary>
        public enum TipoMotivo
        {
            [DefaultValue("")]
            NaoDefinido = 0,
            [Description("Recusa")]
            [DefaultValue("R")]
            Recusa = 1,
            [Description("Pendencia")]
            [DefaultValue("P")]
            Pendencia = 2
        }

        /// <summary>
        /// Starts at 1 with no 0 member, so an unassigned field holds an undeclared value.
        /// </summary>
        public enum TipoPessoaNum
        {
            PessoaFisica = 1,
            PessoaJuridica = 2
        }

        /// <summary>
        /// ConverterDescricaoTipoProduto returns a label for each member except NaoDefinido, which
        /// gets an empty string.
        /// </summary>
        public enum TipoProduto
        {
            NaoDefinido = 0,
            CartaoConsignado = 1,
            Meltatec = 2,
            TorbeMex = 3,
            CartaoBeneficio = 4,
            Adiantamento_Salarial = 5,
            EmprestimoConsignado = 6
        }

        /// <summary>
        /// Only members 1 to 10 are ever returned by ObterTiposPropostaPorCliente. CompraDivida
        /// (16) is a separate member from CartaoCompraDeDivida (8).
        /// </summary>
        public enum TipoProposta
        {
            [Description("")]
            NaoDefinido = 0,
            [Description("Cartão Sem Saque")]
            CartaoDeCredito = 1,
            [Description("Cartão + Saque Rotativo")]
            CartaoMaisSaqueRotativo = 2,
            [Description("Cartão Sacado")]
            CartaoMaisSaqueParcelado = 3,
            [Description("Saque Complementar")]
            CartaoSaqueComplementar = 4,
            [Description("Saque Rotativo")]
            CartaoSaqueRotativo = 5,
            [Description("Saque Parcelado")]
            CartaoSaqueParcelado = 6,
            [Description("Saque Refin")]
            CartaoSaqueRefin = 7,
            [Description("Cartão Compra de Dívida")]
            CartaoCompraDeDivida = 8,
            [Description("Saque Complementar Externo")]
            CartaoSaqueComplementarExterno = 9,
            [Description("Saque Refin Externo")]
            CartaoSaqueRefinExterno = 10,
            [Description("Automático Sem Conta")]
            AutomaticoSC = 11,
            [Description("Automático Conta Corrente")]
            AutomaticoCC = 12,
            [Description("Automático Ativo Consignado")]
            AutomaticoAC = 13,
            [Description("Qualifica Mais")]
            QualificaMais = 14,
            [Description("Averbação Online")]
            AverbacaoOnline = 15,
            [Description("Compra de Dívida")]
            CompraDivida = 16,
            [Description("Ativo Zan")]
            AtivoZan = 17,
            [Description("Ativo Pan")]
            AtivoPan = 18,
            [Description("Nova Vida")]
            Novavida = 19
        }

        /// <summary>
        /// The DefaultValue code is the member's number as a digit.
        /// </summary>
        public enum TipoPropostaAditivo
        {
            [DefaultValue("0")]
            [Description("Nenhum")]
            Nenhum = 0,
            [DefaultValue("1")]
            [Description("RedeMais Saude")]
            RedeMaisSaude = 1
        }

        /// <summary>
        /// Starts at 1 with no 0 member; CPF, the first member, is also
        /// ConverterTipoQuantidadeDeOperacoes(int)'s catch value.
        /// </summary>
        public enum TipoQuantidadeDeOperacoes
        {
            CPF = 1,
            CPF_Matricula = 2,
            CPF_Empregador = 3,
            CPF_Matricula_Empregador = 4
        }

        /// <summary>
        /// Converted only by number, through ConverterTipoServico.
        /// </summary>
        public enum TipoServico
        {
            NaoDefinido = 0,
            Daycoval_PropostaConsulta = 1,
            Arquivos_Processar = 2
        }

        /// <summary>
        /// Each Description repeats the member name; numbering starts at 1.
        /// </summary>
        public enum TipoServicoGestora
        {
            [Description("CONSULTA_MARGEM")]
            CONSULTA_MARGEM = 1,
            [Description("RESERVA_MARGEM")]
            RESERVA_MARGEM = 2,
            [Description("AVERBAR_MARGEM")]
            AVERBAR_MARGEM = 3,
            [Description("CANCELIQUID_MARGEM")]
            CANCELIQUID_MARGEM = 4
        }

        public enum TipoSituacao
        {
            [DefaultValue("S")]
            Ativo = 0,
            [DefaultValue("N")]
            Inativo = 1,
            [DefaultValue("P")]
            Pendente = 2,
            [DefaultValue("T")]
            Todos = 3
        }

        /// <summary>
        /// Some members, namely Andamento, Cancelado and CCB, have no case in
        /// ConverterDescricaoTipoSituacaoProposta and display as "Cadastradas" there.
        /// </summary>
        [Serializable]
        public enum TipoSituacaoProposta
        {
            [Description("Cadastro")]
            [DefaultValue("CAD")]
            Cadastro = 0,
            [Description("Andamento")]
            [DefaultValue("AND")]
            Andamento = 1,
            [Description("Aprovado")]
            [DefaultValue("APR")]
            Aprovado = 2,
            [Description("Integrado")]
            [DefaultValue("INT")]
            Integrado = 3,
            [Description("Reprovado")]
            [DefaultValue("REP")]
            Reprovado = 4,
            [Description("Cancelado")]
            [DefaultValue("CAN")]
            Cancelado = 5,
            [Description("Pendente")]
            [DefaultValue("PEN")]
            Pendente = 6,
            [Description("Simulacao")]
            [DefaultValue("SIM")]
            Simulacao = 7,
            [Description("Liberado")]
            [DefaultValue("LIB")]
            Liberado = 8,
            [Description("Pago")]
            [DefaultValue("PAG")]
            Pago = 9,
            /// <summary>
            /// Total has its own code "TOT" and display text "Total" in the description switch.
            /// </summary>
            [Description("Total")]
            [DefaultValue("TOT")]
            Total = 10,
            /// <summary>
            /// CCB is the highest member, 11, and reuses its name as both Description and code.
            /// </summary>
            [Description("CCB")]
            [DefaultValue("CCB")]
            CCB = 11
        }

        /// <summary>
        /// Shares letters with StatusProcessamento but not numbers: Erro is 2 here and 4 there.
        /// Neither enum's numbers can be stored in place of the other's.
        /// </summary>
        public enum TipoStatusMargem
        {
            [DefaultValue("P")]
            Pendente = 0,
            [DefaultValue("C")]
            Concluido = 1,
            [DefaultValue("E")]
            Erro = 2
        }

        /// <summary>
        /// DataBase is both the 0 value and the parser's fallback.
        /// </summary>
        public enum TipoValidacaoIdade
        {
            [DefaultValue("B")]
            DataBase = 0,
            [DefaultValue("V")]
            DataVencimento = 1
        }

        /// <summary>
        /// Fixo is both the 0 value and the parser's fallback.
        /// </summary>
        public enum TipoValor
        {
            [DefaultValue("F")]
            Fixo = 0,
            [DefaultValue("P")]
            Percentual = 1
        }

        /// <summary>
        /// The codes "N", "A" and "M" are the letters ConverterTipoComando(string) searches for,
        /// and NaoDefinido is its starting value.
        /// </summary>
        public enum TiposComando
        {
            [DefaultValue("N")]
            NaoDefinido = 0,
            [DefaultValue("A")]
            Arquivo = 1,
            [DefaultValue("M")]
            Manual = 2
        }

        #endregion
    }
}
