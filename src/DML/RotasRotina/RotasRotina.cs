/*
 * Maps each screen of the application to an enum member whose RotaRotina attribute carries an
 * upper-case routine code followed by one or more app-relative page paths beginning with ~/. A
 * member groups a function's main page with the detail, registration and helper pages reached from
 * it, so several members list the same path when a page is shared. The members follow the path
 * folders: simulation, proposals and processing pipeline, client, queries, reports, registrations,
 * parameters, logs, users and logout.
 */
using TELVOVIO.Util.Atributos;

namespace TELVOVIO.BPOCartao.DML.RotasRotina
{
    /// <summary>
    /// Members carry no explicit values, so they are numbered from 0 in declaration order:
    /// SimulacaoProposta is 0 and Propostas is 3; inserting a member above Propostas would make it
    /// 4 and shift every later member, which matters wherever these integers are stored or
    /// compared.
    /// </summary>
    public enum RotasRotina
    {
        /// <summary>
        /// The three simulation members each map a single page under ~/Pages/Simulacao.
        /// </summary>
        [RotaRotina("PRPROPCARTAO", "~/Pages/Simulacao/ICSimulacao")]
        SimulacaoProposta,

        [RotaRotina("PRPROPPROGRESSAO", "~/Pages/Simulacao/ICSimulacaoProgressao")]
        SimulacaoPropostaProgressao,

        [RotaRotina("PRSIMCPDV", "~/Pages/Simulacao/ICSimulacaoCompraDivida")]
        SimulacaoCompraDivida,

        /// <summary>
        /// The longest list: the proposal page plus ICClienteDetalhes, ICPropostaDetalhes and the
        /// other EsteiraProcessos pages, and the ~/Lib/ICDownloadDemoProp helper, all under code
        /// PRCNPROPEST.
        /// </summary>
        [RotaRotina("PRCNPROPEST", "~/Pages/Proposta/ICPropostaCartao", "~/Pages/EsteiraProcessos/ICClienteDetalhes", "~/Pages/EsteiraProcessos/ICPropostaDetalhes", "~/Lib/ICDownloadDemoProp", "~/Pages/EsteiraProcessos/ICAnaliseRMC", "~/Pages/EsteiraProcessos/ICAnexarDocumentos", "~/Pages/EsteiraProcessos/ICAtualizaOperacaoConsig", "~/Pages/EsteiraProcessos/ICAverbacaoSIAPE", "~/Pages/EsteiraProcessos/ICDadosBancarios", "~/Pages/EsteiraProcessos/ICGEDTelreNix", "~/Pages/EsteiraProcessos/ICImpressaoDocumentos", "~/Pages/EsteiraProcessos/ICPropostaLiberacao", "~/Pages/EsteiraProcessos/ICRecalculoRMC", "~/Pages/EsteiraProcessos/ICTipoFormalizacao")]
        Propostas,

        /// <summary>
        /// Shares ICClienteDetalhes and ICDownloadDemoProp with Propostas, so those two paths
        /// belong to both members.
        /// </summary>
        [RotaRotina("PRPROPESTLT", "~/Pages/Proposta/ICEsteiraLote", "~/Pages/EsteiraProcessos/ICClienteDetalhes", "~/Lib/ICDownloadDemoProp")]
        ProcessamentoEmLote,

        [RotaRotina("PRPROPBLQ", "~/Pages/Proposta/ICBloqueios")]
        ControleDeBloqueios,

        [RotaRotina("PRCNDOC", "~/Pages/Proposta/ICConsultaDocumentos")]
        ConsultaDocumentos,

        /// <summary>
        /// This path is under the Proposta folder, distinct from the
        /// EsteiraProcessos/ICAnexarDocumentos page listed under Propostas.
        /// </summary>
        [RotaRotina("PRANEXARDOC", "~/Pages/Proposta/ICAnexarDocumentos")]
        AnexarDocumentos,

        [RotaRotina("PRRETFLUXO", "~/Pages/Proposta/ICRetornoFluxo")]
        RetornoFluxo,

        [RotaRotina("PRREPPROP", "~/Pages/Proposta/ICReprovarProposta")]
        ReprovarProposta,

        [RotaRotina("PRAPRPROP", "~/Pages/Proposta/ICAprovarProposta")]
        AprovarProposta,

        [RotaRotina("PRPENDPROP", "~/Pages/Proposta/ICPendenciarProposta")]
        PendenciarProposta,

        [RotaRotina("PRRMCNABSTD", "~/Pages/Galrator/ICRemessaCNABGalrator")]
        RemessaCnabGalrator,

        [RotaRotina("PRCPCNABSTD", "~/Pages/Galrator/ICCapturaCNABGalrator")]
        RetornoCnabGalrator,

        [RotaRotina("PRBXCCBS", "~/Pages/Proposta/ICBaixarCCBsDiaria")]
        BaixarCcbDiaria,

