using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// A note written on a proposal. ObservacaoInterna marks a note visible only internally.
    /// </summary>
    [Serializable]
    public class PropostaObservacao
    {
        #region [ Propriedades ]

        public int NumeroProposta { get; set; }

        public int Sequencial { get; set; }

        public string Observacao { get; set; }

        public DateTime DataObservacao { get; set; }

        public int CodigoUsuario { get; set; }

        public string LoginUsuario { get; set; }

        public bool ObservacaoInterna { get; set; }

        #endregion
    }

    /// <summary>
    /// Plain list of a proposal's notes.
    /// </summary>
    [Serializable]
    public class PropostasObservacao : List<PropostaObservacao>
    {
        public PropostasObservacao() { }
        public PropostasObservacao(List<PropostaObservacao> pList) : base(pList) { }
    }
}
