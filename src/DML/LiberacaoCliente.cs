/*
 * Holds one client's release data: person type, name, CPF, account type, bank, agency, account and
 * check digit, and ValorLiberado. All are plain properties with no checks.
 */
using static TELVOVIO.BPOPadrao.DML.Tipos;

namespace TELVOVIO.BPOCartao.DML
{
    public class LiberacaoCliente
    {
        #region Propriedades

        public TipoPessoa TipoPessoa { get; set; }

        public string NomeCliente { get; set; }

        public string CPF { get; set; }

        public TipoConta TipoConta { get; set; }

        public string Banco { get; set; }

        public string Agencia { get; set; }

        public string Conta { get; set; }

        public string ContaDV { get; set; }

        public double ValorLiberado { get; set; }

        #endregion
    }
}
