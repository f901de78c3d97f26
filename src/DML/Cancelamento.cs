/*
 * Request and response data contracts: the request names a contract and client by two integer ids,
 * a cpf and an external code, and the response returns a numeric code and a message.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class RmsSysApiRedeMaisSaudeCancelamento
    {
        [DataMember]
        public int idClienteContrato { get; set; }

        [DataMember]
        public int idCliente { get; set; }

        [DataMember]
        public string cpf { get; set; }

        [DataMember]
        public string codigoExterno { get; set; }
    }

    [DataContract]
    public class RmsSysApiRedeMaisSaudeCancelamentoResponse
    {
        [DataMember]
        public int codigoErro { get; set; }

        [DataMember]
        public string mensagem { get; set; }

    }
}
