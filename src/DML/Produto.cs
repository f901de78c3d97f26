/*
 * Holds the configuration of one product: age and amount limits, calculation and IOC choices,
 * operation-number format, fee and insurance rules, and links to card, age-limit and insurance
 * sub-objects. It also has a Serializable list type for products. The constructor creates only
 * ProdutoSeguro. CartaoConsignado, LimitesIdadeCartao and LimitesIdadeSaque stay null until
 * assigned. CodigoEDescricao is the one derived value, built from the code and the name.
 */
using TELVOVIO.BPOPadrao.DML;
using TELVOVIO.Util;
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Produto
    {
        #region [ Variaveis de Instancia ]
        private int _codigoProduto;
        private string _nomeProduto;       
        #endregion


        #region [ Construtor ]

        public Produto()
        {
            // This is the only sub-object with a default instance, so code that reads
            // ProdutoSeguro on a new Produto gets an empty object rather than null.
            ProdutoSeguro = new ProdutoSeguro();
        }

        #endregion

        #region [ Propriedades ]
        public string CodigoEDescricao
        {
            get
            {
                // Builds the display text on each read. It converts CodigoProduto to text, passes
                // it with width 6 through Caracter.StrZ, and joins the result to NomeProduto with
                // " - ". string.Format renders a null NomeProduto as empty, so the text then ends
                // in "- ".
                return string.Format("{0} - {1}", Caracter.StrZ(Convert.ToString(CodigoProduto), 6),
                                                  NomeProduto);
            }
        }

        public int CodigoProduto
        {
            get { return _codigoProduto; }
            set { _codigoProduto = value; }
        }

        public string NomeProduto
        {
            get { return _nomeProduto; }
            set { _nomeProduto = value; }
        }

        public TiposCartao.TipoProduto TipoProduto { get; set; }
        /// <summary>
        /// Nothing here checks that IdadeMinima is not greater than IdadeMaxima, or that either is
        /// non-negative.
        /// </summary>
        public int IdadeMinima { get; set; }
        public int IdadeMaxima { get; set; }
        public double ValorMinimoOperacao { get; set; }
        public int CodigoEsteira { get; set; }
        public string NomeEsteira { get; set; }
        public ProdutoCartao CartaoConsignado { get; set; }
        /// <summary>
        /// Both age-limit lists hold ProdutoIdade rows and have no default, so they are null until
        /// assigned.
        /// </summary>
        public List<ProdutoIdade> LimitesIdadeCartao { get; set; }
        public List<ProdutoIdade> LimitesIdadeSaque { get; set; }
        public int QuantidadeDeContratos { get; set; }
        public TiposCartao.TipoQuantidadeDeOperacoes TipoDeQuantidadeDeOperacoes { get; set; }
        public TiposCartao.TipoCalculoSimulacao TipoCalculoSimulacao { get; set; }
        public TiposCartao.TipoIOC TipoIOC { get; set; }
        public bool FinanciaIOC { get; set; }
        public string PrefixoOperacao { get; set; }
        public string MascaraOperacao { get; set; }
        public bool CalcularDVOperacao { get; set; }
        public int CodigoModalidade { get; set; }
        public TiposCartao.TipoCalculoSaque TipoCalculoSaque { get; set; }
        public TiposCartao.TipoValidacaoIdade TipoValidacaoIdade { get; set; }
        /// <summary>
        /// Kept as free text, and no time format is enforced by this class.
        /// </summary>
        public string HorarioCorte { get; set; }
        public bool ValidaBancoDigital { get; set; }
        public TiposCartao.TipoValor TipoValorTC { get; set; }
        public double ValorTC { get; set; }
        public int IDCamposObrigatorios { get; set; }
        public int IDDocumentosObrigatorios { get; set; }
        public int CodigoFormalizacao { get; set; }
        public TiposCartao.TipoValor TipoValorSeguro { get; set; }
        public double ValorRegraSeguro { get; set; }
        public double ValorMaximoSegurado { get; set; }
        /// <summary>
        /// Independent of ProdutoSeguro.PermiteIsentarSeguro. The two flags are set separately and
        /// nothing here keeps them in step.
        /// </summary>
        public bool PermiteIsentarSeguro { get; set; }
        public int QuantidadeParcelasSeguro { get; set; }
        public string IDExterno { get; set; }
        public double ValorPremio { get; set; }
        public ProdutoSeguro ProdutoSeguro { get; set; }
        public TiposCartao.TipoCalculoConvenio TipoCalculoConvenio { get; set; }
        public string CodigoConvenio { get; set; } 
        public int CodigoModalidadeSeguro { get; set; }
        public int CodigoModalidadeSegPrestamista { get; set; }

        #endregion
    }

    [Serializable]
    public class Produtos : List<Produto>
    {
        public Produtos() { }
        /// <summary>
        /// Copies the items of pList into a new list, and a null pList throws
        /// ArgumentNullException.
        /// </summary>
        public Produtos(List<Produto> pList) : base(pList) { }
    }

    [Serializable]
    public class ProdutoSeguro
    {
        public double ValorSeguro { get; set; }
        public string Recorrencia { get; set; }
        public string Abatimento { get; set; }
        public bool PermiteIsentarSeguro { get; set; }
    }

    [Serializable]
    public class ProdutoCartao
    {
        public int CodigoProduto { get; set; }
        public double PorcentagemCompras { get; set; }
        public double PorcentagemSaqueRotativo { get; set; }
        public double PorcentagemSaqueComplementar { get; set; }
        public double ValorMinimoSaqueRotativo { get; set; }
        public double ValorMaximoSaqueRotativo { get; set; }
        public double ValorMinimoSaqueComplementar { get; set; }
        public double ValorMaximoSaqueComplementar { get; set; }
    }

    /// <summary>
    /// Each row repeats a CodigoProduto that this class does not link to the owning Produto.
    /// </summary>
    [Serializable]
    public class ProdutoIdade
    {
        public int CodigoProduto { get; set; }
        public int IdadeMaxima { get; set; }
        public double FatorRMC { get; set; }
        public double ValorMaximoOperacao { get; set; }
    }
}
