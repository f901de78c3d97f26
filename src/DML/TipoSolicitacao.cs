/*
 * Lists three request kinds, Reserva, Consulta and Cancelamento_Liquidacao, implicitly numbered 0
 * to 2.
 */
namespace TELVOVIO.BPOCartao.DML
{
    public enum TipoSolicitacao
    {
        Reserva,

        Consulta,

        Cancelamento_Liquidacao
    }
}
