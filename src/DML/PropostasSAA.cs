using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// One request of a proposal's margin registration (averbacao) in the SAA system, with the
    /// situation and the value returned for it.
    /// </summary>
    public class PropostaSAA
    {
        #region [ Propriedades ]

        public int NumeroProposta { get; set; }

        public int Sequencial { get; set; }

        public string Login { get; set; }

        public TiposCartao.SAASituacaoAverbacao SituacaoAverbacao { get; set; }

        public double ValorAverbado { get; set; }

        public string Mensagem { get; set; }

        /// <summary>
        /// Identifier of the request in the SAA system.
        /// </summary>
        public string IDSAA { get; set; }

        public DateTime DataHoraSolicitacao { get; set; }

        #endregion
    }

    /// <summary>
    /// Plain list of SAA requests, in the order the procedure returns them.
    /// </summary>
    public class PropostasSAA : List<PropostaSAA>
    {
        public PropostasSAA() { }
        public PropostasSAA(List<PropostaSAA> pList) : base(pList) { }
    }
}
