/*
 * Request and response data contracts: the request carries three integer ids plus identity,
 * contact, address and plan text fields, and the response a numeric code and a message. Members
 * serialize under their own property names.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class RmsSysApiRedeMaisSaudeAdesao
    {
        /// <summary>
        /// The three integer ids are not nullable, so one missing from incoming data stays 0 and
        /// cannot be told apart from a real 0.
        /// </summary>
        [DataMember]
        public int idClienteContrato { get; set; }

        [DataMember]
        public int idBeneficiarioTipo { get; set; }

        [DataMember]
        public string nome { get; set; }

        [DataMember]
        public string codigoExterno { get; set; }

        [DataMember]
        public string cpfTitular { get; set; }

        [DataMember]
        public int idCliente { get; set; }

        [DataMember]
        public string cpf { get; set; }

        [DataMember]
        public string rg { get; set; }

        /// <summary>
        /// Held as a string, so the date passes through in whatever format the caller supplies;
        /// nothing here parses or checks it.
        /// </summary>
        [DataMember]
        public string dataNascimento { get; set; }

        [DataMember]
        public string sexo { get; set; }

        [DataMember]
        public string estadoCivil { get; set; }

        [DataMember]
        public string nomeMae { get; set; }

        [DataMember]
        public string telefoneFixo { get; set; }

        [DataMember]
        public string telefoneComercial { get; set; }

        [DataMember]
        public string celular { get; set; }

        [DataMember]
        public string email { get; set; }

        /// <summary>
        /// Text rather than a number, so leading zeros survive, e.g. 01001000 keeps its first zero.
        /// </summary>
        [DataMember]
        public string cep { get; set; }

        [DataMember]
        public string logradouro { get; set; }

        [DataMember]
        public string numero { get; set; }

        [DataMember]
        public string complemento { get; set; }

        [DataMember]
        public string bairro { get; set; }

        [DataMember]
        public string cidade { get; set; }

        [DataMember]
        public string uf { get; set; }

        [DataMember]
        public string tipoPlano { get; set; }

        [DataMember]
        public string capNumeroSerie { get; set; }

        [DataMember]
        public string capNumeroSorte { get; set; }
    }

    [DataContract]
    public class RmsSysApiRedeMaisSaudeAdesaoResponse
    {
        [DataMember]
        public int codigoErro { get; set; }

        [DataMember]
        public string mensagem { get; set; }
        
    }
}
