-- =====================================================================================
-- 01_tabelas.sql : the shared core tables (MariaDB). Loaded first, into an empty database,
-- before the area files db/<NN>_<area>.sql. No procedures here.
--
-- RULE: a table is created only here or in its area's file. An area that needs more columns
-- on a core table adds them HERE (in that table's CREATE, with a short comment naming the
-- area), never with ALTER TABLE in its own file.
--
-- Column names are the ones the dispatchers' Preencher* mappers read (and the procedures
-- write). A column that a mapper reads from another entity (OPNOMEOPE in the store row,
-- EMNOMEEMP in the proposal row, ...) lives in that entity's table and comes from a join.
-- Flags compared with Util.Constantes.CondicaoSim are CHAR(1) 'S'/'N'; flags read with
-- Convert.ToBoolean are TINYINT(1). Money: DECIMAL(18,4); rates/factors: DECIMAL(18,8).
-- xxDTCAD/xxDTALT default to now because the mappers throw on DBNull there.
--
-- Hierarchy: MATRIZ <- PROMOTORA.PRCODMAT <- GERENTE.GECODPROM <- OPERADOR.OPCODGER
--            <- LOJA.LOCODOPE.
-- Prefix clashes between tables (same column name, different table; alias in joins):
--   PR* = PROMOTORA, PRODUTO and PROPOSTA (e.g. PRCODMAT, PRIDEXT, PRCODEST, PRDTCAD, PRUSUCAD);
--   EM* = EMPREGADOR and ESTEIRA (EMCODEST, EMNOMEEST); PB* = PROPOSTA_BENEFICIARIO (and the
--   proposal area's BPO and blocking tables); TF* = TABFIN and the tabfin area's legacy
--   financing lines (TFID, TFPRAZO, ...); OPDTLIQ (EST set) is not OPERADOR's.
--
-- Tables and keys:
--   USUARIO                USCODUSU (AUTO_INCREMENT), unique USLOGIN
--   MATRIZ                 MACODMAT (AUTO_INCREMENT)        JD_SP_MATRIZINCLUIR_V1 out
--   PROMOTORA              PRCODPROM (AUTO_INCREMENT)       JD_SP_PROMOTORAINCLUIR_V5 out
--   GERENTE                GECODGER (AUTO_INCREMENT)        JD_SP_GERENTEINCLUIR out
--   OPERADOR               OPCODOPE (AUTO_INCREMENT)        JD_SP_OPERADORINCLUIR out
--   LOJA                   LOCODLOJA (AUTO_INCREMENT)       JD_SP_LOJA_INCLUIR out
--   GERENTE_COMERCIAL      GCCODGER (AUTO_INCREMENT)        JD_SP_GERENTE_COMERCIAL_INCLUIR_V1 out
--   EMPREGADOR             EMCODEMPR (AUTO_INCREMENT)       JD_SP_EMPREGADOR_INCLUIR_V18 out
--   SINDICATO              SDCODSIND (AUTO_INCREMENT)       JD_SP_SINDICATO_INCLUIR out
--   PROMOTORA_EMPREGADOR   (EPCODEMPR, EPCODPROM)
--   SINDICATO_EMPREGADOR   (SECODSIND, SECODEMPR)
--   ESTEIRA                EMCODEST (AUTO_INCREMENT)        JD_SP_ESTEIRA_MODELO_INCLUIR_V1 out
--   ESTEIRA_ATIVIDADE      (ETCODEST, ETNRATIV)
--   PRODUTO                PRCODPROD (AUTO_INCREMENT)       JD_SP_PRODUTOS_INCLUIR_V14 out
--   TABFIN                 TFIDTAB (AUTO_INCREMENT)         JD_SP_TABFIN_INCLUIR_V4 out
--   TABFIN_PROMOTORA       (TPRIDTAB, TPRCODPROM)
--   TABFIN_EMPREGADOR      (TEIDTAB, TECODEMPR)
--   CLIENTE                CLCODCLI (AUTO_INCREMENT)        JD_SP_CLIENTEINCLUIR_V4 out
--   PROPOSTA               PRNRPROP (AUTO_INCREMENT)        JD_SP_PROPOSTA_INCLUIR_V14 out
--   PROPOSTA_BENEFICIARIO  PBNRPROP (= PROPOSTA.PRNRPROP, 1:1)
--   PROPOSTA_ESTEIRA       PENRSEQ (AUTO_INCREMENT), index (PENRPROP, PENRSEQ)
-- =====================================================================================


-- User/login and the scope the "..._USUARIO" lookups filter by. Read as USLOGIN/USNOMEUSU
-- (DispatcherProposta: PreencherDataSetPropostaSituacao and others, joined on PEUSUCAD /
-- PRUSUCAD, which hold USCODUSU). Scope: each USCODxxx that is NULL means "no restriction at
-- that level"; a set one limits the user to that matriz/promotora/gerente/operador/loja and
-- what hangs under it (e.g. JD_SP_LOJACONSULTA_USUARIO(codOperador, login, situacao)).
CREATE TABLE USUARIO (
    USCODUSU        INT NOT NULL AUTO_INCREMENT,
    USLOGIN         VARCHAR(50)  NOT NULL,
    USNOMEUSU       VARCHAR(200) NOT NULL DEFAULT '',
    USEMAIL         VARCHAR(200) NULL,
    USCODMAT        INT NULL,
    USCODPROM       INT NULL,
    USCODGER        INT NULL,
    USCODOPE        INT NULL,
    USCODLOJA       INT NULL,
    USATIVO         CHAR(1)      NOT NULL DEFAULT 'S',
    USDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (USCODUSU),
    UNIQUE KEY UK_USUARIO_LOGIN (USLOGIN)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Matriz (top of the hierarchy). Read by DispatcherMatriz.PreencherDataSetMatriz; MANOMEMAT
-- also by PreencherDataSetProposta.
CREATE TABLE MATRIZ (
    MACODMAT        INT NOT NULL AUTO_INCREMENT,
    MANOMEMAT       VARCHAR(200) NOT NULL,
    MACNPJ          VARCHAR(20)  NOT NULL DEFAULT '',
    MACEPCOM        VARCHAR(10)  NULL,
    MAENDCOM        VARCHAR(200) NULL,
    MANRENDCOM      VARCHAR(20)  NULL,
    MACMPLTOCOM     VARCHAR(100) NULL,
    MABAICOM        VARCHAR(100) NULL,
    MACIDCOM        VARCHAR(100) NULL,
    MAUFCOM         CHAR(2)      NULL,
    MADDDCOM        VARCHAR(5)   NULL,
    MAFONECOM       VARCHAR(20)  NULL,
    MADDDCEL        VARCHAR(5)   NULL,
    MAFONECEL       VARCHAR(20)  NULL,
    MAEMAIL         VARCHAR(1000) NULL,
    MAPRODLOJA      CHAR(1)      NOT NULL DEFAULT 'N',
    MACAMPANHAS     CHAR(1)      NOT NULL DEFAULT 'N',   -- not written by INCLUIR/ALTERAR
    MAATIVO         CHAR(1)      NOT NULL DEFAULT 'S',
    MATPCONTA       INT          NOT NULL DEFAULT 0,     -- (TipoContaBancaria)int
    MABANCOCC       VARCHAR(10)  NULL,
    MAAGENCIACC     VARCHAR(10)  NULL,
    MACONTACC       VARCHAR(20)  NULL,
    MADVCONTACC     VARCHAR(5)   NULL,
    MADTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    MAUSUCAD        VARCHAR(50)  NULL,
    MADTALT         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    MAUSUALT        VARCHAR(50)  NULL,
    PRIMARY KEY (MACODMAT),
    KEY IX_MATRIZ_CNPJ (MACNPJ)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Promotora (belongs to a matriz). Read by DispatcherPromotora.PreencherDataSetPromotora
-- and the CMSS list; PRNOMEPROM also by the proposal, employer and tabfin mappers.
CREATE TABLE PROMOTORA (
    PRCODPROM       INT NOT NULL AUTO_INCREMENT,
    PRCODMAT        INT          NOT NULL DEFAULT 0,
    PRNOMEPROM      VARCHAR(200) NOT NULL,
    PRCNPJ          VARCHAR(20)  NOT NULL DEFAULT '',
    PRNMFANT        VARCHAR(200) NULL,
    PRCEPCOM        VARCHAR(10)  NULL,
    PRENDCOM        VARCHAR(200) NULL,
    PRNRENDCOM      VARCHAR(20)  NULL,
    PRCMPLTOCOM     VARCHAR(100) NULL,
    PRBAICOM        VARCHAR(100) NULL,
    PRCIDCOM        VARCHAR(100) NULL,
    PRUFCOM         CHAR(2)      NULL,
    PRDDDCOM        VARCHAR(5)   NULL,
    PRFONECOM       VARCHAR(20)  NULL,
    PRDDDCEL        VARCHAR(5)   NULL,
    PRFONECEL       VARCHAR(20)  NULL,
    PREMAIL         VARCHAR(1000) NULL,                  -- "a;b;" list
    PRATIVO         CHAR(1)      NOT NULL DEFAULT 'S',
    PRACECNS        CHAR(1)      NOT NULL DEFAULT 'N',
    PRCNSINAD       CHAR(1)      NOT NULL DEFAULT 'N',
    PRCODPLANO      INT          NOT NULL DEFAULT 0,
    PRCTRLPARC      CHAR(1)      NOT NULL DEFAULT 'N',
    PRCTRLDUT       CHAR(1)      NOT NULL DEFAULT 'N',
    PRDIASDUT       INT          NOT NULL DEFAULT 0,
    PRVLRMETA       DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRCODEXT        VARCHAR(20)  NULL,                   -- CodigoBanco
    PRGERENTERESP   VARCHAR(200) NULL,
    PRTPCONTA       INT          NOT NULL DEFAULT 0,     -- (TipoContaBancaria)int
    PRBANCOCC       VARCHAR(10)  NULL,
    PRAGENCIACC     VARCHAR(10)  NULL,
    PRCONTACC       VARCHAR(20)  NULL,
    PRDVCONTACC     VARCHAR(5)   NULL,
    PRNOMECONTA     VARCHAR(200) NULL,
    PRCNPJCONTA     VARCHAR(20)  NULL,
    PRDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRUSUCAD        VARCHAR(50)  NULL,
    PRDTALT         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRUSUALT        VARCHAR(50)  NULL,
    PRIMARY KEY (PRCODPROM),
    KEY IX_PROMOTORA_MAT (PRCODMAT),
    KEY IX_PROMOTORA_CNPJ (PRCNPJ),
    KEY IX_PROMOTORA_CODEXT (PRCODEXT)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Gerente (belongs to a promotora). Read by DispatcherGerente.PreencherDataSetGerente;
-- GENOMEGER also by PreencherDataSetProposta.
CREATE TABLE GERENTE (
    GECODGER        INT NOT NULL AUTO_INCREMENT,
    GECODPROM       INT          NOT NULL DEFAULT 0,
    GENOMEGER       VARCHAR(200) NOT NULL,
    GECPF           VARCHAR(14)  NOT NULL DEFAULT '',
    GENROCERT       VARCHAR(50)  NULL,
    GECEPCOM        VARCHAR(10)  NULL,
    GEENDCOM        VARCHAR(200) NULL,
    GENRENDCOM      VARCHAR(20)  NULL,
    GECMPLTOCOM     VARCHAR(100) NULL,
    GEBAICOM        VARCHAR(100) NULL,
    GECIDCOM        VARCHAR(100) NULL,
    GEUFCOM         CHAR(2)      NULL,
    GEDDDCOM        VARCHAR(5)   NULL,
    GEFONECOM       VARCHAR(20)  NULL,
    GEDDDCEL        VARCHAR(5)   NULL,
    GEFONECEL       VARCHAR(20)  NULL,
    GEEMAIL         VARCHAR(1000) NULL,
    GEATIVO         CHAR(1)      NOT NULL DEFAULT 'S',
    GEDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    GEUSUCAD        VARCHAR(50)  NULL,
    GEDTALT         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    GEUSUALT        VARCHAR(50)  NULL,
    PRIMARY KEY (GECODGER),
    KEY IX_GERENTE_PROM (GECODPROM),
    KEY IX_GERENTE_CPF (GECPF)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Operador (belongs to a gerente). Read by DispatcherOperador.PreencherDataSetOperador;
-- OPNOMEOPE also by PreencherDataSetLoja and PreencherDataSetProposta.
CREATE TABLE OPERADOR (
    OPCODOPE        INT NOT NULL AUTO_INCREMENT,
    OPCODGER        INT          NOT NULL DEFAULT 0,
    OPNOMEOPE       VARCHAR(200) NOT NULL,
    OPCPF           VARCHAR(14)  NOT NULL DEFAULT '',
    OPNROCERT       VARCHAR(50)  NULL,
    OPCEPCOM        VARCHAR(10)  NULL,
    OPENDCOM        VARCHAR(200) NULL,
    OPNRENDCOM      VARCHAR(20)  NULL,
    OPCMPLTOCOM     VARCHAR(100) NULL,
    OPBAICOM        VARCHAR(100) NULL,
    OPCIDCOM        VARCHAR(100) NULL,
    OPUFCOM         CHAR(2)      NULL,
    OPDDDCOM        VARCHAR(5)   NULL,
    OPFONECOM       VARCHAR(20)  NULL,
    OPDDDCEL        VARCHAR(5)   NULL,
    OPFONECEL       VARCHAR(20)  NULL,
    OPEMAIL         VARCHAR(1000) NULL,                  -- "a;b;" list
    OPATIVO         CHAR(1)      NOT NULL DEFAULT 'S',
    OPCODEXT        VARCHAR(20)  NULL,                   -- CodigoBanco
    OPDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    OPUSUCAD        VARCHAR(50)  NULL,
    OPDTALT         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    OPUSUALT        VARCHAR(50)  NULL,
    PRIMARY KEY (OPCODOPE),
    KEY IX_OPERADOR_GER (OPCODGER),
    KEY IX_OPERADOR_CPF (OPCPF)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Loja (belongs to an operador). Read by DispatcherLoja.PreencherDataSetLoja (with
-- OPNOMEOPE joined from OPERADOR); LONOMELOJA also by PreencherDataSetProposta.
CREATE TABLE LOJA (
    LOCODLOJA       INT NOT NULL AUTO_INCREMENT,
    LOCODOPE        INT          NOT NULL DEFAULT 0,
    LONOMELOJA      VARCHAR(200) NOT NULL,
    LOTPFJ          CHAR(1)      NOT NULL DEFAULT 'J',   -- ConverterTipoPessoa code
    LOCNPJ          VARCHAR(20)  NOT NULL DEFAULT '',
    LOPORTE         VARCHAR(50)  NULL,
    LOSITCAD        VARCHAR(50)  NULL,
    LOOBSERVACAO    VARCHAR(4000) NULL,
    LOCEPCOM        VARCHAR(10)  NULL,
    LOENDCOM        VARCHAR(200) NULL,
    LONRENDCOM      VARCHAR(20)  NULL,
    LOCMPLTOCOM     VARCHAR(100) NULL,
    LOBAICOM        VARCHAR(100) NULL,
    LOCIDCOM        VARCHAR(100) NULL,
    LOUFCOM         CHAR(2)      NULL,
    LODDDCOM        VARCHAR(5)   NULL,
    LOFONECOM       VARCHAR(20)  NULL,
    LODDDCEL        VARCHAR(5)   NULL,
    LOFONECEL       VARCHAR(20)  NULL,
    LOEMAIL         VARCHAR(1000) NULL,
    LOBNFNOME       VARCHAR(200) NULL,
    LOBNFCGC        VARCHAR(20)  NULL,
    LONRBCO         VARCHAR(10)  NULL,
    LONRAGE         VARCHAR(10)  NULL,
    LODVAGE         VARCHAR(5)   NULL,
    LONRCC          VARCHAR(20)  NULL,
    LODVCC          VARCHAR(5)   NULL,
    LOACESCORE      CHAR(1)      NOT NULL DEFAULT 'N',   -- not sent by INCLUIR
    LOCODPLANO      INT          NOT NULL DEFAULT 0,     -- not sent by INCLUIR; ToInt32
    LOBALCAO        CHAR(1)      NOT NULL DEFAULT 'N',
    LOBLQNAOPERT    CHAR(1)      NOT NULL DEFAULT 'N',
    LOATIVO         CHAR(1)      NOT NULL DEFAULT 'S',   -- situacao code S/N/P/T (ALTERARSTATUS)
    LODTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    LOUSUCAD        VARCHAR(50)  NULL,
    LODTALT         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    LOUSUALT        VARCHAR(50)  NULL,
    PRIMARY KEY (LOCODLOJA),
    KEY IX_LOJA_OPE (LOCODOPE),
    KEY IX_LOJA_CNPJ (LOCNPJ)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Gerente comercial (an employer's account manager). Read by DispatcherGerenteComercial;
-- referenced by EMPREGADOR.EMCODGERCOMERC.
CREATE TABLE GERENTE_COMERCIAL (
    GCCODGER        INT NOT NULL AUTO_INCREMENT,
    GCCPF           VARCHAR(14)  NOT NULL DEFAULT '',
    GCNOMEGER       VARCHAR(200) NOT NULL,
    GCDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (GCCODGER)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Empregador (employer / agreement). Read by DispatcherEmpregador.PreencherDataSetEmpregador
-- (EM set); EMNOMEEMP also by proposal, tabfin and link-list mappers.
CREATE TABLE EMPREGADOR (
    EMCODEMPR       INT NOT NULL AUTO_INCREMENT,
    EMNOMEEMP       VARCHAR(200) NOT NULL,
    EMCNPJ          VARCHAR(20)  NOT NULL DEFAULT '',
    EMVLRMINPARC    DECIMAL(18,4) NOT NULL DEFAULT 0,
    EMVLRMINSAQUE   DECIMAL(18,4) NOT NULL DEFAULT 0,
    EMATIVO         CHAR(1)      NOT NULL DEFAULT 'S',   -- not sent by INCLUIR
    EMCNSMARG       CHAR(1)      NOT NULL DEFAULT 'N',
    EMRSVMARG       CHAR(1)      NOT NULL DEFAULT 'N',
    EMMRGEXCLUSIV   CHAR(1)      NOT NULL DEFAULT 'N',
    EMLAYOUT        VARCHAR(20)  NULL,                   -- ConverterLayoutConsignacao code
    EMDIACORTE      INT          NOT NULL DEFAULT 0,
    EMDIAREPASSE    INT          NOT NULL DEFAULT 0,
    EMDIAVCTO       INT          NOT NULL DEFAULT 0,
    EMFXCAR         INT          NOT NULL DEFAULT 0,
    EMTAMMATR       INT          NOT NULL DEFAULT 0,
    EMCODEXT        VARCHAR(20)  NULL,
    EMCODCONV       VARCHAR(20)  NULL,
    EMPLTIDADEPRD   CHAR(1)      NOT NULL DEFAULT 'N',
    EMTPAVERB       VARCHAR(10)  NULL,                   -- ConverterTipoAverbacaoEmpregador code
    EMTPDIAVCTO     VARCHAR(10)  NULL,
    EMQTDOPER       INT          NOT NULL DEFAULT 0,
    EMTPQTDOPER     INT          NOT NULL DEFAULT 0,
    EMPROCMAR       VARCHAR(50)  NULL,
    EMCODVERBA      VARCHAR(50)  NULL,
    EMCODSERV       VARCHAR(50)  NULL,
    EMCODCLI        VARCHAR(50)  NULL,
    EMCODEXTRA      VARCHAR(50)  NULL,
    EMPAEXTRA       VARCHAR(200) NULL,
    EMUSUGESTORA    VARCHAR(100) NULL,
    EMSENHAGESTORA  VARCHAR(200) NULL,
    EMCOMPLETARMATR CHAR(1)      NOT NULL DEFAULT 'N',
    EMVLRNOTIFLIMITE DECIMAL(18,4) NOT NULL DEFAULT 0,
    EMVLRLIMITE     DECIMAL(18,4) NOT NULL DEFAULT 0,
    EMDTVCTOLIMITE  DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,  -- ToDateTime, never DBNull
    EMQTDESERVID    INT          NOT NULL DEFAULT 0,
    EMCALCMANU      CHAR(1)      NOT NULL DEFAULT 'N',
    EMIDCONVCIP     INT          NULL,                   -- CodigoConvenioBritetec
    EMTIPOCALCULOCONVENIO INT    NULL,                   -- "0" Padrao, "1" Split, ...
    EMPOSSREMCONSIG TINYINT(1)   NOT NULL DEFAULT 0,     -- Convert.ToBoolean
    EMCODGERCOMERC  INT          NULL,                   -- GERENTE_COMERCIAL.GCCODGER
    EMDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    EMUSUCAD        VARCHAR(50)  NULL,
    EMDTALT         DATETIME     NULL,
    EMUSUALT        VARCHAR(50)  NULL,
    PRIMARY KEY (EMCODEMPR),
    KEY IX_EMPREGADOR_CNPJ (EMCNPJ)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Sindicato (union). Read by DispatcherSindicato.PreencherDataSetSindicato (SD set);
-- SDNOMESIND also by PreencherDataSetProposta and the employer/union list.
CREATE TABLE SINDICATO (
    SDCODSIND       INT NOT NULL AUTO_INCREMENT,
    SDNOMESIND      VARCHAR(200) NOT NULL,
    SDCNPJ          VARCHAR(20)  NOT NULL DEFAULT '',
    SDCEPCOM        VARCHAR(10)  NULL,
    SDENDCOM        VARCHAR(200) NULL,
    SDNRENDCOM      VARCHAR(20)  NULL,
    SDCMPLTOCOM     VARCHAR(100) NULL,
    SDBAICOM        VARCHAR(100) NULL,
    SDCIDCOM        VARCHAR(100) NULL,
    SDUFCOM         CHAR(2)      NULL,
    SDDDDCOM        VARCHAR(5)   NULL,
    SDFONECOM       VARCHAR(20)  NULL,
    SDDDDCEL        VARCHAR(5)   NULL,
    SDFONECEL       VARCHAR(20)  NULL,
    SDEMAIL         VARCHAR(1000) NULL,                  -- "a;b;" list
    SDATIVO         CHAR(1)      NOT NULL DEFAULT 'S',
    SDDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    SDUSUCAD        VARCHAR(50)  NULL,
    SDDTALT         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    SDUSUALT        VARCHAR(50)  NULL,
    PRIMARY KEY (SDCODSIND),
    KEY IX_SINDICATO_CNPJ (SDCNPJ)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Promotora <-> empregador link (JD_SP_PROMOTORAEMPREGADOR_INCLUIR). Read by
-- DispatcherEmpregador (EP set; the EPL lists alias EPCODEMPR/EPCODPROM as
-- CODIGOEMPREGADOR/CODIGOPROMOTORA and compute ATIVO).
CREATE TABLE PROMOTORA_EMPREGADOR (
    EPCODEMPR       INT          NOT NULL,
    EPCODPROM       INT          NOT NULL,
    EPCNSMARG       CHAR(1)      NOT NULL DEFAULT 'N',
    EPRSVMARG       CHAR(1)      NOT NULL DEFAULT 'N',
    EPDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (EPCODEMPR, EPCODPROM),
    KEY IX_PROMEMPR_PROM (EPCODPROM)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Sindicato <-> empregador link (JD_SP_SINDICATOEMPREGADOR_INCLUIR(codSindicato,
-- codEmpregador)). The ES list aliases these as CODIGOSINDICATO/CODIGOEMPREGADOR.
CREATE TABLE SINDICATO_EMPREGADOR (
    SECODSIND       INT          NOT NULL,
    SECODEMPR       INT          NOT NULL,
    SEDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (SECODSIND, SECODEMPR),
    KEY IX_SINDEMPR_EMPR (SECODEMPR)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Esteira (workflow model). Read by DispatcherEsteira.PreencherDataSetEsteira
-- (SET_ESTEIRA_MODELO); EMNOMEEST also by PreencherDataSetProduto. UML_ESTEIRA is the stored
-- PlantUML read by JD_SP_ESTEIRA_CONSULTAR_DIAGRAMA_V1 (optional column of that result).
CREATE TABLE ESTEIRA (
    EMCODEST        INT NOT NULL AUTO_INCREMENT,
    EMNOMEEST       VARCHAR(200) NOT NULL,
    UML_ESTEIRA     TEXT         NULL,
    EMUSUALTATIV    VARCHAR(50)  NULL,                   -- login of the last activity replace (ESTEIRA_EXCLUIR_V4, workflows area)
    EMDTALTATIV     DATETIME     NULL,                   -- its date
    PRIMARY KEY (EMCODEST)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Workflow activities (JD_SP_ESTEIRA_INCLUIR_V5, one row per activity). Read by
-- DispatcherEsteira.PreencherDataSetAtividadeEsteira (SET_ATIVIDADE), which needs every
-- column non-null; ET* also joined into PreencherDataSetPropostaSituacao.
CREATE TABLE ESTEIRA_ATIVIDADE (
    ETCODEST        INT          NOT NULL,
    ETNRATIV        INT          NOT NULL,
    ETDESCRICAO     VARCHAR(200) NOT NULL DEFAULT '',
    ETFASE          INT          NOT NULL DEFAULT 0,
    ETPROCESSO      VARCHAR(30)  NOT NULL DEFAULT '',    -- ConverterProcessoEsteira code (up to 20 chars)
    ETTPACAO        VARCHAR(10)  NOT NULL DEFAULT '',    -- ConverterTipoAcaoProcessoEsteira code
    ETNRAPR         INT          NOT NULL DEFAULT 0,
    ETNRAPRF        INT          NOT NULL DEFAULT 0,
    ETSITAPR        VARCHAR(10)  NOT NULL DEFAULT '',
    ETTPACAOREP     VARCHAR(10)  NOT NULL DEFAULT '',
    ETNRREP         INT          NOT NULL DEFAULT 0,
    ETSITREP        VARCHAR(10)  NOT NULL DEFAULT '',
    ETTPACAOPEN     VARCHAR(10)  NOT NULL DEFAULT '',
    ETNRPEN         INT          NOT NULL DEFAULT 0,
    ETSITPEN        VARCHAR(10)  NOT NULL DEFAULT '',
    ETCNSFASE       CHAR(1)      NOT NULL DEFAULT 'N',
    ETCNSALC        CHAR(1)      NOT NULL DEFAULT 'N',
    ETAPRCNS        CHAR(1)      NOT NULL DEFAULT 'N',
    ETRETFLUXO      TINYINT(1)   NOT NULL DEFAULT 0,     -- Convert.ToBoolean
    ETPROCESSAEMLOTE TINYINT(1)  NOT NULL DEFAULT 0,     -- Convert.ToBoolean
    ETMAXHORAAPROVACAO VARCHAR(10) NOT NULL DEFAULT '',
    PRIMARY KEY (ETCODEST, ETNRATIV)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Produto. Read by DispatcherProdutos.PreencherDataSetProduto (PR set, with EMNOMEEST
-- joined from ESTEIRA) and the product lists; PRNOMEPROD also by the tabfin product rows.
-- Types follow the parameter notes in DispatcherProdutos.IncluirProduto.
CREATE TABLE PRODUTO (
    PRCODPROD       INT NOT NULL AUTO_INCREMENT,
    PRNOMEPROD      VARCHAR(200) NOT NULL,
    PRIDEXT         VARCHAR(50)  NULL,
    PRTPPROD        INT          NOT NULL DEFAULT 0,
    PRHRCORTE       VARCHAR(5)   NULL,
    PRIDADEMIN      INT          NOT NULL DEFAULT 0,
    PRIDADEMAX      INT          NOT NULL DEFAULT 0,
    PRVLROPERMIN    DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRCODMD         INT          NOT NULL DEFAULT 0,
    PRCODEST        INT          NOT NULL DEFAULT 0,     -- ESTEIRA.EMCODEST
    PRQTDOPER       INT          NOT NULL DEFAULT 0,
    PRTPQTDOPER     INT          NOT NULL DEFAULT 0,
    PRTPCALCSIMU    VARCHAR(10)  NULL,
    PRTPIOC         INT          NOT NULL DEFAULT 0,
    PRFINIOC        CHAR(1)      NOT NULL DEFAULT 'N',
    PRPREFIXOPER    VARCHAR(10)  NULL,
    PRPICTOPER      VARCHAR(30)  NULL,
    PRCALCDVOPER    CHAR(1)      NOT NULL DEFAULT 'N',
    PRTPCALCSAQ     VARCHAR(10)  NULL,
    PRTPIDADE       VARCHAR(10)  NULL,
    PRVALBCODIG     CHAR(1)      NOT NULL DEFAULT 'N',
    PRTPVLRTC       VARCHAR(10)  NULL,
    PRVLRTC         DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRTPVLRSEG      VARCHAR(10)  NULL,
    PRVLRSEG        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRLIMSEG     DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRIDCMPOBRIG    INT          NOT NULL DEFAULT 0,
    PRIDDOCOBRIG    INT          NOT NULL DEFAULT 0,
    PRIDFORM        INT          NOT NULL DEFAULT 0,
    PRISENTASEG     CHAR(1)      NOT NULL DEFAULT 'N',
    PRVLRPREMIO     DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRSEGUROQTDPARC SMALLINT     NOT NULL DEFAULT 0,     -- Convert.ToInt16
    PRSEGUROVALOR   DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRSEGUROABATIMENTO CHAR(1)   NOT NULL DEFAULT 'S',   -- S segurado / C cliente
    PRSEGURORECORRENCIA CHAR(1)  NOT NULL DEFAULT 'M',   -- M mensal / A anual
    PRSEGUROISENTA  TINYINT(1)   NOT NULL DEFAULT 0,     -- Convert.ToBoolean
    PRCODMDSEG      INT          NOT NULL DEFAULT 0,
    PRCODMDSEGPREST INT          NOT NULL DEFAULT 0,
    PRCODCONV       VARCHAR(20)  NULL,
    PRTIPOCALCULOCONVENIO INT    NULL,
    PRCODUSERCAD    INT          NULL,                   -- user code (INCLUIR_V14)
    PRDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRCODUSERALT    INT          NULL,
    PRDTALT         DATETIME     NULL,
    PRIMARY KEY (PRCODPROD)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Financing table header (JD_SP_TABFIN_INCLUIR_V4). Read by
-- DispatcherTabFin.PreencherDataSetTabFin (TF set); TFCODTAB/TFNOMETAB also by the tabfin
-- link rows and the proposal mapper. Rates (TT*) and products (TP*) are the tabfin area's.
CREATE TABLE TABFIN (
    TFIDTAB         INT NOT NULL AUTO_INCREMENT,
    TFIDTABORIG     INT          NULL,                   -- table copied from (slot [0])
    TFCODTAB        VARCHAR(20)  NOT NULL DEFAULT '',
    TFNOMETAB       VARCHAR(200) NOT NULL DEFAULT '',
    TFATIVO         CHAR(1)      NOT NULL DEFAULT 'S',   -- situacao code S/N/P/T
    TFDTVIGINI      DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    TFDTVIGFIM      DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    TFNRCESS        VARCHAR(50)  NULL,
    TFOBSERVACAO    VARCHAR(4000) NULL,
    TFDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    TFUSUCAD        VARCHAR(50)  NULL,
    TFDTALT         DATETIME     NULL,
    TFUSUALT        VARCHAR(50)  NULL,
    PRIMARY KEY (TFIDTAB),
    KEY IX_TABFIN_COD (TFCODTAB)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Financing table <-> promotora (JD_SP_TABFIN_PROMOTORAS_INCLUIR(id, codPromotora, data);
-- used by DispatcherTabFin and DispatcherPromotora). Read as TPR set / TPRC set.
CREATE TABLE TABFIN_PROMOTORA (
    TPRIDTAB        INT          NOT NULL,
    TPRCODPROM      INT          NOT NULL,
    TPRDTCAD        DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (TPRIDTAB, TPRCODPROM),
    KEY IX_TABFINPROM_PROM (TPRCODPROM)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Financing table <-> empregador (JD_SP_TABFIN_EMPREGADORES_INCLUIR). Read as TE / TEC set.
CREATE TABLE TABFIN_EMPREGADOR (
    TEIDTAB         INT          NOT NULL,
    TECODEMPR       INT          NOT NULL,
    TEDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (TEIDTAB, TECODEMPR),
    KEY IX_TABFINEMPR_EMPR (TECODEMPR)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Cliente. Read by DispatcherCliente.PreencherDataSetCliente (CL set); CLTPFJ, CLNRBENEF,
-- CLDTNASC also by PreencherDataSetProposta, which reads the CPF under the alias CLCPFCLI
-- (select CLCPF AS CLCPFCLI) and the name as CLNOMECLI. Addresses (CE*), phones (CT*) and
-- history (CH*) are the client area's tables. Sexo/EstadoCivil/TipoResidencia/TipoConta may
-- arrive as raw enum numbers, so CLSEXO is a wide VARCHAR.
CREATE TABLE CLIENTE (
    CLCODCLI        INT NOT NULL AUTO_INCREMENT,
    CLIDEXT         VARCHAR(100) NULL,
    CLCHAVEEXT      VARCHAR(100) NULL,
    CLNOMECLI       VARCHAR(200) NOT NULL,
    CLNOMECARTAO    VARCHAR(100) NULL,
    CLTPFJ          CHAR(1)      NOT NULL DEFAULT 'F',
    CLCPF           VARCHAR(14)  NOT NULL,
    CLDTNASC        DATETIME     NOT NULL,
    CLRG            VARCHAR(30)  NULL,
    CLDTEMISS       DATETIME     NOT NULL DEFAULT '1900-01-01 00:00:00',
    CLRGLOCEMI      VARCHAR(50)  NULL,
    CLRGUFEMI       CHAR(2)      NULL,
    CLNATUCID       VARCHAR(100) NULL,
    CLNATUUF        CHAR(2)      NULL,
    CLSEXO          VARCHAR(10)  NULL,
    CLESTCIV        INT          NOT NULL DEFAULT 0,
    CLTPRESID       INT          NOT NULL DEFAULT 0,
    CLTEMPRESID     VARCHAR(10)  NULL,
    CLNOMEPAI       VARCHAR(200) NULL,
    CLNOMEMAE       VARCHAR(200) NULL,
    CLCNH           CHAR(1)      NOT NULL DEFAULT 'N',
    CLNATOCUP       INT          NOT NULL DEFAULT 0,
    CLEMPRESA       VARCHAR(200) NULL,
    CLDTADMIS       DATETIME     NOT NULL DEFAULT '1900-01-01 00:00:00',
    CLCODPROF       INT          NOT NULL DEFAULT 0,
    CLCARGO         VARCHAR(100) NULL,
    CLCNPJEMP       VARCHAR(20)  NULL,
    CLRENDA         DECIMAL(18,4) NOT NULL DEFAULT 0,
    CLRENDAOUT      DECIMAL(18,4) NOT NULL DEFAULT 0,
    CLNRBENEF       VARCHAR(30)  NULL,                   -- matricula / benefit number
    CLIDENTMARG     VARCHAR(50)  NULL,
    CLMESANOCC      VARCHAR(10)  NULL,
    CLREF1          VARCHAR(200) NULL,
    CLDDDREF1       VARCHAR(5)   NULL,
    CLFONEREF1      VARCHAR(20)  NULL,
    CLREF2          VARCHAR(200) NULL,
    CLDDDREF2       VARCHAR(5)   NULL,
    CLFONEREF2      VARCHAR(20)  NULL,
    CLTPCONTA       INT          NOT NULL DEFAULT 0,
    CLBCONR         VARCHAR(10)  NULL,
    CLAGNR          VARCHAR(10)  NULL,
    CLCONTA         VARCHAR(20)  NULL,
    CLCONTADV       VARCHAR(5)   NULL,
    CLCONJNOME      VARCHAR(200) NULL,
    CLCONJCPF       VARCHAR(14)  NULL,
    CLCONJRG        VARCHAR(30)  NULL,
    CLCONJDTNASC    DATETIME     NOT NULL DEFAULT '1900-01-01 00:00:00',
    CLCONJRENDA     DECIMAL(18,4) NOT NULL DEFAULT 0,
    CLEMAIL         VARCHAR(200) NULL,
    CLRAMOATIV      VARCHAR(100) NULL,
    CLTIPOINST      INT          NOT NULL DEFAULT 0,
    CLCPFREPR       VARCHAR(14)  NULL,
    CLNOMEREPR      VARCHAR(200) NULL,
    CLDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    CLUSUCAD        VARCHAR(50)  NULL,
    CLDTALT         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    CLUSUALT        VARCHAR(50)  NULL,
    PRIMARY KEY (CLCODCLI),
    KEY IX_CLIENTE_CPF (CLCPF),
    KEY IX_CLIENTE_IDEXT (CLIDEXT)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Proposta. Read by DispatcherProposta.PreencherDataSetProposta (SET_PROPOSTA, 97 columns:
-- the PR* ones are here; CL*/MANOMEMAT/PRNOMEPROM/GENOMEGER/OPNOMEOPE/LONOMELOJA/EMNOMEEMP/
-- SDNOMESIND/TFNOMETAB come from joins, BCNOMEBANCO/ORNOMEORG from the bank and orgao tables
-- of their areas, PB* from PROPOSTA_BENEFICIARIO). Written by JD_SP_PROPOSTA_INCLUIR_V14
-- (codes of the hierarchy arrive as zero-padded strings, e.g. '000012'). The current status
-- is the last PROPOSTA_ESTEIRA row. PRUSUCAD holds the user code (USUARIO.USCODUSU).
CREATE TABLE PROPOSTA (
    PRNRPROP        INT NOT NULL AUTO_INCREMENT,
    PRTPPROP        INT          NOT NULL DEFAULT 0,
    PRCODCLI        INT          NOT NULL DEFAULT 0,
    PRCODPROP       INT          NOT NULL DEFAULT 0,     -- proponente
    PRDTBASE        DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRVLRSOL        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRIOF        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRFIN        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRQTDPARC       INT          NOT NULL DEFAULT 0,
    PRVLRPARC       DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRBRUTO      DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRLIQ        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRCOMPRA     DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRREFIN      DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRDSP        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRTC         DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRCMSS       DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRANUID      DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRSAQCOMP    DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRSAQ        DECIMAL(18,4) NOT NULL DEFAULT 0,    -- ValorSaque (PreencherDataSetPropostaEsteiraCartao)
    PRVLRSAQROT     DECIMAL(18,4) NOT NULL DEFAULT 0,    -- written by INCLUIR_V14, not read back
    PRVLRTARIFA     DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRLIMSAQROT  DECIMAL(18,4) NOT NULL DEFAULT 0,    -- written by INCLUIR_V14, not read back
    PRVLRLIMSAQCOMP DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRLIMCOMPRA  DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRRMCDSP     DECIMAL(18,4) NOT NULL DEFAULT 0,    -- margin, written by INCLUIR_V14 [50]
    PRTXCLAM        DECIMAL(18,8) NOT NULL DEFAULT 0,
    PRTXCLAA        DECIMAL(18,8) NOT NULL DEFAULT 0,
    PRTXAPAM        DECIMAL(18,8) NOT NULL DEFAULT 0,
    PRTXAPAA        DECIMAL(18,8) NOT NULL DEFAULT 0,
    PRTXNOMAM       DECIMAL(18,8) NOT NULL DEFAULT 0,
    PRTXNOMAA       DECIMAL(18,8) NOT NULL DEFAULT 0,
    PRTXCETAM       DECIMAL(18,8) NOT NULL DEFAULT 0,
    PRTXCETAA       DECIMAL(18,8) NOT NULL DEFAULT 0,
    PRCOEFICIENTE   DECIMAL(18,8) NOT NULL DEFAULT 0,
    PRCODPRD        INT          NOT NULL DEFAULT 0,     -- PRODUTO.PRCODPROD
    PRTPPROD        INT          NOT NULL DEFAULT 0,
    PRCODEST        INT          NOT NULL DEFAULT 0,     -- ESTEIRA.EMCODEST
    PRCODBANCO      INT          NOT NULL DEFAULT 0,
    PRCODMAT        INT          NOT NULL DEFAULT 0,
    PRCODPROM       INT          NOT NULL DEFAULT 0,
    PRCODGER        INT          NOT NULL DEFAULT 0,
    PRCODOPE        INT          NOT NULL DEFAULT 0,
    PRCODLOJA       INT          NOT NULL DEFAULT 0,
    PRCODEMPR       INT          NOT NULL DEFAULT 0,
    PRCODORGAO      INT          NOT NULL DEFAULT 0,
    PRCODSIND       INT          NOT NULL DEFAULT 0,
    PRIDTABFIN      INT          NOT NULL DEFAULT 0,     -- TABFIN.TFIDTAB
    PRTABELA        VARCHAR(20)  NULL,
    PRDT1VCTO       DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRDTULTVCTO     DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRNROPER        VARCHAR(30)  NULL,                   -- contract number
    PRNROPEREXT     VARCHAR(50)  NULL,
    PROPERCONS      VARCHAR(50)  NULL,
    PRNRCARTAO      VARCHAR(30)  NULL,
    PRIDEXT         VARCHAR(100) NULL,
    PRNRLOTE        INT          NOT NULL DEFAULT 0,
    PRIDKAPMUG      VARCHAR(100) NULL,                   -- formalization id
    PRORIGEM        VARCHAR(20)  NULL,
    PRURLCCB        VARCHAR(1000) NULL,
    PRURLCCB2       VARCHAR(1000) NULL,
    PRURLFORMALIZ   VARCHAR(1000) NULL,
    PRADE           VARCHAR(50)  NULL,
    PRSEGURO        CHAR(1)      NOT NULL DEFAULT 'N',
    PRVLRSEGURADO   DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRSEGURO     DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRIOFSEGURO     DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRCADBANCO      CHAR(1)      NOT NULL DEFAULT 'N',
    PRTIPOCALCULOCONVENIO INT    NULL,
    PRIDCCB         VARCHAR(100) NULL,
    PRCODCONVEMPR   VARCHAR(50)  NULL,                   -- JD_SP_PROPOSTA_ATUALIZAR_CODCONVEMPR (60_proposta)
    PRTPFORMALIZ    CHAR(1)      NULL,                   -- TipoFormalizacao code F/D (JD_SP_PROPOSTA_ATUALIZAR_FORMALIZACAO, 65_proposta_operacoes)
    PRIDCERQ        BIGINT       NULL,                   -- JD_SP_PROPOSTA_ATUALIZAR_IDCERQ (65_proposta_operacoes)
    PRDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRUSUCAD        INT          NOT NULL DEFAULT 0,     -- USUARIO.USCODUSU
    PRDTALT         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,  -- PreencherDataSetPropostaEsteiraCartao
    PRUSUALT        INT          NULL,
    PRIMARY KEY (PRNRPROP),
    KEY IX_PROPOSTA_CLI (PRCODCLI),
    KEY IX_PROPOSTA_NROPER (PRNROPER),
    KEY IX_PROPOSTA_NRCARTAO (PRNRCARTAO),
    KEY IX_PROPOSTA_IDEXT (PRIDEXT),
    KEY IX_PROPOSTA_KAPMUG (PRIDKAPMUG),
    KEY IX_PROPOSTA_LOTE (PRNRLOTE)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Proposal beneficiary / payment data, 1:1 with PROPOSTA (created by the proposal insert,
-- changed by JD_SP_PROPOSTA_BENEFICIARIO_*). Read inside PreencherDataSetProposta and by
-- the beneficiary mappers (JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_BENEFICIARIO_V5, ..._NSU_V3).
-- PBDTLIB must never be NULL (Convert.ToDateTime), hence the sentinel default.
CREATE TABLE PROPOSTA_BENEFICIARIO (
    PBNRPROP        INT          NOT NULL,
    PBTPBNF         VARCHAR(5)   NOT NULL DEFAULT '',    -- ConverterTipoBeneficiarioProposta code
    PBNOMEBNF       VARCHAR(200) NULL,
    PBCGC           VARCHAR(20)  NULL,
    PBTPCONTA       INT          NOT NULL DEFAULT 0,
    PBNRBCO         VARCHAR(10)  NULL,
    PBNRAGE         VARCHAR(10)  NULL,
    PBDVAGE         VARCHAR(5)   NULL,
    PBNRCC          VARCHAR(20)  NULL,
    PBDVCC          VARCHAR(5)   NULL,
    PBNSU           VARCHAR(50)  NULL,
    PBTRANSACTION   VARCHAR(100) NULL,
    PBIDEXT         VARCHAR(100) NULL,
    PBVLRTED        DECIMAL(18,4) NOT NULL DEFAULT 0,    -- ATUALIZAR_NSU_V2
    PBDTNSU         DATETIME     NULL,                   -- ATUALIZAR_NSU_V2
    PBDTLIB         DATETIME     NOT NULL DEFAULT '1900-01-01 00:00:00',
    PBQTDRET        INT          NOT NULL DEFAULT 0,     -- returned TEDs (ATUALIZAR_DTLIB_V3 flag)
    PRIMARY KEY (PBNRPROP),
    KEY IX_PROPBNF_NSU (PBNSU)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Proposal workflow history, one row per step (JD_SP_PROPOSTA_ESTEIRA_INCLUIR_V5: proposta,
-- situacao, motivo, usuario, atividade, acao, processo, data). Read by
-- PreencherDataSetPropostaSituacao (SET_SITUACAO, joined with USUARIO.USLOGIN on PEUSUCAD,
-- the refusal-reason table for MRDESCRICAO, and ESTEIRA_ATIVIDADE for ET*). PEFASE is not
-- sent: the procedure takes it from ESTEIRA_ATIVIDADE.ETFASE.
CREATE TABLE PROPOSTA_ESTEIRA (
    PENRSEQ         INT NOT NULL AUTO_INCREMENT,
    PENRPROP        INT          NOT NULL,
    PESITPROP       VARCHAR(10)  NOT NULL DEFAULT '',    -- TipoSituacaoProposta code
    PECODMOTI       INT          NOT NULL DEFAULT 0,
    PEUSUCAD        INT          NOT NULL DEFAULT 0,     -- USUARIO.USCODUSU
    PENRATIV        INT          NOT NULL DEFAULT 0,
    PEFASE          INT          NOT NULL DEFAULT 0,
    PEACAO          VARCHAR(10)  NOT NULL DEFAULT '',    -- ConverterTipoAcaoEsteira code
    PEPROCESSO      VARCHAR(30)  NOT NULL DEFAULT '',    -- ConverterProcessoEsteira code (up to 20 chars, e.g. ENVIACNABSTD: CNAB remittance, 90_diversos)
    PEDTSIT         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (PENRSEQ),
    KEY IX_PROPEST_PROP (PENRPROP, PENRSEQ)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---- Added by the proposal register file (60_proposta); shared with 65_proposta_operacoes,
-- whose procedures write these tables (TRANSFER_INCLUIR_V3/ALTERAR_V1/EXCLUIR_V3,
-- REFIN_INCLUIR, REFIN_PARCELAS_INCLUIR); 60_proposta reads them (TRANSFER_CONSULTAR_V4,
-- REFIN_CONSULTAR, REFIN_PARCELAS_CONSULTAR in db/60_proposta.sql). Column names are the
-- ones the inline readers of DispatcherProposta read.

-- Debt-purchase transfer (boleto/TED) rows of a proposal. PTNRLIB is the release number, per
-- proposal: the insert assigns it (MAX(PTNRLIB)+1 of the proposal). The insert's
-- pCodigoHistoricoLiberacao goes into PTCODLIB; the read returns it also as PTCODHISTLIB
-- (NULL when 0, i.e. no history lookup).
CREATE TABLE PROPOSTA_TRANSFER (
    PTNRPROP        INT          NOT NULL,
    PTNRLIB         INT          NOT NULL,
    PTNRBCO         VARCHAR(10)  NULL,
    PTNRCONTR       VARCHAR(50)  NULL,
    PTVLRPMT        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PTLNHDIG        VARCHAR(100) NULL,
    PTDTVCTOBOL     DATETIME     NOT NULL DEFAULT '1900-01-01 00:00:00',
    PTVLRBOL        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PTCODDESC       VARCHAR(20)  NULL,
    PTPRAZO         INT          NOT NULL DEFAULT 0,
    PTCODLIB        INT          NOT NULL DEFAULT 0,     -- release history code (HISTORICO_FINANCEIRO.HFCODHIST)
    PTCCBCO         VARCHAR(10)  NULL,
    PTCCAGE         VARCHAR(10)  NULL,
    PTCCNRCC        VARCHAR(20)  NULL,
    PTCCDVCC        VARCHAR(5)   NULL,
    PTDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (PTNRPROP, PTNRLIB)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Refinanced contracts of a proposal (JD_SP_PROPOSTA_REFIN_INCLUIR: proposta, codcli, cpf,
-- matricula, nroper, saldo, vlrparc, prazo, qtd abertas, qtd vencidas, qtd a vencer).
-- Same PR* names as PROPOSTA's where they meet (PRCODCLI, PRNROPER, ...): alias in joins.
CREATE TABLE PROPOSTA_REFIN (
    PRNRPROP        INT          NOT NULL,
    PRNROPER        VARCHAR(50)  NOT NULL,               -- refinanced contract number
    PRCODCLI        VARCHAR(50)  NULL,
    PRCPF           VARCHAR(14)  NULL,
    PRMATRICULA     VARCHAR(30)  NULL,
    PRSALDO         DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRVLRPARC       DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRQTDPARC       INT          NOT NULL DEFAULT 0,
    PRQTDPARCAB     INT          NOT NULL DEFAULT 0,
    PRQTDPARCVCD    INT          NOT NULL DEFAULT 0,
    PRQTDPARCAVN    INT          NOT NULL DEFAULT 0,
    PRIMARY KEY (PRNRPROP, PRNROPER)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Instalments of a refinanced contract (JD_SP_PROPOSTA_REFIN_PARCELAS_INCLUIR: proposta,
-- nroper, nrparc, vlrparc, saldo, vencimento, vlr confirmado).
CREATE TABLE PROPOSTA_REFIN_PARCELAS (
    PPNRPROP        INT          NOT NULL,
    PPNROPER        VARCHAR(50)  NOT NULL,
    PPNRPARC        INT          NOT NULL,
    PPVLRPARC       DECIMAL(18,4) NOT NULL DEFAULT 0,
    PPSLDPARC       DECIMAL(18,4) NOT NULL DEFAULT 0,
    PPDTVCTO        DATETIME     NOT NULL DEFAULT '1900-01-01 00:00:00',
    PPVLRCONF       DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (PPNRPROP, PPNROPER, PPNRPARC)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---- Added by the proposal register file (60_proposta): lookup tables whose names the proposal
-- mappers read through joins (PreencherDataSetProposta: BCNOMEBANCO, ORNOMEORG;
-- PreencherDataSetPropostaSituacao: MRDESCRICAO). Owners (banks, employers' órgãos) may add
-- columns here.

-- Bank (PROPOSTA.PRCODBANCO).
CREATE TABLE BANCO (
    BCCODBANCO      INT          NOT NULL,
    BCNOMEBANCO     VARCHAR(200) NOT NULL DEFAULT '',
    PRIMARY KEY (BCCODBANCO)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Órgão of an employer (PROPOSTA.PRCODORGAO). Columns as DispatcherOrgao.PreencherDataSetOrgao
-- reads them.
CREATE TABLE ORGAO (
    ORCODORG        INT NOT NULL AUTO_INCREMENT,
    ORCODEMPR       INT          NOT NULL DEFAULT 0,
    ORNOMEORG       VARCHAR(200) NOT NULL DEFAULT '',
    ORATIVO         CHAR(1)      NOT NULL DEFAULT 'S',
    ORCODEXT        VARCHAR(50)  NULL,
    ORCODAVERB      VARCHAR(50)  NULL,
    ORDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (ORCODORG),
    KEY IX_ORGAO_EMPR (ORCODEMPR)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Refusal / pending reason (PROPOSTA_ESTEIRA.PECODMOTI).
CREATE TABLE MOTIVO_RECUSA (
    MRCODMOTI       INT          NOT NULL,
    MRDESCRICAO     VARCHAR(200) NOT NULL DEFAULT '',
    PRIMARY KEY (MRCODMOTI)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Operation (contract) of a proposal once handed to the back office; OPDTLIQ is its
-- liquidation date, '1900-01-01' (Constantes.DataIndeterminada) while open. Read as OPDTLIQ
-- by JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_ESTEIRA_V10 (db/60_proposta.sql; a proposal without a
-- row here counts as not liquidated). Added by 60_proposta; the back-office
-- integration may write it.
CREATE TABLE OPERACAO (
    OPNRPROP        INT          NOT NULL,
    OPNROPER        VARCHAR(30)  NULL,
    OPDTLIQ         DATETIME     NOT NULL DEFAULT '1900-01-01 00:00:00',
    OPDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (OPNRPROP)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
