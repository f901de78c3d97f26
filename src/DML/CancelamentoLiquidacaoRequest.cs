/*
 * Request data carrying client identity, proposal and contract, installment value, server
 * credentials, an operation code, CET rate, IOF, birth date and bank account.
 */
using System;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class CancelamentoLiquidacaoRequest
    {
        /// <summary>
        /// CPF do Cliente
        /// </summary>
        [DataMember]
        public string Cpf { get; set; }
        /// <summary>
        /// Matricula do cliente
        /// </summary>
        [DataMember]
        public string Matricula { get; set; }
        /// <summary>
        /// A DataMember with no Name keeps the property name as spelled, so this class serializes
        /// with capitalized names, unlike ConsultaMargemRequestBankTools and ReservaAverbaRequest.
        /// </summary>
        [DataMember]
        public string Proposta { get; set; }
        [DataMember]
        public string Contrato { get; set; }
        [DataMember]
        public decimal ValorParcelaOperacao { get; set; }
        [DataMember]
        public string UsuarioServidor { get; set; }

        [DataMember]
        public string SenhaServidor { get; set; }

        [DataMember]
        public string CodigoUnicoOperacao { get; set; }

        [DataMember]
        public decimal TaxaCet { get; set; }

        [DataMember]
        public decimal ValorIOF { get; set; }

        /// <summary>
        /// Nullable; because EmitDefaultValue is not set to false, a null birth date is still
        /// written out as an explicit null.
        /// </summary>
        [DataMember]
        public DateTime? DtNascimento { get; set; }
        [DataMember]
        public string Banco { get; set; }
        [DataMember]
        public string Agencia { get; set; }
        /// <summary>
        /// Usuario and Senha below carry no DataMember, so data-contract serialization leaves them
        /// out of the payload.
        /// </summary>
        [DataMember]
        public string ContaCorrente { get; set; }

        /// <summary>
        /// Usuario token gerado pela consulta da margem
        /// </summary>
        public string Usuario { get; set; }
        /// <summary>
        /// Senha token gerado pela consulta da margem
        /// </summary>
        public string Senha { get; set; }
    }
}
