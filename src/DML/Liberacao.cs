/*
 * Describes one release of Valor to a beneficiary identified by NumeroLiberacao. It holds the
 * beneficiary type, the CPFCNPJ document, the contract number, and bank, agency and account as
 * strings.
 */
using System;
using static TELVOVIO.BPOPadrao.DML.Tipos;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Liberacao
    {
        #region Propriedades

        public int NumeroLiberacao { get; set; }

        public TipoBeneficiarioProposta TipoBeneficiario { get; set; }

        public string CPFCNPJ { get; set; }

        public string NomeBenecifiario { get; set; }

        public string NumeroContrato { get; set; }

        public string Banco { get; set; }

        public string Agencia { get; set; }

        public string Conta { get; set; }

        public double Valor { get; set; }

        #endregion
    }
}
