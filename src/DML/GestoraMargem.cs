/*
 * Defines two plain data holders for margin queries. GestoraMargem records one query with user,
 * IP, CPF, employer, promotora, processor, service type, API return code, request status, margin
 * status and date. ValidaConsultaMargemBase carries a margin value and type with a validity flag.
 * Neither class is marked Serializable.
 */
using System;
using System.Xml.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    public class GestoraMargem
    {
        #region Propriedades 

        public int Id { get; set; }
        public string LoginUsuario { get; set; }
        public string IP { get; set; }
        public string CPF { get; set; }
        public string ServMatri { get; set; }
        public TiposCartao.ProcessadoraMargem Gestora { get; set; }
        public TiposCartao.TipoServicoGestora TipoServico { get; set; }
        public double Margem { get; set; }
        public string TipoMargem { get; set; }
        public int CodEmpr { get; set; }
        public int CodigoPromotora { get; set; }
        public int CodigoRetornoAPI { get; set; }
        public bool StatusRequest { get; set; }
        public DateTime DataConsulta { get; set; }
        public TiposCartao.TipoStatusMargem StatusMargem { get; set; }

        #endregion
    }

    public class ValidaConsultaMargemBase
    {
        public double Margem { get; set; }
        public string TipoMargem { get; set; }

        /// <summary>
        /// Has no logic of its own; the flag is whatever the filling code assigns.
        /// </summary>
        public bool isValid { get; set; }
    }
}
