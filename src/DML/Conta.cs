/*
 * Holds one bank account's identification: type, bank, branch, account number with DVContaCorrente
 * kept apart, account name and CNPJ.
 */
using TELVOVIO.Modulos.DML;

namespace TELVOVIO.BPOCartao.DML
{
    public class Conta
    {
        public TipoContaBancaria TipoConta { get; set; }

        public string Banco { get; set; }

        public string Agencia { get; set; }

        public string ContaCorrente { get; set; }

        public string DVContaCorrente { get; set; }

        public string NomeConta { get; set; }

        public string CNPJConta { get; set; }
    }
}
