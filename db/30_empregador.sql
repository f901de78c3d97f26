-- 30_empregador.sql : employers, unions, margins and INSS benefit lookups (DispatcherEmpregador,
-- DispatcherSindicato, DispatcherGestMarg, DispatcherMargemConsig, DispatcherBeneficioINSS).
-- Core tables (EMPREGADOR, SINDICATO, PROMOTORA_EMPREGADOR, SINDICATO_EMPREGADOR, PROMOTORA,
-- USUARIO, PROPOSTA) are in 01_tabelas.sql; the tables below are used by this area only.
--
-- A login sees a promotora when its USUARIO row limits no level (USCODxxx NULL) or limits it
-- to that promotora's matriz/promotora, or to a gerente/operador/loja under it
-- (VW_EMPR_PROMOTORA_USUARIO). It sees every employer when it limits no level, otherwise the
-- employers linked to a promotora it sees (VW_EMPREGADOR_USUARIO), and the unions linked to
-- an employer it sees (VW_SINDICATO_USUARIO).
-- Situation codes (TiposCartao.TipoSituacao): S ativo, N inativo, P pendente, T todos (no filter).
-- TipoConsultaEmpregador: 1 empregador, 2 promotora, 3 sindicato.

-- Age bands of an employer (JD_SP_EMPREGADOR_IDADE_INCLUIR; EI set).
CREATE TABLE EMPREGADOR_IDADE (
    EICODEMPR       INT           NOT NULL,
    EIIDADEMAX      INT           NOT NULL,
    EIFATORRMC      DECIMAL(18,8) NOT NULL DEFAULT 0,
    EIVLROPERMAX    DECIMAL(18,4) NOT NULL DEFAULT 0,
    KEY IX_EMPRIDADE_EMPR (EICODEMPR)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Card settings of an employer, one row (JD_SP_EMPREGADOR_CARTAO_INCLUIR writes or replaces it).
CREATE TABLE EMPREGADOR_CARTAO (
    ECCODEMPR       INT           NOT NULL,
    ECVLRTARIFA     DECIMAL(18,4) NOT NULL DEFAULT 0,
    ECPRCRMC        DECIMAL(18,8) NOT NULL DEFAULT 0,
    ECDIACORTE      INT           NOT NULL DEFAULT 0,
    ECDIACPREV      INT           NOT NULL DEFAULT 0,
    ECANUIDADE      CHAR(1)       NOT NULL DEFAULT 'N',   -- written, not read back
    ECVLRANUID      DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (ECCODEMPR)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Consignment data per employer and product type (ECONS set).
CREATE TABLE EMPREGADOR_DADOS_CONSIGNACAO (
    ECCODEMPR       INT           NOT NULL,
    ECTPROP         INT           NOT NULL,               -- (TipoProduto)int
    ECCODMARGEM     INT           NOT NULL DEFAULT 0,
    ECCODVERBA      VARCHAR(50)   NULL,
    ECCODSERVICO    VARCHAR(50)   NULL,
    ECCODCONVENIO   VARCHAR(50)   NULL,
    ECCODCLIENTE    VARCHAR(50)   NULL,
    ECUSUCONVENIO   VARCHAR(100)  NULL,
    ECSENCONVENIO   VARCHAR(200)  NULL,
    ECCODEXTRA      VARCHAR(50)   NULL,
    ECPARAMEXTRA    VARCHAR(200)  NULL,
    ECVALOREXTRA    VARCHAR(200)  NULL,
    KEY IX_EMPRCONSIG_EMPR (ECCODEMPR)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Promotora <-> empregador links removed by a list update, with the audit entry
-- (EXTRATO_TRANSACAO.ETCODEXT) that removed them.
CREATE TABLE PROMOTORA_EMPREGADOR_HIST (
    PHCODEXT        INT           NOT NULL,
    PHCODEMPR       INT           NOT NULL,
    PHCODPROM       INT           NOT NULL,
    PHCNSMARG       CHAR(1)       NOT NULL,
    PHRSVMARG       CHAR(1)       NOT NULL,
    PHDTEXC         DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_PROMEMPRHIST_EXT (PHCODEXT)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Margin-processor requests (GM set). The dispatcher sends ProcessadoraMargem and
-- TipoServicoGestora as their numbers; GMGESTORA/GMTIPOSERVICO keep them and
-- VW_GESTORA_MARGEM gives back the [Description] text the mapper reads.
-- GMDTWEBHOOK: when the webhook stored the value and status.
CREATE TABLE GESTORA_MARGEM (
    GMID            INT NOT NULL AUTO_INCREMENT,
    GMDTREQ         DATETIME      NOT NULL,
    GMLOGIN         VARCHAR(50)   NULL,
    GMIP            VARCHAR(60)   NULL,
    GMSERVCPF       VARCHAR(14)   NOT NULL,
    GMSERVMATRI     VARCHAR(50)   NULL,
    GMGESTORA       INT           NOT NULL DEFAULT 0,
    GMTIPOSERVICO   INT           NOT NULL DEFAULT 0,
    GMMARGEM        DECIMAL(18,4) NOT NULL DEFAULT 0,
    GMTIPOMARGEM    VARCHAR(20)   NULL,
    GMCODPROM       INT           NOT NULL DEFAULT 0,
    GMCODEMPR       INT           NOT NULL DEFAULT 0,
    GMIDERRO        INT           NOT NULL DEFAULT 0,
    GMSTATUSREQ     TINYINT(1)    NOT NULL DEFAULT 0,    -- Convert.ToBoolean
    GMSTATUSMARGEM  CHAR(1)       NULL,                  -- TipoStatusMargem code P/C/E
    GMDTWEBHOOK     DATETIME      NULL,
    PRIMARY KEY (GMID),
    KEY IX_GESTMARG_CPF (GMSERVCPF, GMSERVMATRI)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Imported payroll margins, per layout (LayoutConsignacao code) and CPF (MC set).
CREATE TABLE MARGEM_CONSIG (
    MCLAYOUT        VARCHAR(20)   NOT NULL,
    MCMATRICULA     VARCHAR(50)   NOT NULL,
    MCCPF           VARCHAR(14)   NOT NULL,
    MCNOMECLI       VARCHAR(200)  NULL,
    MCDTNASC        DATETIME      NOT NULL,
    MCMARGEMRCC     DECIMAL(18,4) NOT NULL DEFAULT 0,
    KEY IX_MARGEMCONSIG (MCLAYOUT, MCCPF)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- INSS benefit lookups: the raw JSON of each lookup (IB set).
CREATE TABLE BENEFICIO_INSS (
    IBID            INT NOT NULL AUTO_INCREMENT,
    IBLOGIN         VARCHAR(50)   NULL,
    IBCPF           VARCHAR(14)   NOT NULL,
    IBDTCONSULTA    DATETIME      NOT NULL,
    IBJSON          LONGTEXT      NULL,
    PRIMARY KEY (IBID),
    KEY IX_BENEFINSS_CPF (IBCPF)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE VIEW VW_EMPR_PROMOTORA_USUARIO AS
SELECT U.USLOGIN AS VPUSLOGIN, P.PRCODPROM AS VPCODPROM
FROM USUARIO U
JOIN PROMOTORA P
  ON (U.USCODMAT  IS NULL OR U.USCODMAT  = P.PRCODMAT)
 AND (U.USCODPROM IS NULL OR U.USCODPROM = P.PRCODPROM)
 AND (U.USCODGER  IS NULL OR EXISTS (SELECT 1 FROM GERENTE G
        WHERE G.GECODGER = U.USCODGER AND G.GECODPROM = P.PRCODPROM))
 AND (U.USCODOPE  IS NULL OR EXISTS (SELECT 1 FROM OPERADOR O JOIN GERENTE G ON G.GECODGER = O.OPCODGER
        WHERE O.OPCODOPE = U.USCODOPE AND G.GECODPROM = P.PRCODPROM))
 AND (U.USCODLOJA IS NULL OR EXISTS (SELECT 1 FROM LOJA L JOIN OPERADOR O ON O.OPCODOPE = L.LOCODOPE
        JOIN GERENTE G ON G.GECODGER = O.OPCODGER
        WHERE L.LOCODLOJA = U.USCODLOJA AND G.GECODPROM = P.PRCODPROM));

CREATE VIEW VW_EMPREGADOR_USUARIO AS
SELECT U.USLOGIN AS VEUSLOGIN, E.EMCODEMPR AS VECODEMPR
FROM USUARIO U
JOIN EMPREGADOR E
  ON (U.USCODMAT IS NULL AND U.USCODPROM IS NULL AND U.USCODGER IS NULL
      AND U.USCODOPE IS NULL AND U.USCODLOJA IS NULL)
  OR EXISTS (SELECT 1 FROM PROMOTORA_EMPREGADOR EP
             JOIN VW_EMPR_PROMOTORA_USUARIO VP ON VP.VPCODPROM = EP.EPCODPROM
             WHERE VP.VPUSLOGIN = U.USLOGIN AND EP.EPCODEMPR = E.EMCODEMPR);

CREATE VIEW VW_SINDICATO_USUARIO AS
SELECT U.USLOGIN AS VSUSLOGIN, S.SDCODSIND AS VSCODSIND
FROM USUARIO U
JOIN SINDICATO S
  ON (U.USCODMAT IS NULL AND U.USCODPROM IS NULL AND U.USCODGER IS NULL
      AND U.USCODOPE IS NULL AND U.USCODLOJA IS NULL)
  OR EXISTS (SELECT 1 FROM SINDICATO_EMPREGADOR SE
             JOIN VW_EMPREGADOR_USUARIO VE ON VE.VECODEMPR = SE.SECODEMPR
             WHERE VE.VEUSLOGIN = U.USLOGIN AND SE.SECODSIND = S.SDCODSIND);

-- GM set with the processor and service type as their [Description] texts.
CREATE VIEW VW_GESTORA_MARGEM AS
SELECT G.GMID, G.GMDTREQ, G.GMLOGIN, G.GMIP, G.GMSERVCPF, G.GMSERVMATRI,
       ELT(G.GMGESTORA + 1, 'NaoDefinido', 'Arquivo', 'ZetraSoft', 'ConsigFacil', 'NeoConsig',
           'BRITETEC_Nuclea', 'Consignet', 'SafeConsig', 'BankTools', 'Serpro') AS GMGESTORA,
       ELT(G.GMTIPOSERVICO, 'CONSULTA_MARGEM', 'RESERVA_MARGEM', 'AVERBAR_MARGEM',
           'CANCELIQUID_MARGEM') AS GMTIPOSERVICO,
       G.GMMARGEM, G.GMTIPOMARGEM, G.GMCODPROM, G.GMCODEMPR, G.GMIDERRO, G.GMSTATUSREQ,
       G.GMSTATUSMARGEM, G.GMDTWEBHOOK,
       G.GMGESTORA AS VGCODGESTORA
FROM GESTORA_MARGEM G;

DELIMITER //

-- ===================================================================== employers

-- args 40, [39] out = new code. Slots [20]-[25], [35], [36] always arrive as ''.
CREATE PROCEDURE JD_SP_EMPREGADOR_INCLUIR_V18(
    IN p_layout VARCHAR(20), IN p_nome VARCHAR(200), IN p_vlrminparc DECIMAL(18,4),
    IN p_vlrminsaque DECIMAL(18,4), IN p_diacorte INT, IN p_diavcto INT, IN p_fxcar INT,
    IN p_cnsmarg CHAR(1), IN p_rsvmarg CHAR(1), IN p_tammatr INT, IN p_codext VARCHAR(20),
    IN p_mrgexclusiv CHAR(1), IN p_pltidadeprd CHAR(1), IN p_codconv VARCHAR(20),
    IN p_cnpj VARCHAR(20), IN p_tpaverb VARCHAR(10), IN p_tpdiavcto VARCHAR(10),
    IN p_diarepasse INT, IN p_qtdoper INT, IN p_tpqtdoper INT, IN p_procmar VARCHAR(50),
    IN p_codverba VARCHAR(50), IN p_codserv VARCHAR(50), IN p_codcli VARCHAR(50),
    IN p_codextra VARCHAR(50), IN p_paextra VARCHAR(200), IN p_completarmatr CHAR(1),
    IN p_usuario VARCHAR(50), IN p_qtdeservid INT, IN p_vlrnotiflimite DECIMAL(18,4),
    IN p_vlrlimite DECIMAL(18,4), IN p_dtvctolimite DATETIME, IN p_calcmanu CHAR(1),
    IN p_idconvcip INT, IN p_tipocalculoconvenio INT, IN p_usugestora VARCHAR(100),
    IN p_senhagestora VARCHAR(200), IN p_possremconsig TINYINT, IN p_codgercomerc INT,
    OUT p_codempr INT)
BEGIN
    INSERT INTO EMPREGADOR (EMLAYOUT, EMNOMEEMP, EMVLRMINPARC, EMVLRMINSAQUE, EMDIACORTE,
        EMDIAVCTO, EMFXCAR, EMCNSMARG, EMRSVMARG, EMTAMMATR, EMCODEXT, EMMRGEXCLUSIV,
        EMPLTIDADEPRD, EMCODCONV, EMCNPJ, EMTPAVERB, EMTPDIAVCTO, EMDIAREPASSE, EMQTDOPER,
        EMTPQTDOPER, EMPROCMAR, EMCODVERBA, EMCODSERV, EMCODCLI, EMCODEXTRA, EMPAEXTRA,
        EMCOMPLETARMATR, EMUSUCAD, EMQTDESERVID, EMVLRNOTIFLIMITE, EMVLRLIMITE, EMDTVCTOLIMITE,
        EMCALCMANU, EMIDCONVCIP, EMTIPOCALCULOCONVENIO, EMUSUGESTORA, EMSENHAGESTORA,
        EMPOSSREMCONSIG, EMCODGERCOMERC)
    VALUES (p_layout, p_nome, p_vlrminparc, p_vlrminsaque, p_diacorte,
        p_diavcto, p_fxcar, p_cnsmarg, p_rsvmarg, p_tammatr, p_codext, p_mrgexclusiv,
        p_pltidadeprd, p_codconv, p_cnpj, p_tpaverb, p_tpdiavcto, p_diarepasse, p_qtdoper,
        p_tpqtdoper, p_procmar, p_codverba, p_codserv, p_codcli, p_codextra, p_paextra,
        p_completarmatr, p_usuario, p_qtdeservid, p_vlrnotiflimite, p_vlrlimite, p_dtvctolimite,
        p_calcmanu, p_idconvcip, p_tipocalculoconvenio, p_usugestora, p_senhagestora,
        IFNULL(p_possremconsig, 0), p_codgercomerc);
    SET p_codempr = LAST_INSERT_ID();
END //

-- args 40: code first, PossuiMargemExclusiva before TamanhoMatricula, no out slot.
CREATE PROCEDURE JD_SP_EMPREGADOR_ALTERAR_V17(
    IN p_codempr INT, IN p_layout VARCHAR(20), IN p_nome VARCHAR(200),
    IN p_vlrminparc DECIMAL(18,4), IN p_vlrminsaque DECIMAL(18,4), IN p_diacorte INT,
    IN p_diavcto INT, IN p_fxcar INT, IN p_cnsmarg CHAR(1), IN p_rsvmarg CHAR(1),
    IN p_mrgexclusiv CHAR(1), IN p_tammatr INT, IN p_codext VARCHAR(20),
    IN p_pltidadeprd CHAR(1), IN p_codconv VARCHAR(20), IN p_cnpj VARCHAR(20),
    IN p_tpaverb VARCHAR(10), IN p_tpdiavcto VARCHAR(10), IN p_diarepasse INT,
    IN p_qtdoper INT, IN p_tpqtdoper INT, IN p_procmar VARCHAR(50), IN p_codverba VARCHAR(50),
    IN p_codserv VARCHAR(50), IN p_codcli VARCHAR(50), IN p_codextra VARCHAR(50),
    IN p_paextra VARCHAR(200), IN p_completarmatr CHAR(1), IN p_usuario VARCHAR(50),
    IN p_qtdeservid INT, IN p_vlrnotiflimite DECIMAL(18,4), IN p_vlrlimite DECIMAL(18,4),
    IN p_dtvctolimite DATETIME, IN p_calcmanu CHAR(1), IN p_idconvcip INT,
    IN p_tipocalculoconvenio INT, IN p_usugestora VARCHAR(100), IN p_senhagestora VARCHAR(200),
    IN p_possremconsig TINYINT, IN p_codgercomerc INT)
BEGIN
    UPDATE EMPREGADOR SET EMLAYOUT = p_layout, EMNOMEEMP = p_nome, EMVLRMINPARC = p_vlrminparc,
        EMVLRMINSAQUE = p_vlrminsaque, EMDIACORTE = p_diacorte, EMDIAVCTO = p_diavcto,
        EMFXCAR = p_fxcar, EMCNSMARG = p_cnsmarg, EMRSVMARG = p_rsvmarg,
        EMMRGEXCLUSIV = p_mrgexclusiv, EMTAMMATR = p_tammatr, EMCODEXT = p_codext,
        EMPLTIDADEPRD = p_pltidadeprd, EMCODCONV = p_codconv, EMCNPJ = p_cnpj,
        EMTPAVERB = p_tpaverb, EMTPDIAVCTO = p_tpdiavcto, EMDIAREPASSE = p_diarepasse,
        EMQTDOPER = p_qtdoper, EMTPQTDOPER = p_tpqtdoper, EMPROCMAR = p_procmar,
        EMCODVERBA = p_codverba, EMCODSERV = p_codserv, EMCODCLI = p_codcli,
        EMCODEXTRA = p_codextra, EMPAEXTRA = p_paextra, EMCOMPLETARMATR = p_completarmatr,
        EMQTDESERVID = p_qtdeservid, EMVLRNOTIFLIMITE = p_vlrnotiflimite,
        EMVLRLIMITE = p_vlrlimite, EMDTVCTOLIMITE = p_dtvctolimite, EMCALCMANU = p_calcmanu,
        EMIDCONVCIP = p_idconvcip, EMTIPOCALCULOCONVENIO = p_tipocalculoconvenio,
        EMUSUGESTORA = p_usugestora, EMSENHAGESTORA = p_senhagestora,
        EMPOSSREMCONSIG = IFNULL(p_possremconsig, 0), EMCODGERCOMERC = p_codgercomerc,
        EMDTALT = NOW(), EMUSUALT = p_usuario
    WHERE EMCODEMPR = p_codempr;
END //

CREATE PROCEDURE JD_SP_EMPREGADOR_IDADE_INCLUIR(
    IN p_codempr INT, IN p_idademax INT, IN p_fatorrmc DECIMAL(18,8), IN p_vlropermax DECIMAL(18,4))
BEGIN
    INSERT INTO EMPREGADOR_IDADE (EICODEMPR, EIIDADEMAX, EIFATORRMC, EIVLROPERMAX)
    VALUES (p_codempr, p_idademax, p_fatorrmc, p_vlropermax);
END //

CREATE PROCEDURE JD_SP_EMPREGADOR_IDADE_EXCLUIR(IN p_codempr INT)
BEGIN
    DELETE FROM EMPREGADOR_IDADE WHERE EICODEMPR = p_codempr;
END //

-- Writes the employer's card row, or replaces it (the update goes through here too).
CREATE PROCEDURE JD_SP_EMPREGADOR_CARTAO_INCLUIR(
    IN p_codempr INT, IN p_vlrtarifa DECIMAL(18,4), IN p_prcrmc DECIMAL(18,8),
    IN p_diacorte INT, IN p_diacprev INT, IN p_anuidade CHAR(1), IN p_vlranuid DECIMAL(18,4))
BEGIN
    REPLACE INTO EMPREGADOR_CARTAO (ECCODEMPR, ECVLRTARIFA, ECPRCRMC, ECDIACORTE, ECDIACPREV,
        ECANUIDADE, ECVLRANUID)
    VALUES (p_codempr, p_vlrtarifa, p_prcrmc, p_diacorte, p_diacprev, p_anuidade, p_vlranuid);
END //

CREATE PROCEDURE JD_SP_EMPREGADOR_CARTAO_CONSULTA(IN p_codempr INT)
BEGIN
    SELECT ECCODEMPR, ECDIACORTE, ECDIACPREV, ECVLRTARIFA, ECVLRANUID, ECPRCRMC
    FROM EMPREGADOR_CARTAO WHERE ECCODEMPR = p_codempr;
END //

CREATE PROCEDURE JD_SP_EMPREGADOR_DADOS_CONSIGNACAO_INCLUIR_V1(
    IN p_codempr INT, IN p_tpprop INT, IN p_codmargem INT, IN p_codverba VARCHAR(50),
    IN p_codservico VARCHAR(50), IN p_codconvenio VARCHAR(50), IN p_codcliente VARCHAR(50),
    IN p_usuconvenio VARCHAR(100), IN p_senconvenio VARCHAR(200), IN p_codextra VARCHAR(50),
    IN p_paramextra VARCHAR(200), IN p_valorextra VARCHAR(200))
BEGIN
    INSERT INTO EMPREGADOR_DADOS_CONSIGNACAO (ECCODEMPR, ECTPROP, ECCODMARGEM, ECCODVERBA,
        ECCODSERVICO, ECCODCONVENIO, ECCODCLIENTE, ECUSUCONVENIO, ECSENCONVENIO, ECCODEXTRA,
        ECPARAMEXTRA, ECVALOREXTRA)
    VALUES (p_codempr, p_tpprop, p_codmargem, p_codverba, p_codservico, p_codconvenio,
        p_codcliente, p_usuconvenio, p_senconvenio, p_codextra, p_paramextra, p_valorextra);
END //

CREATE PROCEDURE JD_SP_EMPREGADOR_DADOS_CONSIGNACAO_EXCLUIR_V1(IN p_codempr INT)
BEGIN
    DELETE FROM EMPREGADOR_DADOS_CONSIGNACAO WHERE ECCODEMPR = p_codempr;
END //

CREATE PROCEDURE JD_SP_EMPREGADOR_DADOS_CONSIGNACAO_CONSULTAR_V1(IN p_codempr INT)
BEGIN
    SELECT ECCODEMPR, ECTPROP, ECCODMARGEM, ECCODVERBA, ECCODSERVICO, ECCODCONVENIO,
           ECCODCLIENTE, ECUSUCONVENIO, ECSENCONVENIO, ECCODEXTRA, ECPARAMEXTRA, ECVALOREXTRA
    FROM EMPREGADOR_DADOS_CONSIGNACAO WHERE ECCODEMPR = p_codempr ORDER BY ECTPROP;
END //

-- ===================================================================== employer queries

-- The employers the login sees, in one situation.
CREATE PROCEDURE JD_SP_EMPREGADOR_LISTA_V16(IN p_situacao CHAR(1), IN p_login VARCHAR(50))
BEGIN
    SELECT E.* FROM EMPREGADOR E
    JOIN VW_EMPREGADOR_USUARIO VE ON VE.VECODEMPR = E.EMCODEMPR AND VE.VEUSLOGIN = p_login
    WHERE (p_situacao = 'T' OR E.EMATIVO = p_situacao)
    ORDER BY E.EMNOMEEMP, E.EMCODEMPR;
END //

-- Same, whose name contains p_nome (NULL or '' = any).
CREATE PROCEDURE JD_SP_EMPREGADOR_LISTA_POR_NOME_V3(IN p_situacao CHAR(1), IN p_login VARCHAR(50), IN p_nome VARCHAR(200))
BEGIN
    SELECT E.* FROM EMPREGADOR E
    JOIN VW_EMPREGADOR_USUARIO VE ON VE.VECODEMPR = E.EMCODEMPR AND VE.VEUSLOGIN = p_login
    WHERE (p_situacao = 'T' OR E.EMATIVO = p_situacao)
      AND (IFNULL(p_nome, '') = '' OR E.EMNOMEEMP LIKE CONCAT('%', p_nome, '%'))
    ORDER BY E.EMNOMEEMP, E.EMCODEMPR;
END //

-- Paged grid by name part (NULL or '' = any). Flag 'N': rows [p_startrow, p_startrow +
-- p_maxrows) by name (p_maxrows 0 = all); 'S': p_total = count.
CREATE PROCEDURE JD_SP_EMPREGADORCONSULTA_PAG_V17(
    IN p_nome VARCHAR(200), IN p_contar CHAR(1), IN p_startrow INT, IN p_maxrows INT, OUT p_total INT)
BEGIN
    DECLARE v_qtd BIGINT UNSIGNED DEFAULT IF(p_maxrows > 0, p_maxrows, 18446744073709551615);
    IF p_contar = 'S' THEN
        SET p_total = (SELECT COUNT(*) FROM EMPREGADOR
                       WHERE IFNULL(p_nome, '') = '' OR EMNOMEEMP LIKE CONCAT('%', p_nome, '%'));
    ELSE
        SELECT * FROM EMPREGADOR
        WHERE IFNULL(p_nome, '') = '' OR EMNOMEEMP LIKE CONCAT('%', p_nome, '%')
        ORDER BY EMNOMEEMP, EMCODEMPR
        LIMIT p_startrow, v_qtd;
    END IF;
END //

-- Two result sets: the employer, then its age bands.
CREATE PROCEDURE JD_SP_EMPREGADOR_CONSULTA_V16(IN p_codempr INT)
BEGIN
    SELECT * FROM EMPREGADOR WHERE EMCODEMPR = p_codempr;
    SELECT EIIDADEMAX, EIFATORRMC, EIVLROPERMAX FROM EMPREGADOR_IDADE
    WHERE EICODEMPR = p_codempr ORDER BY EIIDADEMAX;
END //

CREATE PROCEDURE JD_SP_EMPREGADOR_CONSULTA_CODEXT_V15(IN p_codext VARCHAR(20))
BEGIN
    SELECT * FROM EMPREGADOR WHERE EMCODEXT = p_codext ORDER BY EMCODEMPR;
END //

CREATE PROCEDURE JD_SP_EMPREGADOR_CONSULTA_DESCRICAO(IN p_codempr INT, OUT p_nome VARCHAR(200))
BEGIN
    SET p_nome = (SELECT EMNOMEEMP FROM EMPREGADOR WHERE EMCODEMPR = p_codempr);
END //

-- ===================================================================== status

CREATE PROCEDURE JD_SP_EMPREGADOR_ALTERAR_V4STATUS(IN p_codempr INT, IN p_situacao CHAR(1))
BEGIN
    UPDATE EMPREGADOR SET EMATIVO = p_situacao, EMDTALT = NOW() WHERE EMCODEMPR = p_codempr;
END //

-- ===================================================================== promotora links

CREATE PROCEDURE JD_SP_PROMOTORAEMPREGADOR_INCLUIR(
    IN p_codprom INT, IN p_codempr INT, IN p_cnsmarg CHAR(1), IN p_rsvmarg CHAR(1))
BEGIN
    INSERT INTO PROMOTORA_EMPREGADOR (EPCODEMPR, EPCODPROM, EPCNSMARG, EPRSVMARG)
    VALUES (p_codempr, p_codprom, p_cnsmarg, p_rsvmarg);
END //

-- Removes every promotora of the employer, keeping them in the history under the audit entry.
CREATE PROCEDURE JD_SP_PROMOTORAEMPREGADOR_EXCLUIR_EMPREGADOR_V2(IN p_codempr INT, IN p_codextrato INT)
BEGIN
    INSERT INTO PROMOTORA_EMPREGADOR_HIST (PHCODEXT, PHCODEMPR, PHCODPROM, PHCNSMARG, PHRSVMARG)
    SELECT p_codextrato, EPCODEMPR, EPCODPROM, EPCNSMARG, EPRSVMARG
    FROM PROMOTORA_EMPREGADOR WHERE EPCODEMPR = p_codempr;
    DELETE FROM PROMOTORA_EMPREGADOR WHERE EPCODEMPR = p_codempr;
END //

-- Removes every employer of the promotora, keeping them in the history under the audit entry.
CREATE PROCEDURE JD_SP_PROMOTORAEMPREGADOR_EXCLUIR_PROMOTORA_V2(IN p_codprom INT, IN p_codextrato INT)
BEGIN
    INSERT INTO PROMOTORA_EMPREGADOR_HIST (PHCODEXT, PHCODEMPR, PHCODPROM, PHCNSMARG, PHRSVMARG)
    SELECT p_codextrato, EPCODEMPR, EPCODPROM, EPCNSMARG, EPRSVMARG
    FROM PROMOTORA_EMPREGADOR WHERE EPCODPROM = p_codprom;
    DELETE FROM PROMOTORA_EMPREGADOR WHERE EPCODPROM = p_codprom;
END //

-- The grid of one side: by employer (1) every promotora, by promotora (2) every employer, in
-- the situation asked (of the listed side); ATIVO = 1 when linked to p_codigo.
CREATE PROCEDURE JD_SP_PROMOTORAEMPREGADOR_LISTA_V3(IN p_tipo INT, IN p_codigo INT, IN p_situacao CHAR(1))
BEGIN
    CALL JD_SP_PROMOTORAEMPREGADOR_POR_NOME_V1(p_tipo, p_codigo, p_situacao, NULL);
END //

-- Same grid, employers whose name contains p_nome (NULL or '' = any).
CREATE PROCEDURE JD_SP_PROMOTORAEMPREGADOR_POR_NOME_V1(IN p_tipo INT, IN p_codigo INT, IN p_situacao CHAR(1), IN p_nome VARCHAR(200))
BEGIN
    IF p_tipo = 1 THEN
        SELECT IF(EP.EPCODEMPR IS NULL, 0, 1) AS ATIVO, E.EMCODEMPR AS CODIGOEMPREGADOR,
               E.EMNOMEEMP, P.PRCODPROM AS CODIGOPROMOTORA, P.PRNOMEPROM,
               IFNULL(EP.EPCNSMARG, 'N') AS EPCNSMARG, IFNULL(EP.EPRSVMARG, 'N') AS EPRSVMARG,
               E.EMLAYOUT
        FROM EMPREGADOR E
        JOIN PROMOTORA P ON (p_situacao = 'T' OR P.PRATIVO = p_situacao)
        LEFT JOIN PROMOTORA_EMPREGADOR EP ON EP.EPCODEMPR = E.EMCODEMPR AND EP.EPCODPROM = P.PRCODPROM
        WHERE E.EMCODEMPR = p_codigo
          AND (IFNULL(p_nome, '') = '' OR E.EMNOMEEMP LIKE CONCAT('%', p_nome, '%'))
        ORDER BY P.PRNOMEPROM, P.PRCODPROM;
    ELSE
        SELECT IF(EP.EPCODPROM IS NULL, 0, 1) AS ATIVO, E.EMCODEMPR AS CODIGOEMPREGADOR,
               E.EMNOMEEMP, P.PRCODPROM AS CODIGOPROMOTORA, P.PRNOMEPROM,
               IFNULL(EP.EPCNSMARG, 'N') AS EPCNSMARG, IFNULL(EP.EPRSVMARG, 'N') AS EPRSVMARG,
               E.EMLAYOUT
        FROM PROMOTORA P
        JOIN EMPREGADOR E ON (p_situacao = 'T' OR E.EMATIVO = p_situacao)
        LEFT JOIN PROMOTORA_EMPREGADOR EP ON EP.EPCODEMPR = E.EMCODEMPR AND EP.EPCODPROM = P.PRCODPROM
        WHERE P.PRCODPROM = p_codigo
          AND (IFNULL(p_nome, '') = '' OR E.EMNOMEEMP LIKE CONCAT('%', p_nome, '%'))
        ORDER BY E.EMNOMEEMP, E.EMCODEMPR;
    END IF;
END //

-- The active pairs of one employer (1) or one promotora (2) that the login may use.
CREATE PROCEDURE JD_SP_PROMOTORAEMPREGADOR_CONSULTA_USUARIO_V2(IN p_login VARCHAR(50), IN p_tipo INT, IN p_codigo INT)
BEGIN
    SELECT EP.EPCODEMPR, E.EMNOMEEMP, EP.EPCODPROM, P.PRNOMEPROM, EP.EPCNSMARG, EP.EPRSVMARG
    FROM PROMOTORA_EMPREGADOR EP
    JOIN EMPREGADOR E ON E.EMCODEMPR = EP.EPCODEMPR
    JOIN PROMOTORA P ON P.PRCODPROM = EP.EPCODPROM
    JOIN VW_EMPR_PROMOTORA_USUARIO VP ON VP.VPCODPROM = EP.EPCODPROM AND VP.VPUSLOGIN = p_login
    WHERE E.EMATIVO = 'S' AND P.PRATIVO = 'S'
      AND ((p_tipo = 1 AND EP.EPCODEMPR = p_codigo) OR (p_tipo = 2 AND EP.EPCODPROM = p_codigo))
    ORDER BY E.EMNOMEEMP, P.PRNOMEPROM;
END //

-- The pair, when linked and both active.
CREATE PROCEDURE JD_SP_PROMOTORAEMPREGADOR_VALIDAR(IN p_codempr INT, IN p_codprom INT)
BEGIN
    SELECT EP.EPCODEMPR, E.EMNOMEEMP, EP.EPCODPROM, P.PRNOMEPROM, EP.EPCNSMARG, EP.EPRSVMARG
    FROM PROMOTORA_EMPREGADOR EP
    JOIN EMPREGADOR E ON E.EMCODEMPR = EP.EPCODEMPR
    JOIN PROMOTORA P ON P.PRCODPROM = EP.EPCODPROM
    WHERE EP.EPCODEMPR = p_codempr AND EP.EPCODPROM = p_codprom
      AND E.EMATIVO = 'S' AND P.PRATIVO = 'S';
END //

-- ===================================================================== union links

CREATE PROCEDURE JD_SP_SINDICATOEMPREGADOR_INCLUIR(IN p_codsind INT, IN p_codempr INT)
BEGIN
    INSERT INTO SINDICATO_EMPREGADOR (SECODSIND, SECODEMPR) VALUES (p_codsind, p_codempr);
END //

CREATE PROCEDURE JD_SP_SINDICATOEMPREGADOR_EXCLUIR_EMPREGADOR(IN p_codempr INT)
BEGIN
    DELETE FROM SINDICATO_EMPREGADOR WHERE SECODEMPR = p_codempr;
END //

CREATE PROCEDURE JD_SP_SINDICATOEMPREGADOR_EXCLUIR_SINDICATO(IN p_codsind INT)
BEGIN
    DELETE FROM SINDICATO_EMPREGADOR WHERE SECODSIND = p_codsind;
END //

-- The grid of one side: by employer (1) every union, by union (3) every employer, in the
-- situation asked (of the listed side); ATIVO = 1 when linked to p_codigo.
CREATE PROCEDURE JD_SP_SINDICATOEMPREGADOR_LISTA(IN p_tipo INT, IN p_codigo INT, IN p_situacao CHAR(1))
BEGIN
    IF p_tipo = 1 THEN
        SELECT IF(SE.SECODSIND IS NULL, 0, 1) AS ATIVO, E.EMCODEMPR AS CODIGOEMPREGADOR,
               E.EMNOMEEMP, S.SDCODSIND AS CODIGOSINDICATO, S.SDNOMESIND
        FROM EMPREGADOR E
        JOIN SINDICATO S ON (p_situacao = 'T' OR S.SDATIVO = p_situacao)
        LEFT JOIN SINDICATO_EMPREGADOR SE ON SE.SECODEMPR = E.EMCODEMPR AND SE.SECODSIND = S.SDCODSIND
        WHERE E.EMCODEMPR = p_codigo
        ORDER BY S.SDNOMESIND, S.SDCODSIND;
    ELSE
        SELECT IF(SE.SECODEMPR IS NULL, 0, 1) AS ATIVO, E.EMCODEMPR AS CODIGOEMPREGADOR,
               E.EMNOMEEMP, S.SDCODSIND AS CODIGOSINDICATO, S.SDNOMESIND
        FROM SINDICATO S
        JOIN EMPREGADOR E ON (p_situacao = 'T' OR E.EMATIVO = p_situacao)
        LEFT JOIN SINDICATO_EMPREGADOR SE ON SE.SECODEMPR = E.EMCODEMPR AND SE.SECODSIND = S.SDCODSIND
        WHERE S.SDCODSIND = p_codigo
        ORDER BY E.EMNOMEEMP, E.EMCODEMPR;
    END IF;
END //

-- ===================================================================== CSV, limit

CREATE PROCEDURE JD_SP_EMPREGADOR_DATASET_CSV_V4(IN p_login VARCHAR(50))
BEGIN
    SELECT E.EMCODEMPR AS Codigo, E.EMNOMEEMP AS Nome, E.EMCNPJ AS CNPJ, E.EMLAYOUT AS Layout,
           E.EMCODEXT AS CodigoExterno, E.EMCODCONV AS CodigoConvenio, E.EMDIACORTE AS DiaCorte,
           E.EMDIAVCTO AS DiaVencimento, E.EMVLRLIMITE AS ValorLimite, E.EMATIVO AS Ativo,
           E.EMDTCAD AS DataCadastro
    FROM EMPREGADOR E
    JOIN VW_EMPREGADOR_USUARIO VE ON VE.VECODEMPR = E.EMCODEMPR AND VE.VEUSLOGIN = p_login
    ORDER BY E.EMNOMEEMP, E.EMCODEMPR;
END //

-- SALDO: financed value of the employer's proposals with base date up to p_data, except those
-- whose current step (last PROPOSTA_ESTEIRA row) is refused, cancelled or a simulation.
CREATE PROCEDURE JD_SP_EMPREGADOR_CONSULTA_LIMITE_SALDO_V1(IN p_codempr INT, IN p_data DATETIME)
BEGIN
    SELECT IFNULL(SUM(P.PRVLRFIN), 0) AS SALDO
    FROM PROPOSTA P
    WHERE P.PRCODEMPR = p_codempr
      AND P.PRDTBASE < DATE(p_data) + INTERVAL 1 DAY
      AND IFNULL((SELECT PE.PESITPROP FROM PROPOSTA_ESTEIRA PE WHERE PE.PENRPROP = P.PRNRPROP
                  ORDER BY PE.PENRSEQ DESC LIMIT 1), '') NOT IN ('REP', 'CAN', 'SIM');
END //

-- ===================================================================== unions

-- args 17, [16] out = new code.
CREATE PROCEDURE JD_SP_SINDICATO_INCLUIR(
    IN p_nome VARCHAR(200), IN p_cnpj VARCHAR(20), IN p_cep VARCHAR(10),
    IN p_logradouro VARCHAR(200), IN p_numero VARCHAR(20), IN p_complemento VARCHAR(100),
    IN p_bairro VARCHAR(100), IN p_cidade VARCHAR(100), IN p_uf CHAR(2), IN p_dddcom VARCHAR(5),
    IN p_fonecom VARCHAR(20), IN p_dddcel VARCHAR(5), IN p_fonecel VARCHAR(20),
    IN p_email VARCHAR(1000), IN p_usucad VARCHAR(50), IN p_dtcad DATETIME, OUT p_codsind INT)
BEGIN
    INSERT INTO SINDICATO (SDNOMESIND, SDCNPJ, SDCEPCOM, SDENDCOM, SDNRENDCOM, SDCMPLTOCOM,
        SDBAICOM, SDCIDCOM, SDUFCOM, SDDDDCOM, SDFONECOM, SDDDDCEL, SDFONECEL, SDEMAIL,
        SDUSUCAD, SDDTCAD, SDDTALT)
    VALUES (p_nome, p_cnpj, p_cep, p_logradouro, p_numero, p_complemento,
        p_bairro, p_cidade, p_uf, p_dddcom, p_fonecom, p_dddcel, p_fonecel, p_email,
        p_usucad, p_dtcad, p_dtcad);
    SET p_codsind = LAST_INSERT_ID();
END //

-- args 16: code first, no CNPJ, change date before change user.
CREATE PROCEDURE JD_SP_SINDICATO_ALTERAR(
    IN p_codsind INT, IN p_nome VARCHAR(200), IN p_cep VARCHAR(10),
    IN p_logradouro VARCHAR(200), IN p_numero VARCHAR(20), IN p_complemento VARCHAR(100),
    IN p_bairro VARCHAR(100), IN p_cidade VARCHAR(100), IN p_uf CHAR(2), IN p_dddcom VARCHAR(5),
    IN p_fonecom VARCHAR(20), IN p_dddcel VARCHAR(5), IN p_fonecel VARCHAR(20),
    IN p_email VARCHAR(1000), IN p_dtalt DATETIME, IN p_usualt VARCHAR(50))
BEGIN
    UPDATE SINDICATO SET SDNOMESIND = p_nome, SDCEPCOM = p_cep, SDENDCOM = p_logradouro,
        SDNRENDCOM = p_numero, SDCMPLTOCOM = p_complemento, SDBAICOM = p_bairro,
        SDCIDCOM = p_cidade, SDUFCOM = p_uf, SDDDDCOM = p_dddcom, SDFONECOM = p_fonecom,
        SDDDDCEL = p_dddcel, SDFONECEL = p_fonecel, SDEMAIL = p_email, SDDTALT = p_dtalt,
        SDUSUALT = p_usualt
    WHERE SDCODSIND = p_codsind;
END //

CREATE PROCEDURE JD_SP_SINDICATO_ALTERARSTATUS(IN p_codsind INT, IN p_situacao CHAR(1))
BEGIN
    UPDATE SINDICATO SET SDATIVO = p_situacao, SDDTALT = NOW() WHERE SDCODSIND = p_codsind;
END //

CREATE PROCEDURE JD_SP_SINDICATO_CONSULTA_CNPJ(IN p_cnpj VARCHAR(20))
BEGIN
    SELECT * FROM SINDICATO WHERE SDCNPJ = p_cnpj ORDER BY SDCODSIND;
END //

CREATE PROCEDURE JD_SP_SINDICATO_CONSULTA_CODIGO(IN p_codsind INT)
BEGIN
    SELECT * FROM SINDICATO WHERE SDCODSIND = p_codsind;
END //

CREATE PROCEDURE JD_SP_SINDICATO_CONSULTA_LISTA(IN p_situacao CHAR(1))
BEGIN
    SELECT * FROM SINDICATO WHERE p_situacao = 'T' OR SDATIVO = p_situacao
    ORDER BY SDNOMESIND, SDCODSIND;
END //

-- Paged grid of the unions the login sees, by name part (NULL or '' = any). Flag 'N': rows
-- [p_startrow, p_startrow + p_maxrows) by name (p_maxrows 0 = all); 'S': p_total = count.
CREATE PROCEDURE JD_SP_SINDICATO_CONSULTA_PAG(
    IN p_login VARCHAR(50), IN p_nome VARCHAR(200), IN p_contar CHAR(1), IN p_startrow INT,
    IN p_maxrows INT, OUT p_total INT)
BEGIN
    DECLARE v_qtd BIGINT UNSIGNED DEFAULT IF(p_maxrows > 0, p_maxrows, 18446744073709551615);
    IF p_contar = 'S' THEN
        SET p_total = (SELECT COUNT(*) FROM SINDICATO S
                       JOIN VW_SINDICATO_USUARIO VS ON VS.VSCODSIND = S.SDCODSIND AND VS.VSUSLOGIN = p_login
                       WHERE IFNULL(p_nome, '') = '' OR S.SDNOMESIND LIKE CONCAT('%', p_nome, '%'));
    ELSE
        SELECT S.* FROM SINDICATO S
        JOIN VW_SINDICATO_USUARIO VS ON VS.VSCODSIND = S.SDCODSIND AND VS.VSUSLOGIN = p_login
        WHERE IFNULL(p_nome, '') = '' OR S.SDNOMESIND LIKE CONCAT('%', p_nome, '%')
        ORDER BY S.SDNOMESIND, S.SDCODSIND
        LIMIT p_startrow, v_qtd;
    END IF;
END //

-- ===================================================================== margin processor

-- args 15, [14] out = new id. [5] processor and [6] service type arrive as enum numbers.
CREATE PROCEDURE JD_SP_GESTORA_MARGEM_INCLUIR_V2(
    IN p_dtreq DATETIME, IN p_login VARCHAR(50), IN p_ip VARCHAR(60), IN p_cpf VARCHAR(14),
    IN p_servmatri VARCHAR(50), IN p_gestora INT, IN p_tiposervico INT, IN p_margem DECIMAL(18,4),
    IN p_tipomargem VARCHAR(20), IN p_codprom INT, IN p_codempr INT, IN p_iderro INT,
    IN p_statusreq TINYINT, IN p_statusmargem CHAR(1), OUT p_id INT)
BEGIN
    INSERT INTO GESTORA_MARGEM (GMDTREQ, GMLOGIN, GMIP, GMSERVCPF, GMSERVMATRI, GMGESTORA,
        GMTIPOSERVICO, GMMARGEM, GMTIPOMARGEM, GMCODPROM, GMCODEMPR, GMIDERRO, GMSTATUSREQ,
        GMSTATUSMARGEM)
    VALUES (p_dtreq, p_login, p_ip, p_cpf, p_servmatri, p_gestora,
        p_tiposervico, p_margem, p_tipomargem, p_codprom, p_codempr, p_iderro, p_statusreq,
        p_statusmargem);
    SET p_id = LAST_INSERT_ID();
END //

-- The webhook's value and status for one request.
CREATE PROCEDURE JD_SP_GESTORA_MARGEM_ALTERAR_WEBHOOK_V2(IN p_id INT, IN p_margem DECIMAL(18,4), IN p_statusmargem CHAR(1))
BEGIN
    UPDATE GESTORA_MARGEM SET GMMARGEM = p_margem, GMSTATUSMARGEM = p_statusmargem,
        GMDTWEBHOOK = NOW()
    WHERE GMID = p_id;
END //

-- The latest request for the CPF, registration, processor, employer and margin type.
CREATE PROCEDURE JD_SP_GESTORA_MARGEM_CONSULTAR_CPF_V2(
    IN p_cpf VARCHAR(14), IN p_servmatri VARCHAR(50), IN p_gestora INT, IN p_codempr INT,
    IN p_tipomargem VARCHAR(20))
BEGIN
    SELECT * FROM VW_GESTORA_MARGEM
    WHERE GMSERVCPF = p_cpf AND GMSERVMATRI = p_servmatri AND VGCODGESTORA = p_gestora
      AND GMCODEMPR = p_codempr AND GMTIPOMARGEM = p_tipomargem
    ORDER BY GMDTREQ DESC, GMID DESC;
END //

-- The latest request for the CPF and registration that the webhook has answered.
CREATE PROCEDURE JD_SP_GESTORA_MARGEM_CONSULTAR_WEBHOOK_V2(IN p_cpf VARCHAR(14), IN p_servmatri VARCHAR(50))
BEGIN
    SELECT * FROM VW_GESTORA_MARGEM
    WHERE GMSERVCPF = p_cpf AND GMSERVMATRI = p_servmatri AND GMDTWEBHOOK IS NOT NULL
    ORDER BY GMDTWEBHOOK DESC, GMID DESC;
END //

-- ===================================================================== payroll margin

CREATE PROCEDURE JD_SP_MARGEMCONSIG_CONSULTA(IN p_layout VARCHAR(20), IN p_cpf VARCHAR(14))
BEGIN
    SELECT MCLAYOUT, MCMATRICULA, MCCPF, MCNOMECLI, MCDTNASC, MCMARGEMRCC
    FROM MARGEM_CONSIG WHERE MCLAYOUT = p_layout AND MCCPF = p_cpf
    ORDER BY MCMATRICULA;
END //

-- ===================================================================== INSS benefits

CREATE PROCEDURE JD_SP_BENEFICIO_INSS_INCLUIR(
    IN p_login VARCHAR(50), IN p_cpf VARCHAR(14), IN p_dtconsulta DATETIME, IN p_json LONGTEXT)
BEGIN
    INSERT INTO BENEFICIO_INSS (IBLOGIN, IBCPF, IBDTCONSULTA, IBJSON)
    VALUES (p_login, p_cpf, p_dtconsulta, p_json);
END //

-- The latest lookup stored for the CPF.
CREATE PROCEDURE JD_SP_BENEFICIO_INSS_CONSULTAR(IN p_cpf VARCHAR(14))
BEGIN
    SELECT IBID, IBLOGIN, IBCPF, IBDTCONSULTA, IBJSON FROM BENEFICIO_INSS
    WHERE IBCPF = p_cpf ORDER BY IBDTCONSULTA DESC, IBID DESC;
END //

DELIMITER ;
