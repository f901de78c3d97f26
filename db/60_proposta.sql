-- 60_proposta.sql : proposals (DispatcherProposta / BoProposta: register, financial
-- terms, insurance, identifiers, workflow steps, notes, locks, work queue, reads by key,
-- eligibility checks). Core tables (PROPOSTA, PROPOSTA_BENEFICIARIO, PROPOSTA_ESTEIRA, CLIENTE,
-- ..., PROPOSTA_TRANSFER, PROPOSTA_REFIN, PROPOSTA_REFIN_PARCELAS, OPERACAO) are in
-- 01_tabelas.sql; the tables only this area uses are here.
--
-- Current status of a proposal = its last PROPOSTA_ESTEIRA row (highest PENRSEQ), see
-- VW_PROPOSTA_ULTIMA. Its current activity = ESTEIRA_ATIVIDADE (ETCODEST = PROPOSTA.PRCODEST,
-- ETNRATIV = that row's PENRATIV).
-- A login sees a proposal when its USUARIO row limits no level (USCODxxx NULL) or limits it to
-- the proposal's matriz/promotora/gerente/operador/loja (VW_PROPOSTA_USUARIO).
-- Status codes (TipoSituacaoProposta): CAD AND APR INT REP CAN PEN SIM LIB PAG TOT CCB.

-- Instalment plan of a proposal (SET_PARCELADO), 1:1 with PROPOSTA.
CREATE TABLE PROPOSTA_PARCELADO (
    PPNRPROP        INT          NOT NULL,
    PPVLRSOL        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PPVLRIOF        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PPVLRFIN        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PPQTDPARC       INT          NOT NULL DEFAULT 0,
    PPVLRPARC       DECIMAL(18,4) NOT NULL DEFAULT 0,
    PPVLRBRUTO      DECIMAL(18,4) NOT NULL DEFAULT 0,
    PPVLRLIQ        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PPVLRTC         DECIMAL(18,4) NOT NULL DEFAULT 0,
    PPVLRCMSS       DECIMAL(18,4) NOT NULL DEFAULT 0,
    PPTXCLAM        DECIMAL(18,8) NOT NULL DEFAULT 0,
    PPTXCLAA        DECIMAL(18,8) NOT NULL DEFAULT 0,
    PPTXAPAM        DECIMAL(18,8) NOT NULL DEFAULT 0,
    PPTXAPAA        DECIMAL(18,8) NOT NULL DEFAULT 0,
    PPTXNOMAM       DECIMAL(18,8) NOT NULL DEFAULT 0,
    PPTXNOMAA       DECIMAL(18,8) NOT NULL DEFAULT 0,
    PPTXCETAM       DECIMAL(18,8) NOT NULL DEFAULT 0,
    PPTXCETAA       DECIMAL(18,8) NOT NULL DEFAULT 0,
    PPIDTABFIN      INT          NOT NULL DEFAULT 0,
    PPTABELA        VARCHAR(20)  NULL,
    PPDT1VCTO       DATETIME     NOT NULL DEFAULT '1900-01-01 00:00:00',
    PPDTULTVCTO     DATETIME     NOT NULL DEFAULT '1900-01-01 00:00:00',
    PPDTALT         DATETIME     NULL,
    PRIMARY KEY (PPNRPROP)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Insurance product terms chosen for a proposal (JD_SP_PROPOSTA_SEGURO_INCLUIR_V1).
CREATE TABLE PROPOSTA_SEGURO (
    PSNRPROP        INT          NOT NULL,
    PSVALOR         DECIMAL(18,4) NOT NULL DEFAULT 0,
    PSRECORRENCIA   VARCHAR(5)   NULL,                   -- M mensal / A anual
    PSABATIMENTO    VARCHAR(5)   NULL,                   -- S segurado / C cliente
    PRIMARY KEY (PSNRPROP)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Value history: one snapshot of the proposal's values at registration and after each
-- change of limits (JD_SP_PROPOSTA_INCLUIR_V14, JD_SP_PROPOSTA_ATUALIZAR_LIMITES_V1).
CREATE TABLE PROPOSTA_HISTORICO (
    PHNRSEQ         INT NOT NULL AUTO_INCREMENT,
    PHNRPROP        INT          NOT NULL,
    PHVLRSOL        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PHVLRIOF        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PHVLRFIN        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PHVLRPARC       DECIMAL(18,4) NOT NULL DEFAULT 0,
    PHVLRBRUTO      DECIMAL(18,4) NOT NULL DEFAULT 0,
    PHVLRLIQ        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PHVLRSAQCOMP    DECIMAL(18,4) NOT NULL DEFAULT 0,
    PHVLRLIMSAQCOMP DECIMAL(18,4) NOT NULL DEFAULT 0,
    PHVLRLIMCOMPRA  DECIMAL(18,4) NOT NULL DEFAULT 0,
    PHTXCLAM        DECIMAL(18,8) NOT NULL DEFAULT 0,
    PHTXAPAM        DECIMAL(18,8) NOT NULL DEFAULT 0,
    PHTXAPAA        DECIMAL(18,8) NOT NULL DEFAULT 0,
    PHTXNOMAM       DECIMAL(18,8) NOT NULL DEFAULT 0,
    PHTXNOMAA       DECIMAL(18,8) NOT NULL DEFAULT 0,
    PHTXCETAM       DECIMAL(18,8) NOT NULL DEFAULT 0,
    PHTXCETAA       DECIMAL(18,8) NOT NULL DEFAULT 0,
    PHDT1VCTO       DATETIME     NOT NULL,
    PHDTULTVCTO     DATETIME     NOT NULL,
    PHTIPOCALCULOCONVENIO INT    NULL,
    PHDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PHUSUCAD        INT          NOT NULL DEFAULT 0,     -- USUARIO.USCODUSU
    PRIMARY KEY (PHNRSEQ),
    KEY IX_PROPHIST_PROP (PHNRPROP, PHNRSEQ)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Notes on a proposal. OBNRSEQ counts per proposal; OBVISUOBS 1 = internal note.
CREATE TABLE PROPOSTA_OBSERVACAO (
    OBNRPROP        INT          NOT NULL,
    OBNRSEQ         INT          NOT NULL,
    OBOBS           VARCHAR(4000) NULL,
    OBUSUCAD        INT          NOT NULL DEFAULT 0,     -- USUARIO.USCODUSU
    OBVISUOBS       INT          NOT NULL DEFAULT 0,
    OBDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (OBNRPROP, OBNRSEQ)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Analyst locks on a proposal, one per login.
CREATE TABLE PROPOSTA_BLOQUEIO (
    PBNRPROP        INT          NOT NULL,
    PBLOGIN         VARCHAR(50)  NOT NULL,
    PBCPF           VARCHAR(14)  NULL,
    PBNRATIV        INT          NOT NULL DEFAULT 0,
    PBDTBLOQ        DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (PBNRPROP, PBLOGIN)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Last workflow step of each proposal.
CREATE VIEW VW_PROPOSTA_ULTIMA AS
SELECT PE.* FROM PROPOSTA_ESTEIRA PE
WHERE PE.PENRSEQ = (SELECT MAX(X.PENRSEQ) FROM PROPOSTA_ESTEIRA X WHERE X.PENRPROP = PE.PENRPROP);

-- Proposals each login sees.
CREATE VIEW VW_PROPOSTA_USUARIO AS
SELECT U.USLOGIN AS VPUSLOGIN, P.PRNRPROP AS VPNRPROP
FROM USUARIO U
JOIN PROPOSTA P
  ON (U.USCODMAT  IS NULL OR U.USCODMAT  = P.PRCODMAT)
 AND (U.USCODPROM IS NULL OR U.USCODPROM = P.PRCODPROM)
 AND (U.USCODGER  IS NULL OR U.USCODGER  = P.PRCODGER)
 AND (U.USCODOPE  IS NULL OR U.USCODOPE  = P.PRCODOPE)
 AND (U.USCODLOJA IS NULL OR U.USCODLOJA = P.PRCODLOJA);

-- The 97 columns of PreencherDataSetProposta (SET_PROPOSTA) for every proposal; names of
-- the other entities come from joins, the payout data from PROPOSTA_BENEFICIARIO.
CREATE VIEW VW_PROPOSTA AS
SELECT P.PRNRPROP, P.PRTPPROP, P.PRCODCLI, P.PRCODPROP,
       COALESCE(C.CLTPFJ, '') AS CLTPFJ, C.CLCPF AS CLCPFCLI, C.CLNOMECLI, C.CLNRBENEF,
       COALESCE(C.CLDTNASC, '1900-01-01') AS CLDTNASC,
       P.PRVLRSOL, P.PRVLRIOF, P.PRVLRFIN, P.PRQTDPARC, P.PRVLRPARC, P.PRVLRBRUTO, P.PRVLRLIQ,
       P.PRVLRCOMPRA, P.PRVLRREFIN, P.PRVLRDSP, P.PRVLRTC, P.PRVLRCMSS, P.PRVLRANUID,
       P.PRVLRSAQCOMP, P.PRVLRTARIFA, P.PRVLRLIMSAQCOMP, P.PRVLRLIMCOMPRA, P.PRVLRRMCDSP,
       P.PRTXCLAM, P.PRTXCLAA, P.PRTXAPAM, P.PRTXAPAA, P.PRTXNOMAM, P.PRTXNOMAA, P.PRTXCETAM,
       P.PRTXCETAA, P.PRCOEFICIENTE, P.PRCODPRD, P.PRTPPROD, P.PRCODEST,
       P.PRCODBANCO, B.BCNOMEBANCO, P.PRCODMAT, MA.MANOMEMAT, P.PRCODPROM, PM.PRNOMEPROM,
       P.PRCODGER, G.GENOMEGER, P.PRCODOPE, O.OPNOMEOPE, P.PRCODLOJA, L.LONOMELOJA,
       P.PRCODEMPR, E.EMNOMEEMP, P.PRCODORGAO, OG.ORNOMEORG, P.PRCODSIND, S.SDNOMESIND,
       P.PRIDTABFIN, P.PRTABELA, T.TFNOMETAB, P.PRDT1VCTO, P.PRDTULTVCTO, P.PRNROPER,
       P.PRNROPEREXT, P.PROPERCONS, P.PRNRCARTAO, P.PRIDEXT, P.PRNRLOTE, P.PRIDKAPMUG,
       P.PRDTBASE, P.PRORIGEM, P.PRURLCCB, P.PRURLCCB2, P.PRADE, P.PRSEGURO, P.PRVLRSEGURADO,
       P.PRVLRSEGURO, P.PRIOFSEGURO, P.PRDTCAD, P.PRUSUCAD, P.PRCADBANCO,
       COALESCE(PB.PBTPBNF, '') AS PBTPBNF, PB.PBNOMEBNF, PB.PBCGC,
       COALESCE(PB.PBTPCONTA, 0) AS PBTPCONTA, PB.PBNRBCO, PB.PBNRAGE, PB.PBDVAGE, PB.PBNRCC,
       PB.PBDVCC, PB.PBNSU, PB.PBTRANSACTION, PB.PBIDEXT,
       COALESCE(PB.PBDTLIB, '1900-01-01') AS PBDTLIB,
       P.PRURLFORMALIZ, P.PRTIPOCALCULOCONVENIO, P.PRIDCCB
FROM PROPOSTA P
LEFT JOIN CLIENTE C ON C.CLCODCLI = P.PRCODCLI
LEFT JOIN BANCO B ON B.BCCODBANCO = P.PRCODBANCO
LEFT JOIN MATRIZ MA ON MA.MACODMAT = P.PRCODMAT
LEFT JOIN PROMOTORA PM ON PM.PRCODPROM = P.PRCODPROM
LEFT JOIN GERENTE G ON G.GECODGER = P.PRCODGER
LEFT JOIN OPERADOR O ON O.OPCODOPE = P.PRCODOPE
LEFT JOIN LOJA L ON L.LOCODLOJA = P.PRCODLOJA
LEFT JOIN EMPREGADOR E ON E.EMCODEMPR = P.PRCODEMPR
LEFT JOIN ORGAO OG ON OG.ORCODORG = P.PRCODORGAO
LEFT JOIN SINDICATO S ON S.SDCODSIND = P.PRCODSIND
LEFT JOIN TABFIN T ON T.TFIDTAB = P.PRIDTABFIN
LEFT JOIN PROPOSTA_BENEFICIARIO PB ON PB.PBNRPROP = P.PRNRPROP;

DELIMITER //

-- =========================================================================================
-- Register
-- =========================================================================================

-- Args 52, [51] out = new PRNRPROP. Hierarchy codes arrive as zero-padded strings ('' or NULL
-- = 0). Also creates the payout row (PROPOSTA_BENEFICIARIO) and the first value snapshot. The
-- product, its type and workflow are those the financing table offers for the proposal type
-- (TABFIN_PRODUTO, PRODUTO); 0 when it offers none.
CREATE PROCEDURE JD_SP_PROPOSTA_INCLUIR_V14(
    IN p_tipoproposta INT, IN p_codcliente INT, IN p_tipobeneficiario VARCHAR(5),
    IN p_database DATETIME, IN p_vlrsolicitado DECIMAL(18,4), IN p_vlriof DECIMAL(18,4),
    IN p_vlrfinanciado DECIMAL(18,4), IN p_qtdparcelas INT, IN p_vlrparcela DECIMAL(18,4),
    IN p_vlrbruto DECIMAL(18,4), IN p_vlrliquido DECIMAL(18,4), IN p_vlrcompra DECIMAL(18,4),
    IN p_vlrrefin DECIMAL(18,4), IN p_vlranuidade DECIMAL(18,4), IN p_vlrsaqcomp DECIMAL(18,4),
    IN p_vlrsaqrot DECIMAL(18,4), IN p_vlrtarifa DECIMAL(18,4), IN p_vlrlimsaqrot DECIMAL(18,4),
    IN p_vlrlimsaqcomp DECIMAL(18,4), IN p_vlrlimcompra DECIMAL(18,4),
    IN p_txclam DECIMAL(18,8), IN p_txclaa DECIMAL(18,8), IN p_txapam DECIMAL(18,8),
    IN p_txapaa DECIMAL(18,8), IN p_txnomam DECIMAL(18,8), IN p_txnomaa DECIMAL(18,8),
    IN p_txcetam DECIMAL(18,8), IN p_txcetaa DECIMAL(18,8),
    IN p_codmatriz VARCHAR(20), IN p_codpromotora VARCHAR(20), IN p_codgerente VARCHAR(20),
    IN p_codoperador VARCHAR(20), IN p_codloja VARCHAR(20), IN p_codempregador INT,
    IN p_codorgao INT, IN p_codsindicato INT, IN p_idtabfin INT, IN p_dt1vcto DATETIME,
    IN p_dtultvcto DATETIME, IN p_nrcontrato VARCHAR(30), IN p_codproponente INT,
    IN p_nrcartao VARCHAR(30), IN p_nrlote INT, IN p_origem VARCHAR(20), IN p_seguro CHAR(1),
    IN p_vlrsegurado DECIMAL(18,4), IN p_vlrseguro DECIMAL(18,4), IN p_iofseguro DECIMAL(18,4),
    IN p_codusuario INT, IN p_data DATETIME, IN p_vlrmargem DECIMAL(18,4),
    OUT p_nrproposta INT)
BEGIN
    INSERT INTO PROPOSTA (PRTPPROP, PRCODCLI, PRCODPROP, PRDTBASE, PRVLRSOL, PRVLRIOF, PRVLRFIN,
        PRQTDPARC, PRVLRPARC, PRVLRBRUTO, PRVLRLIQ, PRVLRCOMPRA, PRVLRREFIN, PRVLRANUID,
        PRVLRSAQCOMP, PRVLRSAQROT, PRVLRTARIFA, PRVLRLIMSAQROT, PRVLRLIMSAQCOMP, PRVLRLIMCOMPRA,
        PRVLRRMCDSP, PRTXCLAM, PRTXCLAA, PRTXAPAM, PRTXAPAA, PRTXNOMAM, PRTXNOMAA, PRTXCETAM,
        PRTXCETAA, PRCODMAT, PRCODPROM, PRCODGER, PRCODOPE, PRCODLOJA, PRCODEMPR, PRCODORGAO,
        PRCODSIND, PRIDTABFIN, PRTABELA, PRDT1VCTO, PRDTULTVCTO, PRNROPER, PRNRCARTAO, PRNRLOTE,
        PRORIGEM, PRSEGURO, PRVLRSEGURADO, PRVLRSEGURO, PRIOFSEGURO, PRDTCAD, PRUSUCAD, PRDTALT)
    VALUES (p_tipoproposta, p_codcliente, p_codproponente, p_database, p_vlrsolicitado, p_vlriof,
        p_vlrfinanciado, p_qtdparcelas, p_vlrparcela, p_vlrbruto, p_vlrliquido, p_vlrcompra,
        p_vlrrefin, p_vlranuidade, p_vlrsaqcomp, p_vlrsaqrot, p_vlrtarifa, p_vlrlimsaqrot,
        p_vlrlimsaqcomp, p_vlrlimcompra, p_vlrmargem, p_txclam, p_txclaa, p_txapam, p_txapaa,
        p_txnomam, p_txnomaa, p_txcetam, p_txcetaa,
        CAST(COALESCE(NULLIF(TRIM(p_codmatriz), ''), '0') AS INT),
        CAST(COALESCE(NULLIF(TRIM(p_codpromotora), ''), '0') AS INT),
        CAST(COALESCE(NULLIF(TRIM(p_codgerente), ''), '0') AS INT),
        CAST(COALESCE(NULLIF(TRIM(p_codoperador), ''), '0') AS INT),
        CAST(COALESCE(NULLIF(TRIM(p_codloja), ''), '0') AS INT),
        p_codempregador, p_codorgao, p_codsindicato, p_idtabfin,
        (SELECT TFCODTAB FROM TABFIN WHERE TFIDTAB = p_idtabfin),
        p_dt1vcto, p_dtultvcto, NULLIF(p_nrcontrato, ''), NULLIF(p_nrcartao, ''), p_nrlote,
        p_origem, p_seguro, p_vlrsegurado, p_vlrseguro, p_iofseguro, p_data, p_codusuario, p_data);

    SET p_nrproposta = LAST_INSERT_ID();

    UPDATE PROPOSTA P
    JOIN TABFIN_PRODUTO TP ON TP.TPIDTAB = P.PRIDTABFIN AND TP.TPTPPROP = P.PRTPPROP
    JOIN PRODUTO PR ON PR.PRCODPROD = TP.TPCODPROD
    SET P.PRCODPRD = PR.PRCODPROD, P.PRTPPROD = PR.PRTPPROD, P.PRCODEST = PR.PRCODEST
    WHERE P.PRNRPROP = p_nrproposta;

    INSERT INTO PROPOSTA_BENEFICIARIO (PBNRPROP, PBTPBNF) VALUES (p_nrproposta, COALESCE(p_tipobeneficiario, ''));

    INSERT INTO PROPOSTA_HISTORICO (PHNRPROP, PHVLRSOL, PHVLRIOF, PHVLRFIN, PHVLRPARC, PHVLRBRUTO,
        PHVLRLIQ, PHVLRSAQCOMP, PHVLRLIMSAQCOMP, PHVLRLIMCOMPRA, PHTXCLAM, PHTXAPAM, PHTXAPAA,
        PHTXNOMAM, PHTXNOMAA, PHTXCETAM, PHTXCETAA, PHDT1VCTO, PHDTULTVCTO, PHTIPOCALCULOCONVENIO,
        PHDTCAD, PHUSUCAD)
    SELECT PRNRPROP, PRVLRSOL, PRVLRIOF, PRVLRFIN, PRVLRPARC, PRVLRBRUTO, PRVLRLIQ, PRVLRSAQCOMP,
        PRVLRLIMSAQCOMP, PRVLRLIMCOMPRA, PRTXCLAM, PRTXAPAM, PRTXAPAA, PRTXNOMAM, PRTXNOMAA,
        PRTXCETAM, PRTXCETAA, PRDT1VCTO, PRDTULTVCTO, PRTIPOCALCULOCONVENIO, p_data, p_codusuario
    FROM PROPOSTA WHERE PRNRPROP = p_nrproposta;
END //

-- Args 8: a workflow step. The phase is the activity's (ESTEIRA_ATIVIDADE of the proposal's
-- workflow), 0 when the activity is not found.
CREATE PROCEDURE JD_SP_PROPOSTA_ESTEIRA_INCLUIR_V5(
    IN p_nrproposta INT, IN p_situacao VARCHAR(10), IN p_codmotivo INT, IN p_codusuario INT,
    IN p_nratividade INT, IN p_acao VARCHAR(10), IN p_processo VARCHAR(30), IN p_data DATETIME)
BEGIN
    INSERT INTO PROPOSTA_ESTEIRA (PENRPROP, PESITPROP, PECODMOTI, PEUSUCAD, PENRATIV, PEFASE,
        PEACAO, PEPROCESSO, PEDTSIT)
    VALUES (p_nrproposta, COALESCE(p_situacao, ''), COALESCE(p_codmotivo, 0), COALESCE(p_codusuario, 0),
        COALESCE(p_nratividade, 0),
        COALESCE((SELECT A.ETFASE FROM PROPOSTA P
                  JOIN ESTEIRA_ATIVIDADE A ON A.ETCODEST = P.PRCODEST AND A.ETNRATIV = p_nratividade
                  WHERE P.PRNRPROP = p_nrproposta), 0),
        COALESCE(p_acao, ''), COALESCE(p_processo, ''), p_data);
END //

-- =========================================================================================
-- Financial terms
-- =========================================================================================

-- Args 20.
CREATE PROCEDURE JD_SP_PROPOSTA_PARCELADO_INCLUIR_V5(
    IN p_nrproposta INT, IN p_vlrsolicitado DECIMAL(18,4), IN p_vlriof DECIMAL(18,4),
    IN p_vlrfinanciado DECIMAL(18,4), IN p_qtdparcelas INT, IN p_vlrparcela DECIMAL(18,4),
    IN p_vlrbruto DECIMAL(18,4), IN p_vlrtc DECIMAL(18,4), IN p_vlrliquido DECIMAL(18,4),
    IN p_dt1vcto DATETIME, IN p_dtultvcto DATETIME, IN p_txclam DECIMAL(18,8),
    IN p_txclaa DECIMAL(18,8), IN p_txapam DECIMAL(18,8), IN p_txapaa DECIMAL(18,8),
    IN p_txnomam DECIMAL(18,8), IN p_txnomaa DECIMAL(18,8), IN p_txcetam DECIMAL(18,8),
    IN p_txcetaa DECIMAL(18,8), IN p_idtabfin INT)
BEGIN
    INSERT INTO PROPOSTA_PARCELADO (PPNRPROP, PPVLRSOL, PPVLRIOF, PPVLRFIN, PPQTDPARC, PPVLRPARC,
        PPVLRBRUTO, PPVLRTC, PPVLRLIQ, PPDT1VCTO, PPDTULTVCTO, PPTXCLAM, PPTXCLAA, PPTXAPAM,
        PPTXAPAA, PPTXNOMAM, PPTXNOMAA, PPTXCETAM, PPTXCETAA, PPIDTABFIN, PPTABELA)
    VALUES (p_nrproposta, p_vlrsolicitado, p_vlriof, p_vlrfinanciado, p_qtdparcelas, p_vlrparcela,
        p_vlrbruto, p_vlrtc, p_vlrliquido, p_dt1vcto, p_dtultvcto, p_txclam, p_txclaa, p_txapam,
        p_txapaa, p_txnomam, p_txnomaa, p_txcetam, p_txcetaa, p_idtabfin,
        (SELECT TFCODTAB FROM TABFIN WHERE TFIDTAB = p_idtabfin));
END //

-- Args 17: annual rates only; the monthly ones are left as they are.
CREATE PROCEDURE JD_SP_PROPOSTA_PARCELADO_ATUALIZAR_V6(
    IN p_nrproposta INT, IN p_idtabfin INT, IN p_vlrsolicitado DECIMAL(18,4),
    IN p_vlriof DECIMAL(18,4), IN p_vlrfinanciado DECIMAL(18,4), IN p_vlrliquido DECIMAL(18,4),
    IN p_qtdparcelas INT, IN p_vlrparcela DECIMAL(18,4), IN p_vlrbruto DECIMAL(18,4),
    IN p_vlrtc DECIMAL(18,4), IN p_txclaa DECIMAL(18,8), IN p_txapaa DECIMAL(18,8),
    IN p_txnomaa DECIMAL(18,8), IN p_txcetaa DECIMAL(18,8), IN p_dt1vcto DATETIME,
    IN p_dtultvcto DATETIME, IN p_data DATETIME)
BEGIN
    UPDATE PROPOSTA_PARCELADO
       SET PPIDTABFIN = p_idtabfin, PPTABELA = (SELECT TFCODTAB FROM TABFIN WHERE TFIDTAB = p_idtabfin),
           PPVLRSOL = p_vlrsolicitado, PPVLRIOF = p_vlriof, PPVLRFIN = p_vlrfinanciado,
           PPVLRLIQ = p_vlrliquido, PPQTDPARC = p_qtdparcelas, PPVLRPARC = p_vlrparcela,
           PPVLRBRUTO = p_vlrbruto, PPVLRTC = p_vlrtc, PPTXCLAA = p_txclaa, PPTXAPAA = p_txapaa,
           PPTXNOMAA = p_txnomaa, PPTXCETAA = p_txcetaa, PPDT1VCTO = p_dt1vcto,
           PPDTULTVCTO = p_dtultvcto, PPDTALT = p_data
     WHERE PPNRPROP = p_nrproposta;
END //

-- Named call (@NRPROP).
CREATE PROCEDURE JD_SP_PROPOSTA_PARCELADO_CONSULTAR_V3(IN NRPROP INT)
BEGIN
    SELECT PPNRPROP, PPVLRSOL, PPVLRIOF, PPVLRFIN, PPQTDPARC, PPVLRPARC, PPVLRBRUTO, PPVLRLIQ,
           PPVLRTC, PPVLRCMSS, PPTXCLAM, PPTXCLAA, PPTXAPAM, PPTXAPAA, PPTXNOMAM, PPTXNOMAA,
           PPTXCETAM, PPTXCETAA, PPIDTABFIN, PPTABELA, PPDT1VCTO, PPDTULTVCTO
    FROM PROPOSTA_PARCELADO WHERE PPNRPROP = NRPROP;
END //

-- Args 12: new limits and values; a snapshot of the result goes to the value history.
CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_LIMITES_V1(
    IN p_nrproposta INT, IN p_vlrsolicitado DECIMAL(18,4), IN p_vlrparcela DECIMAL(18,4),
    IN p_vlranuidade DECIMAL(18,4), IN p_vlrsaqcomp DECIMAL(18,4), IN p_vlrsaqrot DECIMAL(18,4),
    IN p_vlrtarifa DECIMAL(18,4), IN p_vlrlimsaqrot DECIMAL(18,4),
    IN p_vlrlimsaqcomp DECIMAL(18,4), IN p_vlrlimcompra DECIMAL(18,4), IN p_codusuario INT,
    IN p_data DATETIME)
BEGIN
    UPDATE PROPOSTA
       SET PRVLRSOL = p_vlrsolicitado, PRVLRPARC = p_vlrparcela, PRVLRANUID = p_vlranuidade,
           PRVLRSAQCOMP = p_vlrsaqcomp, PRVLRSAQROT = p_vlrsaqrot, PRVLRTARIFA = p_vlrtarifa,
           PRVLRLIMSAQROT = p_vlrlimsaqrot, PRVLRLIMSAQCOMP = p_vlrlimsaqcomp,
           PRVLRLIMCOMPRA = p_vlrlimcompra, PRUSUALT = p_codusuario, PRDTALT = p_data
     WHERE PRNRPROP = p_nrproposta;

    INSERT INTO PROPOSTA_HISTORICO (PHNRPROP, PHVLRSOL, PHVLRIOF, PHVLRFIN, PHVLRPARC, PHVLRBRUTO,
        PHVLRLIQ, PHVLRSAQCOMP, PHVLRLIMSAQCOMP, PHVLRLIMCOMPRA, PHTXCLAM, PHTXAPAM, PHTXAPAA,
        PHTXNOMAM, PHTXNOMAA, PHTXCETAM, PHTXCETAA, PHDT1VCTO, PHDTULTVCTO, PHTIPOCALCULOCONVENIO,
        PHDTCAD, PHUSUCAD)
    SELECT PRNRPROP, PRVLRSOL, PRVLRIOF, PRVLRFIN, PRVLRPARC, PRVLRBRUTO, PRVLRLIQ, PRVLRSAQCOMP,
        PRVLRLIMSAQCOMP, PRVLRLIMCOMPRA, PRTXCLAM, PRTXAPAM, PRTXAPAA, PRTXNOMAM, PRTXNOMAA,
        PRTXCETAM, PRTXCETAA, PRDT1VCTO, PRDTULTVCTO, PRTIPOCALCULOCONVENIO, p_data, p_codusuario
    FROM PROPOSTA WHERE PRNRPROP = p_nrproposta;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_DTBASE_ATUALIZAR(IN p_nrproposta INT, IN p_database DATETIME)
BEGIN
    UPDATE PROPOSTA SET PRDTBASE = p_database WHERE PRNRPROP = p_nrproposta;
END //

-- =========================================================================================
-- Insurance
-- =========================================================================================

-- Args 4: the insurance product terms of the proposal (one row; a new call replaces it).
CREATE PROCEDURE JD_SP_PROPOSTA_SEGURO_INCLUIR_V1(
    IN p_nrproposta INT, IN p_valor DECIMAL(18,4), IN p_recorrencia VARCHAR(5),
    IN p_abatimento VARCHAR(5))
BEGIN
    INSERT INTO PROPOSTA_SEGURO (PSNRPROP, PSVALOR, PSRECORRENCIA, PSABATIMENTO)
    VALUES (p_nrproposta, p_valor, p_recorrencia, p_abatimento)
    ON DUPLICATE KEY UPDATE PSVALOR = p_valor, PSRECORRENCIA = p_recorrencia, PSABATIMENTO = p_abatimento;
END //

-- Args 5: the proposal's insurance flag (S/N) and amounts.
CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_SEGURO(
    IN p_nrproposta INT, IN p_seguro CHAR(1), IN p_vlrsegurado DECIMAL(18,4),
    IN p_vlrseguro DECIMAL(18,4), IN p_iofseguro DECIMAL(18,4))
BEGIN
    UPDATE PROPOSTA SET PRSEGURO = p_seguro, PRVLRSEGURADO = p_vlrsegurado,
           PRVLRSEGURO = p_vlrseguro, PRIOFSEGURO = p_iofseguro
     WHERE PRNRPROP = p_nrproposta;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_SEGURO_CONSULTAR_V1(IN p_nrproposta INT)
BEGIN
    SELECT PSNRPROP, PSVALOR, PSRECORRENCIA, PSABATIMENTO FROM PROPOSTA_SEGURO WHERE PSNRPROP = p_nrproposta;
END //

-- =========================================================================================
-- Single identifiers
-- =========================================================================================

CREATE PROCEDURE JD_SP_PROPOSTA_VINCULAR_CLIENTE(IN p_nrproposta INT, IN p_codcliente INT)
BEGIN
    UPDATE PROPOSTA SET PRCODCLI = p_codcliente WHERE PRNRPROP = p_nrproposta;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_CODCONVEMPR(IN p_nrproposta INT, IN p_codconvenio VARCHAR(50))
BEGIN
    UPDATE PROPOSTA SET PRCODCONVEMPR = p_codconvenio WHERE PRNRPROP = p_nrproposta;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_ORIGENS(
    IN p_nrproposta INT, IN p_codorgao INT, IN p_codusuario INT, IN p_data DATETIME)
BEGIN
    UPDATE PROPOSTA SET PRCODORGAO = p_codorgao, PRUSUALT = p_codusuario, PRDTALT = p_data
     WHERE PRNRPROP = p_nrproposta;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_NROPER(IN p_nrproposta INT, IN p_nroper VARCHAR(30))
BEGIN
    UPDATE PROPOSTA SET PRNROPER = p_nroper WHERE PRNRPROP = p_nrproposta;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_NROPEREXT(IN p_nrproposta INT, IN p_nroperext VARCHAR(50))
BEGIN
    UPDATE PROPOSTA SET PRNROPEREXT = p_nroperext WHERE PRNRPROP = p_nrproposta;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_NRLOTE(IN p_nrproposta INT, IN p_nrlote INT)
BEGIN
    UPDATE PROPOSTA SET PRNRLOTE = p_nrlote WHERE PRNRPROP = p_nrproposta;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_IDEXT(IN p_nrproposta INT, IN p_idext VARCHAR(100))
BEGIN
    UPDATE PROPOSTA SET PRIDEXT = p_idext WHERE PRNRPROP = p_nrproposta;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_OPERCONS_V2(IN p_nrproposta INT, IN p_opercons VARCHAR(50))
BEGIN
    UPDATE PROPOSTA SET PROPERCONS = p_opercons WHERE PRNRPROP = p_nrproposta;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_ADE_V2(IN p_nrproposta INT, IN p_ade VARCHAR(50))
BEGIN
    UPDATE PROPOSTA SET PRADE = p_ade WHERE PRNRPROP = p_nrproposta;
END //

-- =========================================================================================
-- Workflow steps
-- =========================================================================================

-- Args 1: every step of the proposal, oldest first (SET_SITUACAO). The action codes of the
-- step's activity are single characters (' ' when the activity has none).
CREATE PROCEDURE JD_SP_PROPOSTA_ESTEIRA_CONSULTAR_V4(IN p_nrproposta INT)
BEGIN
    SELECT PE.PENRPROP, PE.PENRSEQ, PE.PESITPROP, PE.PEDTSIT, PE.PEUSUCAD, U.USLOGIN,
           PE.PECODMOTI, MR.MRDESCRICAO, PE.PENRATIV, PE.PEFASE, PE.PEACAO,
           A.ETDESCRICAO, COALESCE(A.ETRETFLUXO, 0) AS ETRETFLUXO,
           COALESCE(A.ETAPRCNS, 'N') AS ETAPRCNS,
           COALESCE(NULLIF(A.ETTPACAO, ''), ' ') AS ETTPACAO,
           COALESCE(NULLIF(A.ETTPACAOPEN, ''), ' ') AS ETTPACAOPEN,
           COALESCE(NULLIF(A.ETTPACAOREP, ''), ' ') AS ETTPACAOREP
    FROM PROPOSTA_ESTEIRA PE
    JOIN PROPOSTA P ON P.PRNRPROP = PE.PENRPROP
    LEFT JOIN USUARIO U ON U.USCODUSU = PE.PEUSUCAD
    LEFT JOIN MOTIVO_RECUSA MR ON MR.MRCODMOTI = PE.PECODMOTI
    LEFT JOIN ESTEIRA_ATIVIDADE A ON A.ETCODEST = P.PRCODEST AND A.ETNRATIV = PE.PENRATIV
    WHERE PE.PENRPROP = p_nrproposta
    ORDER BY PE.PENRSEQ;
END //

-- Args 1: the activity the proposal is at now (SET_ATIVIDADE), from its last step.
CREATE PROCEDURE JD_SP_ESTEIRA_PROPOSTA_CONSULTAR_V8(IN p_nrproposta INT)
BEGIN
    SELECT A.ETCODEST, A.ETNRATIV, A.ETDESCRICAO, A.ETFASE, A.ETPROCESSO, A.ETTPACAO, A.ETNRAPR,
           A.ETNRAPRF, A.ETSITAPR, A.ETTPACAOREP, A.ETNRREP, A.ETSITREP, A.ETTPACAOPEN, A.ETNRPEN,
           A.ETSITPEN, A.ETCNSFASE, A.ETCNSALC, A.ETAPRCNS, A.ETRETFLUXO, A.ETPROCESSAEMLOTE,
           A.ETMAXHORAAPROVACAO
    FROM PROPOSTA P
    JOIN VW_PROPOSTA_ULTIMA UL ON UL.PENRPROP = P.PRNRPROP
    JOIN ESTEIRA_ATIVIDADE A ON A.ETCODEST = P.PRCODEST AND A.ETNRATIV = UL.PENRATIV
    WHERE P.PRNRPROP = p_nrproposta;
END //

-- Args 3: approves the current step: a new step at the activity's approval target
-- (ETNRAPR) with its approval status (ETSITAPR), action APR and the target's process.
-- Nothing happens when the proposal has no current activity.
CREATE PROCEDURE JD_SP_PROPOSTA_ESTEIRA_APROVAR_V4(IN p_nrproposta INT, IN p_codusuario INT, IN p_data DATETIME)
BEGIN
    INSERT INTO PROPOSTA_ESTEIRA (PENRPROP, PESITPROP, PECODMOTI, PEUSUCAD, PENRATIV, PEFASE,
        PEACAO, PEPROCESSO, PEDTSIT)
    SELECT P.PRNRPROP, A.ETSITAPR, 0, p_codusuario, A.ETNRAPR, COALESCE(D.ETFASE, 0), 'APR',
           COALESCE(D.ETPROCESSO, ''), p_data
    FROM PROPOSTA P
    JOIN VW_PROPOSTA_ULTIMA UL ON UL.PENRPROP = P.PRNRPROP
    JOIN ESTEIRA_ATIVIDADE A ON A.ETCODEST = P.PRCODEST AND A.ETNRATIV = UL.PENRATIV
    LEFT JOIN ESTEIRA_ATIVIDADE D ON D.ETCODEST = P.PRCODEST AND D.ETNRATIV = A.ETNRAPR
    WHERE P.PRNRPROP = p_nrproposta;
END //

-- Args 4: returns the flow to an earlier step (PENRSEQ): a new step with that step's status,
-- activity and phase, action RET, by the given user.
CREATE PROCEDURE JD_SP_PROPOSTA_ESTEIRA_RETORNARFLUXO_V4(
    IN p_nrproposta INT, IN p_nrsequencial INT, IN p_codusuario INT, IN p_data DATETIME)
BEGIN
    INSERT INTO PROPOSTA_ESTEIRA (PENRPROP, PESITPROP, PECODMOTI, PEUSUCAD, PENRATIV, PEFASE,
        PEACAO, PEPROCESSO, PEDTSIT)
    SELECT PENRPROP, PESITPROP, 0, p_codusuario, PENRATIV, PEFASE, 'RET', PEPROCESSO, p_data
    FROM PROPOSTA_ESTEIRA
    WHERE PENRPROP = p_nrproposta AND PENRSEQ = p_nrsequencial;
END //

-- =========================================================================================
-- Notes
-- =========================================================================================

-- Named call (@NRPROP, @OBS, @USUCAD, @VISUOBS, @DATAEHORA).
CREATE PROCEDURE JD_SP_PROPOSTA_OBSERVACAO_INCLUIR(
    IN NRPROP INT, IN OBS VARCHAR(4000), IN USUCAD INT, IN VISUOBS INT, IN DATAEHORA DATETIME)
BEGIN
    INSERT INTO PROPOSTA_OBSERVACAO (OBNRPROP, OBNRSEQ, OBOBS, OBUSUCAD, OBVISUOBS, OBDTCAD)
    SELECT NRPROP, COALESCE(MAX(OBNRSEQ), 0) + 1, OBS, USUCAD, COALESCE(VISUOBS, 0),
           COALESCE(DATAEHORA, NOW())
    FROM PROPOSTA_OBSERVACAO WHERE OBNRPROP = NRPROP;
END //

-- Args 2: the notes of the proposal, oldest first. Internal notes (OBVISUOBS 1) come back
-- only for a user whose USUARIO row limits no level of the hierarchy (an in-house user).
CREATE PROCEDURE JD_SP_PROPOSTA_OBSERVACAO_CONSULTAR(IN p_nrproposta INT, IN p_codusuario INT)
BEGIN
    DECLARE v_interno INT DEFAULT 0;
    SELECT COUNT(*) INTO v_interno FROM USUARIO
     WHERE USCODUSU = p_codusuario AND USCODMAT IS NULL AND USCODPROM IS NULL
       AND USCODGER IS NULL AND USCODOPE IS NULL AND USCODLOJA IS NULL;

    SELECT O.OBNRPROP, O.OBNRSEQ, O.OBOBS, O.OBDTCAD, O.OBUSUCAD, O.OBVISUOBS, U.USLOGIN
    FROM PROPOSTA_OBSERVACAO O
    LEFT JOIN USUARIO U ON U.USCODUSU = O.OBUSUCAD
    WHERE O.OBNRPROP = p_nrproposta AND (O.OBVISUOBS = 0 OR v_interno > 0)
    ORDER BY O.OBNRSEQ;
END //

-- =========================================================================================
-- Locks
-- =========================================================================================

-- Args 5. A login locking the proposal again renews its lock.
CREATE PROCEDURE JD_SP_PROPOSTA_BLOQUEIO_INCLUIR(
    IN p_nrproposta INT, IN p_cpf VARCHAR(14), IN p_login VARCHAR(50), IN p_nratividade INT,
    IN p_data DATETIME)
BEGIN
    INSERT INTO PROPOSTA_BLOQUEIO (PBNRPROP, PBLOGIN, PBCPF, PBNRATIV, PBDTBLOQ)
    VALUES (p_nrproposta, p_login, p_cpf, p_nratividade, p_data)
    ON DUPLICATE KEY UPDATE PBCPF = p_cpf, PBNRATIV = p_nratividade, PBDTBLOQ = p_data;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_BLOQUEIO_EXCLUIR_V2(IN p_nrproposta INT, IN p_login VARCHAR(50))
BEGIN
    DELETE FROM PROPOSTA_BLOQUEIO WHERE PBNRPROP = p_nrproposta AND PBLOGIN = p_login;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_BLOQUEIO_CONSULTAR(IN p_nrproposta INT)
BEGIN
    SELECT B.PBNRPROP, B.PBCPF, B.PBLOGIN, B.PBDTBLOQ, B.PBNRATIV, A.ETDESCRICAO
    FROM PROPOSTA_BLOQUEIO B
    JOIN PROPOSTA P ON P.PRNRPROP = B.PBNRPROP
    LEFT JOIN ESTEIRA_ATIVIDADE A ON A.ETCODEST = P.PRCODEST AND A.ETNRATIV = B.PBNRATIV
    WHERE B.PBNRPROP = p_nrproposta
    ORDER BY B.PBDTBLOQ, B.PBLOGIN;
END //

-- =========================================================================================
-- Work queue and quick help
-- =========================================================================================

-- Args 23. Filters: 0 / '' / NULL = no filter; dates before 1901 (DateTime.MinValue) = no
-- filter; p_tipoproposta 0 (NaoDefinido) = all; status '' or 'TOT' = all; only proposals
-- the login sees. Flag 'N': rows [p_startrow, p_startrow + p_maxrows) by proposal number
-- (p_maxrows 0 = all); 'S': p_total = count.
CREATE PROCEDURE JD_SP_PROPOSTA_CONSULTAR_ESTEIRA_CARTAO_V13(
    IN p_login VARCHAR(50), IN p_dtinicio DATETIME, IN p_dtfim DATETIME, IN p_codproduto INT,
    IN p_tipoproposta INT, IN p_nrproposta INT, IN p_cpf VARCHAR(14), IN p_nome VARCHAR(200),
    IN p_codmatriz INT, IN p_codpromotora INT, IN p_codgerente INT, IN p_codoperador INT,
    IN p_codloja INT, IN p_codempregador VARCHAR(20), IN p_situacao VARCHAR(10),
    IN p_fase VARCHAR(10), IN p_codesteira INT, IN p_nratividade VARCHAR(10),
    IN p_dtvctoboleto DATETIME, IN p_contar CHAR(1), IN p_startrow INT, IN p_maxrows INT,
    OUT p_total INT)
BEGIN
    DECLARE v_qtd BIGINT UNSIGNED DEFAULT IF(p_maxrows > 0, p_maxrows, 18446744073709551615);
    DROP TEMPORARY TABLE IF EXISTS TMP_PROP_ESTEIRA;
    CREATE TEMPORARY TABLE TMP_PROP_ESTEIRA AS
    SELECT P.PRNRPROP, P.PRNROPER, P.PRNROPEREXT, P.PRCODCLI, P.PRCODPROP,
           C.CLNOMECLI AS PCNOMECLI, C.CLCPF AS PCCPF, C.CLNRBENEF AS PCNRBENEF,
           P.PRVLRSOL, COALESCE(PP.PPVLRSOL, 0) AS PPVLRSOLCLI, P.PRVLRFIN, P.PRVLRSAQ,
           COALESCE(PP.PPVLRPARC, 0) AS PPVLRPARC, COALESCE(PP.PPQTDPARC, 0) AS PPQTDPARC,
           P.PRQTDPARC, P.PRVLRPARC, UL.PESITPROP AS PSSITPROP, P.PRDTCAD, P.PRDTALT,
           U.USLOGIN, U.USNOMEUSU, UL.PENRATIV AS PSNRATIV, A.ETDESCRICAO,
           COALESCE(A.ETFASE, 0) AS ETFASE, COALESCE(A.ETPROCESSO, '') AS ETPROCESSO,
           E.EMNOMEEMP, PM.PRNOMEPROM, P.PRTPPROP, P.PRTPPROD, PR.PRNOMEPROD,
           IF(EXISTS (SELECT 1 FROM PROPOSTA_BLOQUEIO B WHERE B.PBNRPROP = P.PRNRPROP), 'SIM', 'NAO') AS PROPBLOQUEIO,
           COALESCE((SELECT MIN(T.PTDTVCTOBOL) FROM PROPOSTA_TRANSFER T WHERE T.PTNRPROP = P.PRNRPROP),
                    '1900-01-01') AS DT1VCTOBOLETO,
           P.PRURLFORMALIZ
    FROM PROPOSTA P
    JOIN VW_PROPOSTA_USUARIO V ON V.VPNRPROP = P.PRNRPROP AND V.VPUSLOGIN = p_login
    JOIN VW_PROPOSTA_ULTIMA UL ON UL.PENRPROP = P.PRNRPROP
    LEFT JOIN CLIENTE C ON C.CLCODCLI = P.PRCODCLI
    LEFT JOIN PROPOSTA_PARCELADO PP ON PP.PPNRPROP = P.PRNRPROP
    LEFT JOIN USUARIO U ON U.USCODUSU = P.PRUSUCAD
    LEFT JOIN ESTEIRA_ATIVIDADE A ON A.ETCODEST = P.PRCODEST AND A.ETNRATIV = UL.PENRATIV
    LEFT JOIN EMPREGADOR E ON E.EMCODEMPR = P.PRCODEMPR
    LEFT JOIN PROMOTORA PM ON PM.PRCODPROM = P.PRCODPROM
    LEFT JOIN PRODUTO PR ON PR.PRCODPROD = P.PRCODPRD
    WHERE (p_dtinicio IS NULL OR p_dtinicio < '1901-01-01' OR DATE(P.PRDTCAD) >= DATE(p_dtinicio))
      AND (p_dtfim IS NULL OR p_dtfim < '1901-01-01' OR DATE(P.PRDTCAD) <= DATE(p_dtfim))
      AND (IFNULL(p_codproduto, 0) = 0 OR P.PRCODPRD = p_codproduto)
      AND (IFNULL(p_tipoproposta, 0) = 0 OR P.PRTPPROP = p_tipoproposta)
      AND (IFNULL(p_nrproposta, 0) = 0 OR P.PRNRPROP = p_nrproposta)
      AND (IFNULL(p_cpf, '') = '' OR C.CLCPF = p_cpf)
      AND (IFNULL(p_nome, '') = '' OR C.CLNOMECLI LIKE CONCAT('%', p_nome, '%'))
      AND (IFNULL(p_codmatriz, 0) = 0 OR P.PRCODMAT = p_codmatriz)
      AND (IFNULL(p_codpromotora, 0) = 0 OR P.PRCODPROM = p_codpromotora)
      AND (IFNULL(p_codgerente, 0) = 0 OR P.PRCODGER = p_codgerente)
      AND (IFNULL(p_codoperador, 0) = 0 OR P.PRCODOPE = p_codoperador)
      AND (IFNULL(p_codloja, 0) = 0 OR P.PRCODLOJA = p_codloja)
      AND (IFNULL(p_codempregador, '') IN ('', '0') OR P.PRCODEMPR = CAST(p_codempregador AS INT))
      AND (IFNULL(p_situacao, '') IN ('', 'TOT') OR UL.PESITPROP = p_situacao)
      AND (IFNULL(p_fase, '') = '' OR A.ETFASE = CAST(p_fase AS INT))
      AND (IFNULL(p_codesteira, 0) = 0 OR P.PRCODEST = p_codesteira)
      AND (IFNULL(p_nratividade, '') = '' OR UL.PENRATIV = CAST(p_nratividade AS INT));

    IF NOT (p_dtvctoboleto IS NULL OR p_dtvctoboleto < '1901-01-01') THEN
        DELETE FROM TMP_PROP_ESTEIRA WHERE DATE(DT1VCTOBOLETO) <> DATE(p_dtvctoboleto);
    END IF;

    SET p_total = (SELECT COUNT(*) FROM TMP_PROP_ESTEIRA);
    IF p_contar <> 'S' THEN
        SELECT * FROM TMP_PROP_ESTEIRA ORDER BY PRNRPROP LIMIT p_startrow, v_qtd;
    END IF;
    DROP TEMPORARY TABLE TMP_PROP_ESTEIRA;
END //

-- Args 5: quick help lookup among the proposals the login sees: every filter given must
-- match (name by part); none given = all of them. Raw rows for the caller.
CREATE PROCEDURE JD_SP_PROPOSTA_CONSULTAR_AJUDA_V1(
    IN p_login VARCHAR(50), IN p_cpf VARCHAR(14), IN p_nome VARCHAR(200),
    IN p_nroper VARCHAR(30), IN p_nroperext VARCHAR(50))
BEGIN
    SELECT P.PRNRPROP, C.CLCPF, C.CLNOMECLI, P.PRNROPER, P.PRNROPEREXT, UL.PESITPROP, P.PRDTCAD
    FROM PROPOSTA P
    JOIN VW_PROPOSTA_USUARIO V ON V.VPNRPROP = P.PRNRPROP AND V.VPUSLOGIN = p_login
    LEFT JOIN CLIENTE C ON C.CLCODCLI = P.PRCODCLI
    LEFT JOIN VW_PROPOSTA_ULTIMA UL ON UL.PENRPROP = P.PRNRPROP
    WHERE (IFNULL(p_cpf, '') = '' OR C.CLCPF = p_cpf)
      AND (IFNULL(p_nome, '') = '' OR C.CLNOMECLI LIKE CONCAT('%', p_nome, '%'))
      AND (IFNULL(p_nroper, '') = '' OR P.PRNROPER = p_nroper)
      AND (IFNULL(p_nroperext, '') = '' OR P.PRNROPEREXT = p_nroperext)
    ORDER BY P.PRNRPROP;
END //

-- =========================================================================================
-- Reads by key (SET_PROPOSTA from VW_PROPOSTA) and sub-records
-- =========================================================================================

CREATE PROCEDURE JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_V17(IN p_nrproposta INT)
BEGIN
    SELECT * FROM VW_PROPOSTA WHERE PRNRPROP = p_nrproposta;
END //

-- Args 2: the proposal only when the login sees it.
CREATE PROCEDURE JD_SP_PROPOSTA_CONSULTAR_USUARIO_V21(IN p_nrproposta INT, IN p_login VARCHAR(50))
BEGIN
    SELECT VP.* FROM VW_PROPOSTA VP
    JOIN VW_PROPOSTA_USUARIO V ON V.VPNRPROP = VP.PRNRPROP AND V.VPUSLOGIN = p_login
    WHERE VP.PRNRPROP = p_nrproposta;
END //

-- Named call (@IDKAPMUG).
CREATE PROCEDURE JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_KAPMUG_V17(IN IDKAPMUG VARCHAR(100))
BEGIN
    SELECT * FROM VW_PROPOSTA WHERE PRIDKAPMUG = IDKAPMUG ORDER BY PRNRPROP;
END //

-- Named call (@IDEXT).
CREATE PROCEDURE JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_IDEXT_V15(IN IDEXT VARCHAR(100))
BEGIN
    SELECT * FROM VW_PROPOSTA WHERE PRIDEXT = IDEXT ORDER BY PRNRPROP;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_CONTRATO_V18(IN p_nroper VARCHAR(30))
BEGIN
    SELECT * FROM VW_PROPOSTA WHERE PRNROPER = p_nroper ORDER BY PRNRPROP;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_NRCARTAO_V7(IN p_nrcartao VARCHAR(30))
BEGIN
    SELECT * FROM VW_PROPOSTA WHERE PRNRCARTAO = p_nrcartao ORDER BY PRNRPROP;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_CPF_V16(IN p_cpf VARCHAR(14))
BEGIN
    SELECT * FROM VW_PROPOSTA WHERE CLCPFCLI = p_cpf ORDER BY PRNRPROP;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_NRLOTE_V12(IN p_nrlote INT)
BEGIN
    SELECT * FROM VW_PROPOSTA WHERE PRNRLOTE = p_nrlote ORDER BY PRNRPROP;
END //

-- Args 1: the debt-purchase transfers (SET_TRANSFER); PTCODHISTLIB is the release history
-- code, NULL when none (0).
CREATE PROCEDURE JD_SP_PROPOSTA_TRANSFER_CONSULTAR_V4(IN p_nrproposta INT)
BEGIN
    SELECT PTNRPROP, PTNRLIB, PTNRBCO, PTNRCONTR, PTVLRPMT, PTLNHDIG, PTDTVCTOBOL, PTVLRBOL,
           PTCODDESC, PTPRAZO, PTCODLIB, PTCCBCO, PTCCAGE, PTCCNRCC, PTCCDVCC,
           NULLIF(PTCODLIB, 0) AS PTCODHISTLIB
    FROM PROPOSTA_TRANSFER WHERE PTNRPROP = p_nrproposta
    ORDER BY PTNRLIB;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_REFIN_CONSULTAR(IN p_nrproposta INT)
BEGIN
    SELECT PRCODCLI, PRCPF, PRMATRICULA, PRNROPER, PRSALDO, PRVLRPARC, PRQTDPARC, PRQTDPARCAVN,
           PRQTDPARCVCD, PRQTDPARCAB
    FROM PROPOSTA_REFIN WHERE PRNRPROP = p_nrproposta
    ORDER BY PRNROPER;
END //

CREATE PROCEDURE JD_SP_PROPOSTA_REFIN_PARCELAS_CONSULTAR(IN p_nrproposta INT, IN p_nroper VARCHAR(50))
BEGIN
    SELECT PPNROPER, PPNRPARC, PPVLRPARC, PPSLDPARC, PPDTVCTO, PPVLRCONF
    FROM PROPOSTA_REFIN_PARCELAS WHERE PPNRPROP = p_nrproposta AND PPNROPER = p_nroper
    ORDER BY PPNRPARC;
END //

-- Args 1: the value history, oldest first.
CREATE PROCEDURE JD_SP_PROPOSTA_HISTORICO_CONSULTAR_V2(IN p_nrproposta INT)
BEGIN
    SELECT H.PHNRPROP, H.PHVLRSOL, H.PHVLRIOF, H.PHVLRFIN, H.PHVLRPARC, H.PHVLRBRUTO, H.PHVLRLIQ,
           H.PHVLRSAQCOMP, H.PHVLRLIMSAQCOMP, H.PHVLRLIMCOMPRA, H.PHTXCLAM, H.PHTXAPAM,
           H.PHTXAPAA, H.PHTXNOMAM, H.PHTXNOMAA, H.PHTXCETAM, H.PHTXCETAA, H.PHDT1VCTO,
           H.PHDTULTVCTO, H.PHDTCAD, H.PHUSUCAD, U.USLOGIN, H.PHTIPOCALCULOCONVENIO
    FROM PROPOSTA_HISTORICO H
    LEFT JOIN USUARIO U ON U.USCODUSU = H.PHUSUCAD
    WHERE H.PHNRPROP = p_nrproposta
    ORDER BY H.PHNRSEQ;
END //

-- =========================================================================================
-- Eligibility, duplicates, risk
-- =========================================================================================

-- Args 3 (CPF, matricula, status code): the CPF's proposals (matricula '' = any; status
-- 'TOT' or '' = any current status) with their product and their operation's liquidation
-- date ('1900-01-01' = open, also when no operation exists yet).
CREATE PROCEDURE JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_ESTEIRA_V10(
    IN p_cpf VARCHAR(14), IN p_matricula VARCHAR(30), IN p_situacao VARCHAR(10))
BEGIN
    SELECT COALESCE(OP.OPDTLIQ, '1900-01-01') AS OPDTLIQ, P.PRNRPROP, C.CLCPF, C.CLNOMECLI,
           C.CLNRBENEF, C.CLDTNASC, P.PRCODEMPR, P.PRCODORGAO, P.PRDTBASE, P.PRVLRPARC, P.PRTPPROP,
           P.PRCODPRD
    FROM PROPOSTA P
    JOIN CLIENTE C ON C.CLCODCLI = P.PRCODCLI
    LEFT JOIN VW_PROPOSTA_ULTIMA UL ON UL.PENRPROP = P.PRNRPROP
    LEFT JOIN OPERACAO OP ON OP.OPNRPROP = P.PRNRPROP
    WHERE C.CLCPF = p_cpf
      AND (IFNULL(p_matricula, '') = '' OR C.CLNRBENEF = p_matricula)
      AND (IFNULL(p_situacao, '') IN ('', 'TOT') OR UL.PESITPROP = p_situacao)
    ORDER BY P.PRNRPROP;
END //

-- Args 1: the CPF's proposals still in progress (current status CAD, AND, APR, PEN or CCB).
CREATE PROCEDURE JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_ANDAMENTO_CPF_V4(IN p_cpf VARCHAR(14))
BEGIN
    SELECT P.PRNRPROP, UL.PESITPROP
    FROM PROPOSTA P
    JOIN CLIENTE C ON C.CLCODCLI = P.PRCODCLI
    JOIN VW_PROPOSTA_ULTIMA UL ON UL.PENRPROP = P.PRNRPROP
    WHERE C.CLCPF = p_cpf AND UL.PESITPROP IN ('CAD', 'AND', 'APR', 'PEN', 'CCB')
    ORDER BY P.PRNRPROP;
END //

-- Args 1: a row when the proposal has been integrated (a step with status INT).
CREATE PROCEDURE JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_INTEGRADA_V1(IN p_nrproposta INT)
BEGIN
    SELECT PENRPROP, MIN(PEDTSIT) AS PEDTSIT
    FROM PROPOSTA_ESTEIRA WHERE PENRPROP = p_nrproposta AND PESITPROP = 'INT'
    GROUP BY PENRPROP;
END //

-- Args 1: the CPF's integrated proposals (a step with status INT) that carry insurance.
CREATE PROCEDURE JD_SP_PROPOSTA_CONSULTAR_SEGURO_PROPINTEGRADA_V1(IN p_cpf VARCHAR(14))
BEGIN
    SELECT P.PRNRPROP
    FROM PROPOSTA P
    JOIN CLIENTE C ON C.CLCODCLI = P.PRCODCLI
    WHERE C.CLCPF = p_cpf AND P.PRSEGURO = 'S'
      AND EXISTS (SELECT 1 FROM PROPOSTA_ESTEIRA PE WHERE PE.PENRPROP = P.PRNRPROP AND PE.PESITPROP = 'INT')
    ORDER BY P.PRNRPROP;
END //

-- Args 3 (CPF, flag, out count): the CPF's exposure, i.e. proposals whose current status is
-- INT, LIB or PAG and whose operation is not liquidated. Flag 'N': the rows; 'S': p_total.
CREATE PROCEDURE JD_SP_PROPOSTA_RISCO_V1(IN p_cpf VARCHAR(14), IN p_contar CHAR(1), OUT p_total INT)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS TMP_PROP_RISCO;
    CREATE TEMPORARY TABLE TMP_PROP_RISCO AS
    SELECT P.PRNRPROP, P.PRTPPROP, UL.PESITPROP, P.PRNROPER, P.PRVLRFIN, P.PRVLRPARC,
           P.PRQTDPARC, P.PRDTCAD
    FROM PROPOSTA P
    JOIN CLIENTE C ON C.CLCODCLI = P.PRCODCLI
    JOIN VW_PROPOSTA_ULTIMA UL ON UL.PENRPROP = P.PRNRPROP
    LEFT JOIN OPERACAO OP ON OP.OPNRPROP = P.PRNRPROP
    WHERE C.CLCPF = p_cpf AND UL.PESITPROP IN ('INT', 'LIB', 'PAG')
      AND (OP.OPDTLIQ IS NULL OR OP.OPDTLIQ = '1900-01-01');

    SET p_total = (SELECT COUNT(*) FROM TMP_PROP_RISCO);
    IF p_contar <> 'S' THEN
        SELECT * FROM TMP_PROP_RISCO ORDER BY PRNRPROP;
    END IF;
    DROP TEMPORARY TABLE TMP_PROP_RISCO;
END //

DELIMITER ;
