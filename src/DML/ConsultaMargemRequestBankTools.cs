/*
 * Request data with client identity, proposal, contract, term, installment, total and original
 * amounts, server credentials, a unique operation code, birth date and bank account.
 */
using System;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class ConsultaMargemRequestBankTools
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
        /// Each DataMember Name is the lowercase form of its property, so the wire names differ
        /// from the C# names; renaming a property leaves the payload unchanged, but editing a Name
        /// changes it.
        /// </summary>
        [DataMember(Name = "prazooperacao")]
        public int PrazoOperacao { get; set; }
        /// <summary>
        /// Monetary values are decimal, so an amount such as 10.10 is kept exactly, unlike the
        /// double amounts of the BMP types.
        /// </summary>
        [DataMember(Name = "valorparcelaoperacao")]
        public decimal ValorParcelaOperacao { get; set; }
        [DataMember(Name = "valortotaloperacao")]
        public decimal ValorTotalOperacao { get; set; }
        [DataMember(Name = "valororiginaloperacao")]
        public decimal ValorOriginalOperacao { get; set; }

        [DataMember(Name = "usuarioservidor")]
        public string UsuarioServidor { get; set; }

        [DataMember(Name = "senhaservidor")]
        public string SenhaServidor { get; set; }
        [DataMember(Name = "codigounicooperacao")]
        public string CodigoUnicoOperacao { get; set; }
        /// <summary>
        /// A null birth date is written as an explicit null because EmitDefaultValue is not set
        /// here.
        /// </summary>
        [DataMember(Name = "dtnascimento")]
        public DateTime? DtNascimento { get; set; }
        [DataMember(Name = "banco")]
        public string Banco { get; set; }
        [DataMember(Name = "agencia")]
        public string Agencia { get; set; }
        /// <summary>
        /// Usuario and Senha have no DataMember and are left out of the serialized payload.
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
