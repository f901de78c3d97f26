/*
 * A plain record of one margin line: layout, matrícula, CPF, client name, birth date and
 * MargemRCC. It is not marked Serializable.
 */
using System;

namespace TELVOVIO.BPOCartao.DML
{
    public class MargemConsig
    {
        public string Layout { get; set; }

        public string Matricula { get; set; }

        public string CPF { get; set; }

        public string NomeCliente { get; set; }

        public DateTime DataNascimento { get; set; }

        public double MargemRCC { get; set; }
    }
}
