/*
 * Represents one financing-table row for a promoter, employer and term, with coefficient, rate, TC
 * value, expenses, grace, commission, product, formalization and audit fields, plus a list type
 * that wraps many rows.
 */
using TELVOVIO.BPOAcesso.DML;
using System;
using System.Collections.Generic;
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class TabelaFinanciamento
    {
        private int _id;
        private string _codigoPromotora;
        private int _codigoEmpregador;
        private string _codigoTabela;
        private string _nomeTabela;
        private int _prazo;
        private double _coeficiente;
        private double _taxa;
        private double _valorTC;
        private double _valorDespesa;
        private int _carencia;

        /// <summary>
        /// Some properties keep explicit backing fields and others are auto-properties; formatters
        /// that honour [Serializable] store field names, so switching a property between the two
        /// styles renames its stored field and stops older serialized data from mapping onto it.
        /// </summary>
        public int ID { get => _id; set => _id = value; }
        /// <summary>
        /// The promoter code is text while the employer code is an int, so leading zeros survive in
        /// the first but not in the second.
        /// </summary>
        public string CodigoPromotora { get => _codigoPromotora; set => _codigoPromotora = value; }
        public int CodigoEmpregador { get => _codigoEmpregador; set => _codigoEmpregador = value; }
        public TipoProposta
            TipoProposta { get; set; }
        public string CodigoTabela { get => _codigoTabela; set => _codigoTabela = value; }
        public string NomeTabela { get => _nomeTabela; set => _nomeTabela = value; }
        /// <summary>
        /// Same " - " join as TabFin.CodigoEDescricao; null parts become empty text.
        /// </summary>
        public string CodigoEDescricao => CodigoTabela + " - " + NomeTabela;
        public int Prazo { get => _prazo; set => _prazo = value; }
        public double Coeficiente { get => _coeficiente; set => _coeficiente = value; }
        public double Taxa { get => _taxa; set => _taxa = value; }
        public double ValorTC { get => _valorTC; set => _valorTC = value; }
        public double ValorDespesa { get => _valorDespesa; set => _valorDespesa = value; }
        public int Carencia { get => _carencia; set => _carencia = value; }
        public double PorcentagemComissao { get; set; }
        public bool IntegracaoOnline { get; set; }
        public int CodigoProduto { get; set; }
        public TipoFormalizacao TipoFormalizacao { get; set; }
        public bool Ativo { get; set; }
        public DateTime DataDeCadastro { get; set; }
        public DateTime DataDeAlteracao { get; set; }
        public string UsuarioCadastro { get; set; }
        public string UsuarioAlteracao { get; set; }
    }

    [Serializable]
    public class TabelasFinanciamento : List<TabelaFinanciamento>
    {
        public TabelasFinanciamento() { }
        /// <summary>
        /// Copies pList into a new list; passing null throws ArgumentNullException.
        /// </summary>
        public TabelasFinanciamento(List<TabelaFinanciamento> pList) : base(pList) { }
    }
}