        /// <summary>
        /// The code carries a BPOCONSIG_ prefix, as do those of LogWebHookConsulta and
        /// CadastroIpsAcesso; the prefix is part of the string passed to the attribute.
        /// </summary>
        [RotaRotina("BPOCONSIG_PRPRECCMSSPROP", "~/Pages/Proposta/ICRecalculoComissaoProposta")]
        RecalculoComissaoProposta,

        /// <summary>
        /// The client members from here to RelatorioCadastral each map one page under
        /// ~/Pages/Cliente.
        /// </summary>
        [RotaRotina("PRCNSLIMITE", "~/Pages/Cliente/ICConsultaLimite")]
        ConsultaLimite,

        [RotaRotina("PRCLATUCAD", "~/Pages/Cliente/ICAtualizacaoCadastral")]
        AtualizacaoCadastral,

        [RotaRotina("PRCLCNSHIST", "~/Pages/Cliente/ICConsultaHistorico")]
        ConsultaHistorico,

        [RotaRotina("PRCLAPROVALT", "~/Pages/Cliente/ICAprovacaoCliente")]
        Aprovacao,

        [RotaRotina("PRCLRLCAD", "~/Pages/Cliente/ICRelatorioAtualizacaoCadastral")]
        RelatorioCadastral,

        [RotaRotina("PRCNSCPF", "~/Pages/Consultas/ICConsultaCPF")]
        ConsultaCpf,

        [RotaRotina("PRCNSTEL", "~/Pages/Consultas/ICConsultaTelefone")]
        ConsultaTelefone,

        [RotaRotina("PRCNSEMAIL", "~/Pages/Consultas/ICConsultaEmail")]
        ConsultaEmail,

        [RotaRotina("PRCNSCOM", "~/Pages/Consultas/ICConsultaComercial")]
        ConsultaComercial,

        [RotaRotina("PRCNSREA", "~/Pages/Consultas/ICConsultasRealizadas")]
        ConsultasRealizadas,

        /// <summary>
        /// Report members from here to Comissoes each map a single ICRL page under
        /// ~/Pages/Relatorios with a PRRL code.
        /// </summary>
        [RotaRotina("PRRLPROPCAD", "~/Pages/Relatorios/ICRLPropostasCadastradas")]
        PropostasCadastradas,

        [RotaRotina("PRRLPRODAN", "~/Pages/Relatorios/ICRLProducaoAnalitico")]
        ProducaoAnalitico,

        [RotaRotina("PRRLPRODAT", "~/Pages/Relatorios/ICRLProducaoAtividade")]
        ProducaoAtividade,

        [RotaRotina("PRRLPRODST", "~/Pages/Relatorios/ICRLProducao")]
        Producao,
        
        [RotaRotina("PRRLORGCAD", "~/Pages/Relatorios/ICRLOrigensCadastradas")]
        OrigensCadastradas,

        /// <summary>
        /// This report member is separate from TabelaFinanciamentoConsulta further down, which
        /// lists the TabelaFinanciamento registration pages.
        /// </summary>
        [RotaRotina("PRRLTABFIN", "~/Pages/Relatorios/ICRLTabFin")]
        TabelasFinanciamento,

        [RotaRotina("PRRLFTPRICE", "~/Pages/Relatorios/ICRLPrice")]
        FatoresPrice,

        [RotaRotina("PRRLCMSS", "~/Pages/Relatorios/ICRLComissoes")]
        Comissoes,

        [RotaRotina("PRCADMATRIZ", "~/Pages/Matriz/ICMatrizConsulta", "~/Pages/Matriz/ICMatrizCadastro", "~/Pages/Matriz/ICMatrizDetalhes")]
        ConsultaMatriz,

        /// <summary>
        /// ICEmpregadorPromotora is listed here and under EmpregadorConsulta, so that page belongs
        /// to both members.
        /// </summary>
        [RotaRotina("PRCADPROM", "~/Pages/Promotora/ICPromotoraConsulta", "~/Pages/Promotora/ICPromotoraCadastro", "~/Pages/Promotora/ICPromotoraDetalhes", "~/Pages/Empregador/ICEmpregadorPromotora", "~/pages/Promotora/ICPromotorasTabFin")]
        ConsultaPromotora,

        [RotaRotina("PRCADGER", "~/Pages/Gerente/ICGerenteConsulta", "~/Pages/Gerente/ICGerenteCadastro", "~/Pages/Gerente/ICGerenteDetalhes")]
        ConsultaGerente,

        [RotaRotina("PRCADOPE", "~/Pages/Operador/ICOperadorConsulta", "~/Pages/Operador/ICOperadorCadastro", "~/Pages/Operador/ICOperadorDetalhes")]
        ConsultaOperador,

