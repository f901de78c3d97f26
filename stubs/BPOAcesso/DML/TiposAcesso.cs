// Stand-in for the maker's TELVOVIO.BPOAcesso library: the access types (audit product and routine, report origin) (written from this project's callers).
using System;

namespace TELVOVIO.BPOAcesso.DML
{
    /// <summary>
    /// Tipos do controle de acesso. Os códigos gravados no extrato de transação são os números
    /// dos membros.
    /// </summary>
    public class TiposAcesso
    {
        #region => Enumeradores

        /// <summary>
        /// Produto (sistema) em que a transação auditada foi feita. Os três nomes usados pelos
        /// chamadores designam o mesmo produto, o cartão consignado, e têm o mesmo código.
        /// </summary>
        public enum TipoProduto
        {
            Cartao = 1,
            CARTAOCONSIGNADO = Cartao,
            BOCartao = Cartao
        }

        /// <summary>
        /// Rotina auditada no extrato de transação.
        /// </summary>
        public enum RotinaTransacao
        {
            CADASTRO = 1,
            Alterar = 2,
            Excluir = 3,
            AlterarEmpregador = 4
        }

        /// <summary>
        /// Tipo de origem filtrada nos relatórios.
        /// </summary>
        public enum TipoOrigem
        {
            Matriz = 1,
            Promotora = 2,
            Loja = 3,
            Gerente = 4,
            Empregador = 5,
            Sindicato = 6
        }

        #endregion

        #region => Conversões

        /// <summary>
        /// Converte o tipo de origem para o código passado aos procedimentos de relatório:
        /// "M" matriz, "P" promotora, "L" loja, "G" gerente, "E" empregador, "S" sindicato.
        /// </summary>
        /// <param name="pTipoOrigem">Tipo de origem.</param>
        /// <returns>Código de uma letra.</returns>
        public static string ConverterTipoOrigem(TipoOrigem pTipoOrigem)
        {
            switch (pTipoOrigem)
            {
                case TipoOrigem.Matriz: return "M";
                case TipoOrigem.Promotora: return "P";
                case TipoOrigem.Loja: return "L";
                case TipoOrigem.Gerente: return "G";
                case TipoOrigem.Empregador: return "E";
                case TipoOrigem.Sindicato: return "S";
                default: throw new ArgumentOutOfRangeException("pTipoOrigem", pTipoOrigem, "Tipo de origem inválido.");
            }
        }

        #endregion
    }
}
