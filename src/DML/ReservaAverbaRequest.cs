/*
 * Request data that uses the same lowercase wire names as ConsultaMargemRequestBankTools but
 * carries a CET rate and IOF in place of the term and total amounts.
 */
using System;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class ReservaAverbaRequest
    {
        /// <summary>
        /// CPF do Cliente
        /// </summary>
        [DataMember(Name = "cpf")]
        public string Cpf { get; set; }
        /// <summary>
        /// Matricula do cliente
        /// </summary>
        [DataMember(Name = "matricula")]
        public string Matricula { get; set; }
        [DataMember(Name = "proposta")]
        public string Proposta { get; set; }
        [DataMember(Name = "contrato")]
        public string Contrato { get; set; }
        /// <summary>
        /// Amounts and the rate are decimal, so values keep their exact decimal digits when
        /// serialized.
        /// </summary>
        [DataMember(Name = "valorparcelaoperacao")]
        public decimal ValorParcelaOperacao { get; set; }
        [DataMember(Name = "usuarioservidor")]
        public string UsuarioServidor { get; set; }

        [DataMember(Name = "senhaservidor")]
        public string SenhaServidor { get; set; }

        [DataMember(Name = "codigounicooperacao")]
        public string CodigoUnicoOperacao { get; set; }

        [DataMember(Name = "taxacet")]
        public decimal TaxaCet { get; set; }

        /// <summary>
        /// Property ValorIof maps to valoriof; the matching member in CancelamentoLiquidacaoRequest
        /// is spelled ValorIOF and has no Name.
        /// </summary>
        [DataMember(Name = "valoriof")]
        public decimal ValorIof { get; set; }

        /// <summary>
        /// EmitDefaultValue = false leaves this member out of the output when DtNascimento is null,
        /// where the other request types write an explicit null.
        /// </summary>
        [DataMember(Name = "dtnascimento", EmitDefaultValue = false)]
        public DateTime? DtNascimento { get; set; }
        [DataMember(Name = "banco")]
        public string Banco { get; set; }
        [DataMember(Name = "agencia")]
        public string Agencia { get; set; }
        /// <summary>
        /// Usuario and Senha are not DataMembers, so they stay out of the serialized payload.
        /// </summary>
        [DataMember(Name = "contacorrente")]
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
