using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.BLL
{
    /// <summary>
    /// Business object for general lookups.
    /// </summary>
    public class BoUtil
    {
        /// <summary>
        /// Busca a lista de profissões de acordo com a natureza da ocupação.
        /// </summary>
        /// <param name="pNaturezaOcupacao">Natureza desejada</param>
        /// <returns>Lista com a descrição e ID da profissão</returns>
        public Profissoes ObterListaDeProfissao(TiposCartao.NaturezaOcupacao pNaturezaOcupacao)
        {
            // A new dispatcher is created for each call.
            DispatcherUtil dsEmpregador = new DispatcherUtil();
            // Profession list filtered by occupation nature.
            return dsEmpregador.ObterListaDeProfissao(pNaturezaOcupacao);
        }
    }
}
