/*
 * Proposta gathers everything about one proposal: client, operation amounts and rates, origin
 * chain, employer data, financing, control, formalization and registration data. It also links to
 * insurance, beneficiary, transfer, refin and installment sub-objects. Propostas is a Serializable
 * list of proposals. PropostaBeneficiario holds the bank account, transaction and release data of
 * a beneficiary. Apart from the computed TipoPropostaBack, all members are plain auto-properties
 * with no defaults. Reference members therefore start null and DateTime members start at
 * DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Proposta
    {
        #region [ Propriedades ]
        #region [ Dados Cliente ]

        public int NumeroProposta { get; set; }
        public int CodigoCliente { get; set; }
        public int CodigoProponente { get; set; }
        public TELVOVIO.BPOPadrao.DML.Tipos.TipoPessoa TipoPessoa { get; set; }
        public string CPFCliente { get; set; }
        public string NomeCliente { get; set; }
        public string Matricula { get; set; }
        /// <summary>
        /// Not nullable, so an unset birth date reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DataNascimento { get; set; }

        #endregion

        #region [ Dados Operacao ]

        public double ValorSolicitado { get; set; }
        public double ValorFinanciado { get; set; }
        public double ValorIOF { get; set; }
        public double ValorCompra { get; set; }
        public double ValorRefin { get; set; }
        public double ValorDespesas { get; set; }
        public double ValorComissao { get; set; }
        public double ValorAnuidade { get; set; }
        public double Coeficiente { get; set; }
        public int Prazo { get; set; }
        public double ValorParcela { get; set; }
        public double ValorBruto { get; set; }
        public double ValorLiquidoCliente { get; set; }
        public double ValorSaqueComplementar { get; set; }
        public double ValorTarifaCartao { get; set; }
        public double ValorLimiteSaqueComplementar { get; set; }
        public double ValorLimiteCompra { get; set; }
        /// <summary>
        /// The monthly and yearly versions of each rate are set independently, and nothing here
        /// derives one from the other.
        /// </summary>
        public double TaxaCLMes { get; set; }
        public double TaxaCLAno { get; set; }
        public double TaxaAPMes { get; set; }
        public double TaxaAPAno { get; set; }
        public double TaxaNominalMes { get; set; }
        public double TaxaNominalAno { get; set; }
        public double TaxaCETMes { get; set; }
        public double TaxaCETAno { get; set; }

        #endregion

        #region [ Dados Origem ]

        public int CodigoBanco { get; set; }
        public string NomeBanco { get; set; }
        public int CodigoMatriz { get; set; }
        public string NomeMatriz { get; set; }
        public int CodigoGerente { get; set; }
        public string NomeGerente { get; set; }
        public int CodigoPromotora { get; set; }
        public string NomePromotora { get; set; }
        public int CodigoOperador { get; set; }
        public string NomeOperador { get; set; }
        public int CodigoLoja { get; set; }
        public string NomeLoja { get; set; }

        #endregion

        #region [ Dados Averbacao ]

        public int CodigoEmpregador { get; set; }
        public string NomeEmpregador { get; set; }
        public int CodigoOrgao { get; set; }
        public string NomeOrgao { get; set; }
        public int CodigoSindicato { get; set; }
        public string NomeSindicato { get; set; }

        #endregion

        #region [ Dados Financiamento ]

        public double ValorTC { get; set; }
        public int IDTabelaFinanciamento { get; set; }
        public string NumeroTabela { get; set; }
        public string NomeTabela { get; set; }
        /// <summary>
        /// Nothing here checks that DataPrimeiroVencimento is before DataUltimoVencimento.
        /// </summary>
        public DateTime DataPrimeiroVencimento { get; set; }
        public DateTime DataUltimoVencimento { get; set; }
        public string NumeroContrato { get; set; }
        public string NumeroContratoExterno { get; set; }
        public string NumeroCartao { get; set; }
        public string NumeroOperacaoConsignada { get; set; }
        public string IDExterno { get; set; }
        public bool PropostaCadastradaNoBanco { get; set; }

        #endregion

        #region [ Dados Controle ]

        public int CodigoProduto { get; set; }
        public TiposCartao.TipoProduto TipoProduto { get; set; }
        public int CodigoEsteira { get; set; }
        public DateTime DataBase { get; set; }
        public int NumeroLote { get; set; }

        #endregion

        #region [ Dados Formalizacao ]

        public string IDFormalizacao { get; set; }
        public TiposCartao.TipoProposta TipoProposta { get; set; }
        /// <summary>
        /// Computed on every read and never stored.
        /// </summary>
        public TELVOVIO.BPOBack.DML.TiposBack.TipoProposta TipoPropostaBack
        {
            get
            {
                // TipoProposta goes through TiposCartao.ConverterTipoProposta, the result plus 10
                // goes to TiposBack.ConverterTipoProposta, and the value that returns is this
                // property. Changing either conversion or the added 10 changes the mapping for
                // every caller.
                return TELVOVIO.BPOBack.DML.TiposBack.ConverterTipoProposta(
                        TiposCartao.ConverterTipoProposta(this.TipoProposta) + 10);
            }
        }
        public string OrigemProposta { get; set; }
        public string UrlCCBAssinada { get; set; }
        public string UrlCCBNaoAssinada { get; set; }
        public string ADE { get; set; }

        #endregion

        #region [ Dados Cadastro ]

        public DateTime DataCadastro { get; set; }
        public string CodigoUsuario { get; set; }
        public string LoginUsuario { get; set; }

        #endregion

        #region [ Dados de Conexão com a BOACK ]
        /// <summary>
        /// These sub-objects have no default instances, so they are null until assigned.
        /// </summary>
        public PropostaSeguro Seguro { get; set; }
        public PropostaBeneficiario Beneficiario { get; set; }
        public PropostasTransfer DadosTransfer { get; set; }
        #endregion

        #region Refin Galrator

        public PropostasRefin DadosRefin { get; set; }

        #endregion

        #region [ Parcelado ]

        public PropostaParcelado PropostaParcelado { get; set; }

        public string URLFormalizacao { get; set; }

        /// <summary>
        /// Nothing in this class links it to the ProdutoSeguro of the product named by
        /// CodigoProduto, so it holds whatever was assigned.
        /// </summary>
        public ProdutoSeguro ProdutoSeguro { get; set; }

        public bool ConsultaPropAndamento { get; set; }

        public double ValorMargemTotal { get; set; }

        public TiposCartao.TipoCalculoConvenio TipoCalculoConvenio { get; set; }

        #endregion
        public string IDCCB { get; set; }

        #endregion
    }

    [Serializable]
    public class Propostas : List<Proposta>
    {
        public Propostas() { }
        /// <summary>
        /// Copies the items of pList into a new list, and a null pList throws
        /// ArgumentNullException.
        /// </summary>
        public Propostas(List<Proposta> pList) : base(pList) { }
    }

    [Serializable]
    public class PropostaBeneficiario
    {
        /// <summary>
        /// A plain copy of the proposal number. Nothing ties it to the Proposta whose Beneficiario
        /// refers to this object.
        /// </summary>
        public int NumeroProposta { get; set; }
        public TELVOVIO.BPOPadrao.DML.Tipos.TipoBeneficiarioProposta TipoBeneficiario { get; set; }
        public string NomeBeneficiario { get; set; }
        public string CGCBeneficiario { get; set; }
        public TELVOVIO.BPOPadrao.DML.Tipos.TipoConta TipoConta { get; set; }
        public string NumeroBanco { get; set; }
        public string NumeroAgencia { get; set; }
        public string NumeroDVAgencia { get; set; }
        public string NumeroConta { get; set; }
        public string NumeroDVConta { get; set; }
        public string NSU { get; set; }
        public string NroTransaction { get; set; }
        public DateTime DataLiberacao { get; set; }
        public double Valor { get; set; }
        /// <summary>
        /// Starts at 0, and no code in this class ever changes it.
        /// </summary>
        public int QuantidadeRetornosTED { get; set; }
        public string IDExterno { get; set; }
    }
}
