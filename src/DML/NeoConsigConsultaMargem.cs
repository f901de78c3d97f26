using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Payroll-margin query request; all four fields are sent as strings, so leading zeros in cpf
    /// or matricula are preserved.
    /// </summary>
    [DataContract()]
    public class NeoConsigConsultaMargem
    {
        // Codigo do banco
        [DataMember]
        public string codBanco { get; set; }

        // Codigo do convenio
        [DataMember]
        public string codConvenio { get; set; }

        // Cpf cliente
        [DataMember]
        public string cpf { get; set; }

        // Matricula Cliente
        [DataMember]
        public string matricula { get; set; }
    }
}
