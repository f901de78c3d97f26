/*
 * Carries the inputs and results of a card simulation, from proposal and margin types and limits
 * to client data and the chosen employer, product and financing table, with DataContract marks so
 * DataContractSerializer writes every listed member.
 */
using System;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    [DataContract]
    public class SimulacaoCartao
    {
        [DataMember]
        public TiposCartao.TipoProposta TipoProposta { get; set; }
        [DataMember]
        public TiposCartao.TipoAverbacaoEmpregador TipoMargem { get; set; }
        [DataMember]
        public double ValorRMC { get; set; }
        [DataMember]
        public double LimiteCartao { get; set; }
        [DataMember]
        public double LimiteCompras { get; set; }
        [DataMember]
        public double LimiteSaqueComplementar { get; set; }
        [DataMember]
        public string NomeCliente { get; set; }
        [DataMember]
        public string CPF { get; set; }
        [DataMember]
        public string Matricula { get; set; }
        [DataMember]
        public string EspecieBeneficio { get; set; }
        [DataMember]
        public DateTime DataDeNascimento { get; set; }
        /// <summary>
        /// Stored apart from DataDeNascimento; nothing here derives one from the other, so both
        /// must be set together.
        /// </summary>
        [DataMember]
        public double IdadeCliente { get; set; }
        [DataMember]
        public Empregador DadosEmpregador { get; set; }
        [DataMember]
        public Produto DadosProduto { get; set; }
        [DataMember]
        public TabFin TabelaDeFinanciamento { get; set; }
    }
}
