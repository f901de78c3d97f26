/*
 * Declares data access for financing tables in a flat form, where each row carries its own
 * product, term, coefficient, rate, fees, grace period, commission, online-integration flag and
 * formalization type, scoped by proposal type, promoter and employer. Reads return
 * TabelasFinanciamento collections or a single TabelaFinanciamento; deletes work either by that
 * scope or by row ID.
 */
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherTabelaFinanciamento
    {
        /// <summary>
        /// Takes the row ID and editable values but not proposal type, promoter or employer, so
        /// those scope fields cannot be changed through this method.
        /// </summary>
        void AlterarTabelaFinanciamento(int pIdTabela,
                                        string pCodigoTabela, string pNomeTabela, int pCodigoProduto,
                                        int pPrazo, double pCoeficiente, double pTaxa, double pValorTC,
                                        double pValorDespesas, int pCarencia,
                                        double pPorcentagemComissao, bool pIntegracaoOnline,
                                        TipoFormalizacao pTipoFormalizacao, string pLoginUsuario);

        string ConsultarDescricaoTabela(int pIDTabela);

        /// <summary>
        /// Has the same parameter list as ConsultarTabelasFinanciamento below; only the method name
        /// decides which one a caller reaches.
        /// </summary>
        DML.TabelasFinanciamento ConsultarListaTabelasFinanciamento(int pTipoProposta,
                                                                    string pCodigoPromotora,
                                                                    int pCodigoEmpregador);

        DML.TabelasFinanciamento ConsultarPrazoTabelasConsignado(string pCodigoPromotora, int pCodigoEmpregador, int pTipoProposta);

        /// <summary>
        /// Relative to the three-argument overload above, adds pCodigoTabela before pTipoProposta
        /// and pTipoProduto after it.
        /// </summary>
        DML.TabelasFinanciamento ConsultarPrazoTabelasConsignado(string pCodigoPromotora, int pCodigoEmpregador, string pCodigoTabela, int pTipoProposta, int pTipoProduto);

        DML.TabelaFinanciamento ConsultarTabelaFinanciamento(int pID);

        DML.TabelasFinanciamento ConsultarTabelasFinanciamento(int pTipoProposta,
                                                                    string pCodigoPromotora,
                                                                    int pCodigoEmpregador);

        DML.TabelasFinanciamento ConsultarTabelasFinanciamento(string pCodigoPromotora,
                                                                    int pCodigoEmpregador,
                                                                    int pTipoDeProposta,
                                                                    int pTipoProduto,
                                                                    int pPrazo);

        DML.TabelasFinanciamento ConsultarTabelasFinanciamentoConsignado(string pCodigoPromotora,
                                                                              int pCodigoEmpregador,
                                                                              int pTipoDeProposta,
                                                                              int pTipoProduto);



        /// <summary>
        /// Identifies rows by the proposal type, promoter and employer codes rather than an ID;
        /// ExcluirTabelaFinanciamentoPorID takes a single ID instead, and both take pLoginUsuario.
        /// </summary>
        void ExcluirTabelaFinanciamento(int pTipoProposta,
                                        int pCodigoPromotora,
                                        int pCodigoEmpregador,
                                        string pLoginUsuario);

        void ExcluirTabelaFinanciamentoPorID(int pID, string pLoginUsuario);

        /// <summary>
        /// Returns void, so unlike IDispatcherTabFin.IncluirTabelaFinanciamento no int comes back;
        /// the promoter code here is an int while the lookups above take it as a string.
        /// </summary>
        void IncluirTabelaFinanciamento(int pCodigoProduto,
                                        int pTipoProposta,
                                        int pCodigoPromotora,
                                        int pCodigoEmpregador,
                                        string pCodigoTabela,
                                        string pNomeTabela,
                                        int pPrazo,
                                        double pCoeficiente,
                                        double pTaxa,
                                        double pValorTC,
                                        double pValorDespesas,
                                        int pCarencia,
                                        double pPorcentagemComissao,
                                        bool pIntegracaoOnline,
                                        TipoFormalizacao pTipoFormalizacao,
                                        string pLoginUsuario);

    }
}
