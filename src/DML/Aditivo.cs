using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Dados do modulo de aditivo
    /// </summary>
    [System.Serializable]
    public class Aditivo
    {
        /// <summary>
        /// Id do aditivo
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Numero de Proposta do aditivo
        /// </summary>
        public int NumeroProposta { get; set; }
        /// <summary>
        /// Tipo Aditivo - Enum TipoPropostaAditivo
        /// </summary>
        public TiposCartao.TipoPropostaAditivo TipoAditivo { get; set; }
        /// <summary>
        /// Data que foi aderido
        /// </summary>
        public DateTime DataAdesao { get; set; }
        /// <summary>
        /// Codogo do usuário que aderiu
        /// </summary>
        public int CodigoUsuarioAdesao { get; set; }
        /// <summary>
        /// Data do cancelamento do aditivo
        /// </summary>
        public DateTime DataCancelamento { get; set; }
        /// <summary>
        /// Codigo do usuário que cancelou o aditivo
        /// </summary>
        public int CodigoUsuarioCancelamento { get; set; }
        /// <summary>
        /// Construtor
        /// </summary>
        public Aditivo() { }

    }
    /// <summary>
    /// Coleção dos Aditivos
    /// </summary>
    [System.Serializable]
    public class Aditivos : List<Aditivo>
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public Aditivos() : base() { }
        /// <summary>
        /// Contrutor uma lista de aditivos para ser adicionada na coleção
        /// </summary>
        public Aditivos(List<Aditivo> pList) : base(pList) { }
    }
}
