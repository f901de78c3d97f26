/*
 * Declares how a Proposta is looked up by its proposal number.
 */
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.BLL
{
    public interface IBoProposta
    {
        Proposta ConsultarProposta(int numeroProposta);
    }
}
