/*
 * Describes a financing table: identity, validity window, status and audit data, and the lists of
 * term-rate bands, products, promoters and employers it applies to, each in its own class. Several
 * classes expose read-only text that joins a code and a name with " - " for display, and no list
 * is created by default, so each stays null until assigned.
 */
using System;
using System.Collections.Generic;
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class TabFin
    {
        public int IDTabela { get; set; }
        public string CodigoTabela { get; set; }
        public string NomeTabela { get; set; }
        /// <summary>
        /// Null parts become empty text, so code "T1" with no name yields "T1 - ".
        /// </summary>
        public string CodigoEDescricao => CodigoTabela + " - " + NomeTabela;
        public TipoSituacao StatusCadastro { get; set; }
        public DateTime DataDeCadastro { get; set; }
        public string UsuarioCadastro { get; set; }
        public DateTime DataVigenciaInicial { get; set; }
        public DateTime DataVigenciaFinal { get; set; }
        public string Observacao { get; set; }
        public string NumeroCessao { get; set; }
        public List<TabFinTaxas> TaxasPrazos { get; set; }
        public List<TabFinProduto> Produtos { get; set; }
        public List<TabFinPromotoras> Promotoras { get; set; }
        public List<TabFinEmpregadores> Empregadores { get; set; }
    }

    [Serializable]
    public class TabsFin : List<TabFin>
    {
        public TabsFin() { }
        /// <summary>
        /// Copies pList into a new list; passing null throws ArgumentNullException.
        /// </summary>
        public TabsFin(List<TabFin> pList) : base(pList) { }
    }

    [Serializable]
    public class TabFinTaxas
    {
        /// <summary>
        /// One band from PrazoINI to PrazoFIM with its rates; nothing here keeps PrazoINI at or
        /// below PrazoFIM or stops bands from overlapping.
        /// </summary>
        public int PrazoINI { get; set; }
        public int PrazoFIM { get; set; }
        public double Taxa { get; set; }
        public double TaxaCessao { get; set; }
        public double TaxaCessao2 { get; set; }
        public double PorcentagemComissao { get; set; }
    }

    [Serializable]
    public class TabFinProduto
    {
        public TipoProposta TipoProposta { get; set; }
        public int CodigoProduto { get; set; }
        public string NomeProduto { get; set; }
        public TipoFormalizacao TipoFormalizacao { get; set; }
        public double PorcentagemMinimaValorLiberado { get; set; }
        public double ValorMinimoLiberado { get; set; }
        public int QuantidadeParcelasPagas { get; set; }
        public string PagamentoBoleto { get; set; }
    }

    [Serializable]
    public class TabFinPromotoras
    {
        public int IDTabela { get; set; }
        public int CodigoPromotora { get; set; }
        public string CodigoTabFin { get; set; }
        public string NomeTabela { get; set; }
        public string NomePromotora { get; set; }
        /// <summary>
        /// Plain number: promoter 42 named Alfa gives "42 - Alfa", while the next property pads to
        /// six digits for "000042 - Alfa"; PadLeft leaves numbers of six or more digits unchanged.
        /// </summary>
        public string CodigoEDescricaoPromotora => Convert.ToString(CodigoPromotora) + " - " + NomePromotora;
        public string CodigoSTREDescricaoPromotora => CodigoPromotora.ToString().PadLeft(6, '0') + " - " + NomePromotora;
        public string CodigoEDescricaoTabFin => CodigoTabFin + " - " + NomeTabela;
    }

    [Serializable]
    public class TabFinEmpregadores
    {
        public int IDTabela { get; set; }
        public int CodigoEmpregador { get; set; }
        public string NomeTabela { get; set; }
        public string NomeEmpregador { get; set; }
        /// <summary>
        /// Both properties call Util.Caracter.StrZ with width 6, so their code text stays alike
        /// only while both pass the same arguments.
        /// </summary>
        public string CodigoEmpregadorStr => Util.Caracter.StrZ(Convert.ToString(CodigoEmpregador), 6);
        public string CodigoEDescricaoEmpregador => Util.Caracter.StrZ(Convert.ToString(CodigoEmpregador), 6) + " - " + NomeEmpregador;
    }
}