        [RotaRotina("PRCADPV", "~/Pages/Loja/ICLojaConsulta", "~/Pages/Loja/ICLojaCadastro", "~/Pages/Loja/ICLojaDetalhes")]
        ConsultaLoja,

        [RotaRotina("PRCADESTEIRA", "~/Pages/EsteiraCadastro/ICEsteiraConsulta", "~/Pages/EsteiraCadastro/ICEsteiraCadastro", "~/Pages/EsteiraCadastro/ICEsteiraDetalhes")]
        EsteiraConsulta,

        [RotaRotina("PRCADFORMALIZ", "~/Pages/Formalizacao/ICFormalizacaoConsulta", "~/Pages/Formalizacao/ICFormalizacaoCadastro")]
        FormalizacaoConsulta,

        [RotaRotina("PRCADCMPOBRIG", "~/Pages/CamposObrigatorios/ICCamposObrigatorios", "~/Pages/CamposObrigatorios/ICCamposObrigatoriosCadastro", "~/Pages/CamposObrigatorios/ICCamposObrigatoriosDetalhes")]
        CadastroCamposOrigatorios,

        [RotaRotina("PRCADPROD", "~/Pages/Produtos/ICProdutosConsulta", "~/Pages/Produtos/ICProdutosCadastro", "~/Pages/Produtos/ICProdutosDetalhes")]
        ProdutosConsulta,

        /// <summary>
        /// Besides its own pages, lists ICEmpregadorOrgaos and the ICEmpregadorPromotora page
        /// shared with ConsultaPromotora.
        /// </summary>
        [RotaRotina("PRCADEMPR", "~/Pages/Empregador/ICEmpregadorConsulta", "~/Pages/Empregador/ICEmpregadorCadastro", "~/Pages/Empregador/ICEmpregadorDetalhes", "~/Pages/Empregador/ICEmpregadorOrgaos", "~/Pages/Empregador/ICEmpregadorPromotora")]
        EmpregadorConsulta,

        [RotaRotina("PRCADGERCOMERC", "~/Pages/Empregador/ICGerenteComercialConsulta", "~/Pages/Empregador/ICGerenteComercialDetalhes")]
        GerenteComercialConsulta,

        /// <summary>
        /// Uses code PRCADTABCIP and pages under ~/Pages/Parametros, the same folder as the
        /// Parametros member's ICParametros page.
        /// </summary>
        [RotaRotina("PRCADTABCIP", "~/Pages/Parametros/ICParametrosBRITETEC", "~/Pages/Parametros/ICParametrosBRITETECDetalhes", "~/pages/Parametros/ICParametrosBRITETECPadraoDetalhes")]
        TabelaBRITETECConsulta,

        /// <summary>
        /// Includes ~/Pages/Empregador/ICEmpregadorSindicato, a page outside the Sindicato folder.
        /// </summary>
        [RotaRotina("PRCADSINDCT", "~/Pages/Sindicato/ICSindicatoConsulta", "~/Pages/Sindicato/ICSindicatoCadastro", "~/Pages/Sindicato/ICSindicatoDetalhes", "~/Pages/Empregador/ICEmpregadorSindicato")]
        SindicatoConsulta,

        /// <summary>
        /// Code PRCADTABFIN2 covers the TabelaFinanciamento folder's consultation, registration,
        /// promoter and employer pages.
        /// </summary>
        [RotaRotina("PRCADTABFIN2", "~/Pages/TabelaFinanciamento/ICTabelaFinanciamento", "~/Pages/TabelaFinanciamento/ICTabFinCadastro", "~/Pages/TabelaFinanciamento/ICTabFinPromotoras", "~/Pages/TabelaFinanciamento/ICTabFinEmpregadores")]
        TabelaFinanciamentoConsulta,

        [RotaRotina("PRCADMOTEST", "~/Pages/Motivos/ICMotivosRecusa")]
        MotivoRecusaConsulta,

        [RotaRotina("PRCADBANCOS", "~/Pages/Bancos/ICBancosConsulta", "~/Pages/Bancos/ICCadastroBancos")]
        BancosConsulta,

        [RotaRotina("PRCADFER", "~/Pages/Feriados/ICFeriadosConsulta", "~/Pages/Feriados/ICFeriados")]
        FeriadosConsulta,

        [RotaRotina("PRCADDOMINIOS", "~/Pages/Email/ICDominios")]
        DominiosEmailConsulta,

        /// <summary>
        /// ListaRestritivaConsulta and ListaRestritivaLote below use separate codes, PRLSTREST and
        /// PRLSTRESTLT, so the batch page has its own route.
        /// </summary>
        [RotaRotina("PRLSTREST", "~/Pages/ListaRestritiva/ICLstRestritivaConsulta", "~/Pages/ListaRestritiva/ICLstRestritivaCadastro")]
        ListaRestritivaConsulta,

