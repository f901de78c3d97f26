// Stand-in for the maker's TELVOVIO.BPOAcesso library: the audit trail of changes (extrato de transação) (written from this project's callers).
using System;
using TELVOVIO.BPOAcesso.DML;
using TELVOVIO.Dados;

namespace TELVOVIO.BPOAcesso.BLL
{
    /// <summary>
    /// Grava o extrato de transação: quem (usuário e IP), quando, em que produto e em que rotina
    /// uma alteração foi feita. O código devolvido acompanha a alteração auditada.
    /// </summary>
    public class BoExtratoTransacao
    {
        #region => Procedimentos

        private const string PROC_EXTRATO_TRANSACAO_INCLUIR = "JD_SP_EXTRATO_TRANSACAO_INCLUIR";

        #endregion

        private readonly TiposAcesso.TipoProduto fTipoProduto;

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="pTipoProduto">Produto em que as transações são feitas.</param>
        public BoExtratoTransacao(TiposAcesso.TipoProduto pTipoProduto)
        {
            fTipoProduto = pTipoProduto;
        }

        /// <summary>
        /// Inclui um registro no extrato de transação. Grava pela sua própria conexão da fonte
        /// "BPOCARTAO" (não participa da transação do chamador).
        /// </summary>
        /// <param name="pIPlogado">Endereço IP de quem fez a transação.</param>
        /// <param name="pCodigoUsuario">Código de quem fez a transação.</param>
        /// <param name="pRotinaTransacao">Rotina da transação.</param>
        /// <returns>Código do registro incluído.</returns>
        public int IncluirExtratoTransacao(string pIPlogado, int pCodigoUsuario, TiposAcesso.RotinaTransacao pRotinaTransacao)
        {
            object[] parametros = new object[] { (int)fTipoProduto, (int)pRotinaTransacao, pIPlogado, pCodigoUsuario, DateTime.Now, 0 };

            IDALDados dados = FactoryDados.CreateDALDados("BPOCARTAO");
            dados.ExecuteCmd(PROC_EXTRATO_TRANSACAO_INCLUIR, ref parametros);

            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }
    }
}
