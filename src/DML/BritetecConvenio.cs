using System;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// An employer's agreement (convenio) with the BRITETEC margin processor. IDConvenio is the
    /// value kept in Empregador.CodigoConvenioBritetec.
    /// </summary>
    [Serializable]
    public class BritetecConvenio
    {
        #region [ Propriedades ]

        public int IDConvenio { get; set; }

        public int CodigoEmpregador { get; set; }

        /// <summary>
        /// Code of the agreement at the processor.
        /// </summary>
        public string CodigoConvenio { get; set; }

        public string DescricaoConvenio { get; set; }

        public bool Ativo { get; set; }

        #endregion
    }
}