        [RotaRotina("PRLSTRESTLT", "~/Pages/ListaRestritiva/ICLstRestritivaLote")]
        ListaRestritivaLote,

        [RotaRotina("PRCOMUNICVIG", "~/Pages/Comunicados/ICComunicados")]
        ConsultaComunicados,

        [RotaRotina("PRCADTPCOMUNIC", "~/Pages/Comunicados/ICTiposComunicados")]
        ConsultaTipoComunicados,

        [RotaRotina("PRCADCOMUNIC", "~/Pages/Comunicados/ICComunicadosConsulta", "~/Pages/Comunicados/ICComunicadosCadastro", "~/Pages/Comunicados/ICComunicadosDetalhes")]
        CadastroComunicados,

        [RotaRotina("PRRLLOGCOMUNIC", "~/Pages/Comunicados/ICComunicadosLog")]
        ConsultaLogsComunicados,

        /// <summary>
        /// The four NaoPerturbe members share the PRNPERT code prefix and the ~/Pages/NaoPerturbe
        /// folder.
        /// </summary>
        [RotaRotina("PRNPERTCAD", "~/Pages/NaoPerturbe/ICNaoPerturbeCadastro")]
        CadastroNaoPerturbe,

        [RotaRotina("PRNPERTCNS", "~/Pages/NaoPerturbe/ICNaoPerturbeConsulta")]
        ConsultaNaoPerturbe,

        [RotaRotina("PRNPERTBASE", "~/Pages/NaoPerturbe/ICNaoPerturbeExtrairBase")]
        ExtrairNaoPerturbe,

        [RotaRotina("PRNPERTRL", "~/Pages/NaoPerturbe/ICRelatorioConsulta")]
        RelatorioConsultaNaoPerturbe,

        /// <summary>
        /// From here to ParametrosGalrator each member maps a single page under ~/Pages/Parametros;
        /// all their codes start with PRPARAM except DownloadLog's PRDOWNLG.
        /// </summary>
        [RotaRotina("PRPARAM", "~/Pages/Parametros/ICParametros")]
        Parametros,

        [RotaRotina("PRPARAMTI", "~/Pages/Parametros/ICParametrosTI")]
        ParametrosTi,

        [RotaRotina("PRPARAMLG", "~/Pages/Parametros/ICParametrosLog")]
        ParametrosLog,

        [RotaRotina("PRDOWNLG", "~/Pages/Parametros/ICDownloadLog")]
        DownloadLog,

        [RotaRotina("PRPARAMEST", "~/Pages/Parametros/ICParametrosEsteira")]
        ParametrosEsteira,

        [RotaRotina("PRPARAMACAOEST", "~/Pages/Parametros/ICParametrosAcaoEsteira")]
        ParametrosAcaoEsteira,

        [RotaRotina("PRPARAMSTD", "~/Pages/Parametros/ICParametrosGalrator")]
        ParametrosGalrator,

        [RotaRotina("PRLOGAPI", "~/Pages/LogApi/ICLogAPIConsulta")]
        LogApiConsulta,

        [RotaRotina("BPOCONSIG_PRLOGWEBHOOK", "~/Pages/LogApi/ICLogWebHookConsulta")]
        LogWebHookConsulta,

        [RotaRotina("PRSERVICOS", "~/Pages/Servicos/ICServicosConsulta")]
        ServicosConsulta,

        /// <summary>
        /// GrupoConsulta and UsuarioConsulta cover ~/Pages/Usuario, with separate codes for groups
        /// and users.
        /// </summary>
        [RotaRotina("PRCADGRPUSU", "~/Pages/Usuario/ICGrupoConsulta", "~/Pages/Usuario/ICGrupoDetalhes")]
        GrupoConsulta,

        [RotaRotina("PRCADUSU", "~/Pages/Usuario/ICUsuarioConsulta", "~/Pages/Usuario/ICUsuarioDetalhes", "~/Pages/Usuario/ICUsuarioDetalhes")]
        UsuarioConsulta,

        [RotaRotina("BPOCONSIG_PRCADIPSACESSO", "~/Pages/Parametros/ICCadastroIPsAcesso")]
        CadastroIpsAcesso,

        /// <summary>
        /// Follows the consultation, registration and details set of pages used by several
        /// registration members above.
        /// </summary>
        [RotaRotina("PRCADALCEST", "~/Pages/AlcadasEsteira/ICAlcadasConsulta", "~/Pages/AlcadasEsteira/ICAlcadasCadastro", "~/Pages/AlcadasEsteira/ICAlcadasDetalhes")]
        AlcadasConsulta,

        /// <summary>
        /// Logout is the last member and the only one whose path sits under ~/Login rather than the
        /// Pages or Lib folders.
        /// </summary>
        [RotaRotina("PRSAIR", "~/Login/ICLogout")]
        Logout,
    }
}
