/*
 * Carries one margin-query result: identity fields, the margin, reserve, averbated,
 * available-reserve and maximum-limit amounts, and a StatusProcessamento holding a success flag
 * and an error message.
 */
using System;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable()]
    public class BPOConsultaMargem
    {
        public string CodigoEspecieBeneficio { get; set; }

        public string CPF { get; set; }

        public string Matricula { get; set; }

        public string NomeCliente { get; set; }

        public DateTime DataNascimento { get; set; }

        public double ValorMargem { get; set; }

        public double ValorReserva { get; set; }

        public double ValoresAverbados { get; set; }

        /// <summary>
        /// Stored as given, not computed from ValorReserva and ValoresAverbados; name-based
        /// serializers keep its lowercase first letter.
        /// </summary>
        public double valorDisponivelReserva { get; set; }

        public double ValorLimiteMaximo { get; set; }

        public BPOStatusProcessamento StatusProcessamento { get; set; }
    }

    [Serializable()]
    public class BPOStatusProcessamento
    {
        public bool Status { get; set; }

        public string MensagemErro { get; set; }
    }
}
