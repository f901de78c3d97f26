using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// A reason used when a proposal is refused (or set pending) in the workflow.
    /// </summary>
    [Serializable]
    public class MotivoRecusa
    {
        #region [ Propriedades ]

        public int CodigoMotivo { get; set; }

        public string DescricaoMotivo { get; set; }

        public TiposCartao.TipoMotivo TipoMotivo { get; set; }

        public bool Ativo { get; set; }

        #endregion
    }

    /// <summary>
    /// Plain list of refusal reasons.
    /// </summary>
    [Serializable]
    public class MotivosRecusa : List<MotivoRecusa>
    {
        public MotivosRecusa() { }
        public MotivosRecusa(List<MotivoRecusa> pList) : base(pList) { }
    }
}
