using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// One step of a proposal in the workflow (esteira): the situation it reached, who moved it,
    /// the activity it is in and the refusal reason, if any. MotivoRecusa and Acoes never return
    /// null.
    /// </summary>
    [Serializable]
    public class PropostaSituacao
    {
        #region Membros de Interface

        private MotivoRecusa _motivoRecusa;

        private PropostaSituacaoAcoes _acoes;

        #endregion

        #region [ Propriedades ]

        public int NumeroProposta { get; set; }

        public int Sequencial { get; set; }

        public TiposCartao.TipoSituacaoProposta SituacaoProposta { get; set; }

        public DateTime DataSituacao { get; set; }

        public int CodigoUsuario { get; set; }

        public string LoginUsuario { get; set; }

        /// <summary>
        /// Refusal reason of the step; CodigoMotivo is 0 when the step has none.
        /// </summary>
        public MotivoRecusa MotivoRecusa
        {
            get { if (this._motivoRecusa == null) this._motivoRecusa = new MotivoRecusa(); return this._motivoRecusa; }
            set { this._motivoRecusa = value; }
        }

        public int NumeroAtividade { get; set; }

        public string DescricaoAtividade { get; set; }

        public int Fase { get; set; }

        public TiposCartao.TipoAcaoEsteira AcaoEsteira { get; set; }

        public bool PermiteRetornoFluxo { get; set; }

        public bool PermiteAprovacaoConsecutiva { get; set; }

        /// <summary>
        /// Action codes of the step's activity.
        /// </summary>
        public PropostaSituacaoAcoes Acoes
        {
            get { if (this._acoes == null) this._acoes = new PropostaSituacaoAcoes(); return this._acoes; }
            set { this._acoes = value; }
        }

        #endregion
    }

    /// <summary>
    /// The one-character action codes of a workflow activity, for approval, pending and refusal.
    /// </summary>
    [Serializable]
    public class PropostaSituacaoAcoes
    {
        #region [ Propriedades ]

        public char Aprovacao { get; set; }

        public char Pendencia { get; set; }

        public char Reprovacao { get; set; }

        #endregion
    }

    /// <summary>
    /// Plain list of workflow steps, oldest first as the procedure returns them.
    /// </summary>
    [Serializable]
    public class PropostasSituacao : List<PropostaSituacao>
    {
        public PropostasSituacao() { }
        public PropostasSituacao(List<PropostaSituacao> pList) : base(pList) { }
    }
}
