namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Social security benefit types treated as ineligible. Each value is set explicitly to its
    /// benefit code, so a cast from a received code matches directly, and declaration order has no
    /// effect; for example, 53 is declared before 50. Codes not listed here do not map to any named
    /// member, although the cast itself still succeeds. Entries with a 1 or 2 suffix, and the extra
    /// entry for code 91, are separate codes that share a description. When adding a code, check
    /// that the number is not already used, because C# allows duplicate enum values without any
    /// error.
    /// </summary>
    public enum ValviVexEnumBeneficiosNaoElegiveis
    {
        /// <summary>
        /// 9 – COMPLEMENTAÇÃO – ACIDENTE DE TRABALHO
        /// </summary>        
        ComplementacaoPorAcidenteDeTrabalho = 9,

        /// <summary>
        /// 10 – AUXÍLIO-DOENÇA - POR ACIDENTE DE TRABALHO
        /// </summary>
        AuxilioDoencaPorAcidenteDeTrabalho = 10,

        /// <summary>
        /// 13 – AUXÍLIO-DOENÇA
        /// </summary>
        AuxilioDoenca = 13,

        /// <summary>
        /// 15 - AUXÍLIO-RECLUSÃO
        /// </summary>
        AuxilioReclusao = 15,

        /// <summary>
        /// 16 - AUXÍLIO DA UNIÃO
        /// </summary>
        AuxilioDaUniao = 16,

        /// <summary>
        /// 17 DE, ACORDO INTERNACIONAL
        /// </summary>
        AcordoInternacional = 17,

        /// <summary>
        /// 53 – AUXÍLIO-RECLUSÃO – EXTINTO PLANO DE BENEFÍCIOS - PREVID BÁSICO 1961
        /// </summary>
        AuxilioReclusaoExtintoPlanoBasico = 53,

        /// <summary>
        /// 50 – AUXÍLIO-DOENÇA – EXTINTO PLANO DE BENEFÍCIOS - PREVID BÁSICO 1961
        /// </summary>
        AuxilioDoencaExtintoPlanoBasico = 50,

        /// <summary>
        /// 61 – AUXÍLIO-NATALIDADE
        /// </summary>
        AuxilioNatalidade = 61,

        /// <summary>
        /// 62 – AUXÍLIO-FUNERAL
        /// </summary>
        AuxilioFuneral = 62,

        /// <summary>
        /// 63 – AUXÍLIO-FUNERAL DE TRABALHADOR RURAL
        /// </summary>
        AuxilioFuneralDeTrabalhadorRural = 63,

        /// <summary>
        /// 64 – AUXÍLIO-FUNERAL DE EMPREGADOR RURAL
        /// </summary>
        AuxilioFuneralEmpregadorRural = 64,
        
        /// <summary>
        /// 65 – PECÚLIO ESPECIAL SERVIDOR AUTÁRQUICO (Unid.Cadastradora: Centro Regional de Originação/Castanhal)
        /// </summary>
        PeculioEspecialServidorAutarquico1 = 65,

        /// <summary>
        /// 66 – PECÚLIO ESPECIAL SERVIDOR AUTÁRQUICO (Unid.Cadastradora: Centro Regional de Originação/Castanhal)
        /// </summary>
        PeculioEspecialServidorAutarquico2 = 66,


        /// <summary>
        /// 67 – PECÚLIO OBRIGATÓRIO - EX IPASE
        /// </summary>
        PeculioObrigatorioExIPASE = 67,

        /// <summary>
        /// 68 – PECÚLIO ESPECIAL APOSENTADOS/FILIADOS P/S MAIS 60 ANOS
        /// </summary>
        PeculioEspecialAposentadosEFiliadosPSMais60Anos = 68,

        /// <summary>
        /// 69 – PECÚLIO DE ESTUDANTE
        /// </summary>
        PeculioDeEstudante = 69,

        /// <summary>
        /// 70 – RESTITUIÇÃO DE CONTRIBUIÇÕES DE SEGURADO, SEM CARÊNCIA
        /// </summary>
        RestituicaoContribuicoesSeguradoSemCarencia = 70,
        
        /// <summary>
        /// 71 – SALÁRIO FAMÍLIA PREVIDENCIÁRIO
        /// </summary>
        SalarioFamiliaPrevidenciario = 71,

        /// <summary>
        /// 73 – SALÁRIO-FAMÍLIA AUTARQUIA ESTATUTÁRIO
        /// </summary>
        SalarioFamiliaAEstatutario = 73,

        /// <summary>
        /// 74 – SUPLEMENTO DE PENSÃO CONTA UNIÃO
        /// </summary>
        ComplementoPensaoContaUniao = 74,

        /// <summary>
        /// 75 – COMPLEMENTO DE APOSENTADORIA CONTA UNIÃO
        /// </summary>
        ComplementoAposentadoriaContaUniao = 75,

        /// <summary>
        /// 76 – SALÁRIO FAMÍLIA ESTATUTÁRIO NÃO PREVIDENCIÁRIO (Unid.Cadastradora: Centro Regional de Originação BRASILIA/DF)
        /// </summary>
        SalarioFamiliaEstatutario1 = 76,
        /// <summary>
        /// 77 – SALÁRIO FAMÍLIA ESTATUTÁRIO NÃO PREVIDENCIÁRIO (Unid.Cadastradora: Centro Regional de Originação BRASILIA/DF)
        /// </summary>
        SalarioFamiliaEstatutario2 = 77,
        /// <summary>
        /// 79 – VANTAGENS PARA SERVIDOR APOSENTADO
        /// </summary>
        VantagensServidorAposentado = 79,


        /// <summary>
        /// 80 – SALÁRIO MATERNIDADE
        /// </summary>
        SalarioMaternidade = 80,

        /// <summary>
        /// 85 – PENSÃO MENSAL VITALÍCIA.SERINGUEIROS-LEI 7.986-89
        /// </summary>
        PensaoMensalVitaliciaSeringueirosLei7986_89 = 85,

        /// <summary>
        /// 86 – PENSÃO MENSAL VITALÍCIA DEPENDENTE - SERINGUEIROS-LEI 7.986-89
        /// </summary>
        PensaoMensalVitaliciaDependentesSeringueirosLei7986_89 = 86,

        /// <summary>
        /// 90 – SIMPLES - ASSISTÊNCIA MÉDICA PARA ACIDENTE D TRABALHO
        /// </summary>
        SimplesAssistenciaMedicaParaAcidenteDeTrabalho = 90,

        /// <summary>
        /// 91 – AUXÍLIO-DOENÇA POR ACIDENTES DE TRABALHO
        /// </summary>
        AuxilioDoencaPorAcidenteDeTrabalho2 = 91,
        
        /// <summary>
        /// 94 – AUXÍLIO ACIDENTE ACIDENTES DE TRABALHO
        /// </summary>        
        AuxilioAcidenteAcidenteDoTrabalho = 94,

        /// <summary>
        /// 95 – AUXÍLIO SUPLEMENTAR ACIDENTES DE TRABALHO
        /// </summary>
        AuxilioSuplementarAcidenteDoTrabalho = 95,

        /// <summary>
        /// 97 – PECÚLIO POR MORTE ACIDENTE D TRABALHO
        /// </summary>
        PeculioPorMorteAcidenteDoTrabalho = 97,

        /// <summary>
        /// 98 – AUXÍLIO ASSIST TRABALHADOR PORTUÁRIO AVULSO
        /// </summary>
        AuxAssistTrabalhadorPortuarioAvulso = 98,

        /// <summary>
        /// 99 – AFASTAMENTO ATÉ 15 DIAS POR ACIDENTE DO TRABALHO
        /// </summary>
        AfastamentoAte15DiasPorAcidenteDeTrabalho = 99
    }
}
