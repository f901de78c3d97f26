/*
 * Models a plan that owns a list of detail lines and a list of Promotora entries, plus list types
 * for plans and for details. Both owned lists are created with the plan, so a new PlanoConsulta
 * can be enumerated at once without null checks. The setters store whatever they are given, null
 * included. DescricaoMetodo is the only computed member.
 */
using TELVOVIO.BPOBack.DML;
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    public class PlanoConsulta
    {
        /// <summary>
        /// Created eagerly with the object, unlike the create-on-read pattern used in Promotora; a
        /// later assignment through the property replaces this instance outright.
        /// </summary>
        private PlanosConsultaDetalhes _detalhesPlano = new PlanosConsultaDetalhes();
        private Promotoras _promotoras = new Promotoras();

        public int CodigoPlano { get; set; }

        public int Sequencial { get; set; }

        public string NomePlano { get; set; }

        public string TipoPlano { get; set; }

        public string ValidadePlano { get; set; }

        public DateTime DataCadastro { get; set; }

        public PlanosConsultaDetalhes DetalhesPlano
        {
            get { return _detalhesPlano; }
            set { _detalhesPlano = value; }
        }

        public Promotoras Promotoras
        {
            get { return _promotoras; }
            set { _promotoras = value; }
        }
    }

    public class PlanosConsulta : List<PlanoConsulta>
    {
        public PlanosConsulta() { }
        public PlanosConsulta(List<PlanoConsulta> pList) : base(pList) { }
    }

    /// <summary>
    /// Repeats CodigoPlano and Sequencial from the plan, but nothing in these classes ties the two
    /// sets of values together, so they are kept in step only by whoever fills them.
    /// </summary>
    public class PlanoConsultaDetalhes
    {
        public int CodigoPlano { get; set; }

        public int Sequencial { get; set; }

        public TiposBack.TipoConsultaFonte EmpresaConsulta { get; set; }

        public TiposBack.MetodoConsultaFonte Metodo { get; set; }

        /// <summary>
        /// Has no backing field and is recomputed on every read by passing Metodo to TiposBack, so
        /// it follows any later change to Metodo.
        /// </summary>
        public string DescricaoMetodo
        {
            get
            {
                return TiposBack.ConverterDescricaoMetodoConsultaFonte(Metodo);
            }
        }

        public int QuantidadeMes { get; set; }

        public int QuantidadeAdic { get; set; }

        public double ValorUnitario { get; set; }

        public int QuantidadeConsumidaMes { get; set; }

        public int QuantidadeConsumidaAdic { get; set; }
    }

    public class PlanosConsultaDetalhes : List<PlanoConsultaDetalhes>
    {
        public PlanosConsultaDetalhes() { }
        /// <summary>
        /// Copies the items of pList into a new list, and a null pList throws
        /// ArgumentNullException.
        /// </summary>
        public PlanosConsultaDetalhes(List<PlanoConsultaDetalhes> pList) : base(pList) { }
    }
}
