/*
 * Declares lookup of the profession list for a given NaturezaOcupacao value.
 */
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherUtil
    {
        Profissoes ObterListaDeProfissao(TiposCartao.NaturezaOcupacao pNaturezaOcupacao);
    }
}
