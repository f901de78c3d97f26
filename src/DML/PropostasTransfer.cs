using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// One release (liberacao) of a proposal: a debt paid to another bank by slip (boleto) or a
    /// transfer to an account. The history type and description are set only when the release
    /// has a history code that the back office resolves.
    /// </summary>
    [Serializable]
    public class PropostaTransfer
    {
        #region [ Propriedades ]

        public int NumeroProposta { get; set; }

        public int NumeroLiberacao { get; set; }

        public string CodigoBanco { get; set; }

        public string NumeroContrato { get; set; }

        public double ValorPMT { get; set; }

        public string LinhaDigitavel { get; set; }

        public DateTime DataVencimentoBoleto { get; set; }

        public double ValorBoleto { get; set; }

        public string CodigoDesconto { get; set; }

        public int Prazo { get; set; }

        public int CodigoHistoricoLiberacao { get; set; }

        public TELVOVIO.BPOBack.DML.TiposBack.TipoHistoricoLiberacao TipoHistoricoLiberacao { get; set; }

        public string DescricaoHistoricoLiberacao { get; set; }

        public string TransfBanco { get; set; }

        public string TransfAgencia { get; set; }

        public string TransfConta { get; set; }

        public string TransfDVConta { get; set; }

        #endregion
    }

    /// <summary>
    /// Plain list of a proposal's releases.
    /// </summary>
    [Serializable]
    public class PropostasTransfer : List<PropostaTransfer>
    {
        public PropostasTransfer() { }
        public PropostasTransfer(List<PropostaTransfer> pList) : base(pList) { }
    }
}
