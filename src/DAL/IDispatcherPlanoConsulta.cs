/*
 * Declares the contract for consultation plans: a plan header, its detail rows numbered by pNrSeq,
 * links between plans and promotoras, and lookups for plans, details, balances and validation.
 * TipoConsultaFonte and MetodoConsultaFonte come from the statically imported TiposBack, not from
 * TiposCartao.
 */
using static TELVOVIO.BPOBack.DML.TiposBack;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherPlanoConsulta
    {
        int IncluirPlanoConsulta(string pNomePlano, string pTipoPlano);
        void IncluirDetalhePlanoConsulta(int pCodigoPlano, int pNrSeq, TipoConsultaFonte pTipoFonte, MetodoConsultaFonte pMetodo, int pQtd, int pQtdAdic, double pValorUnitario);
        /// <summary>
        /// Takes a pControleVersao and returns an int, so the caller supplies the version it read
        /// and gets an int back.
        /// </summary>
        int AlterarPlanoConsulta(int pCodigoPlano, string pNomePlano, string pTipoPlano, int pControleVersao);
        void AlterarPlanoNaPromotora(int pCodigoPromotora, int pCodigoPlano);
        void ExcluirPlanoNaPromotora(int pCodigoPromotora, int pCodigoPlano);
        void ExcluirDetalhePlanoConsulta(int pCodigoPlano, int pNrSeq);
        PlanosConsulta ConsultarListaDePlanos(int pCodigoPlano, int pSequencial);
        PlanosConsultaDetalhes ConsultarDetalhesPlano(int pCodigoPlano, int pSequencial);
        PlanosConsultaDetalhes ConsultarSaldoPlano(int pCodigoPromotora);
        Promotoras ConsultarPromotorasPlano(int pCodigoPlano);
        /// <summary>
        /// Combines promotora, loja, source type and method into one check that returns a single
        /// PlanoConsulta.
        /// </summary>
        PlanoConsulta ValidarPlano(int pCodigoPromotora, int pCodigoLoja, TipoConsultaFonte pTipoFonte, MetodoConsultaFonte pMetodo);
    }
}
