-- 65_proposta_operacoes.sql : proposal operations (DispatcherProposta / BoProposta): debt-purchase
-- transfers and refinanced contracts (writes; the reads are in db/60_proposta.sql),
-- payout beneficiary and TED tracking, payout split, release log, formalization and CCB
-- e-signature tracking, uploaded documents, back-office hand-over, instalment schedule, card
-- issuance records.
-- Core tables (PROPOSTA, PROPOSTA_BENEFICIARIO, PROPOSTA_ESTEIRA, PROPOSTA_TRANSFER,
-- PROPOSTA_REFIN, PROPOSTA_REFIN_PARCELAS, OPERACAO, CLIENTE, EMPREGADOR, ORGAO) are in
-- 01_tabelas.sql; the tables below are used by this area only.
--
-- Codes: TipoBeneficiarioProposta C/T; TipoConta and TipoDocumento as numbers; extensions
-- upper case (PDF, PNG, ...); TipoFormalizacao F/D; StatusProcessamento P/T/I/F/E;
-- the Dock situations as their enum numbers.

-- Payout split among several beneficiaries (JD_SP_PROPOSTA_SPLIT_INCLUIR_V4, one row per call).
-- No agency check digit is sent: PSDVAGE stays NULL (read as "").
CREATE TABLE PROPOSTA_SPLIT (
    PSNRSEQ         INT NOT NULL AUTO_INCREMENT,
    PSNRPROP        INT          NOT NULL,
    PSTPBNF         VARCHAR(5)   NOT NULL DEFAULT '',
    PSNOMEBNF       VARCHAR(200) NULL,
    PSCGC           VARCHAR(20)  NULL,
    PSTPCONTA       INT          NOT NULL DEFAULT 0,
    PSNRBCO         VARCHAR(10)  NULL,
    PSNRAGE         VARCHAR(10)  NULL,
    PSDVAGE         VARCHAR(5)   NULL,
    PSNRCC          VARCHAR(20)  NULL,
    PSDVCC          VARCHAR(5)   NULL,
    PSVALOR         DECIMAL(18,4) NOT NULL DEFAULT 0,
    PSTAXA          DECIMAL(18,8) NOT NULL DEFAULT 0,    -- written, not read back
    PRIMARY KEY (PSNRSEQ),
    KEY IX_PROPSPLIT_PROP (PSNRPROP)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Release processing log, one row per payment service, proposal and release number
-- (JD_SP_PROPOSTA_LIBERACAO_INCLUIR); JD_SP_PROPOSTA_LIBERACAO_ATUALIZAR writes the payment
-- result on the service's rows of the proposal. No read procedure.
CREATE TABLE PROPOSTA_LIBERACAO (
    PLIDSERV        INT          NOT NULL,
    PLNRPROP        INT          NOT NULL,
    PLNRLIB         INT          NOT NULL,
    PLDTLIB         DATETIME     NOT NULL,
    PLLOGIN         VARCHAR(50)  NULL,
    PLVALOR         DECIMAL(18,4) NOT NULL DEFAULT 0,
    PLSTATUS        CHAR(1)      NOT NULL DEFAULT 'P',
    PLDTPAG         DATETIME     NULL,
    PLVLRPAGO       DECIMAL(18,4) NULL,
    PLCODRET        VARCHAR(50)  NULL,
    PLMSGRET        VARCHAR(1000) NULL,
    PLDTALT         DATETIME     NULL,
    PRIMARY KEY (PLIDSERV, PLNRPROP, PLNRLIB)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Formalization documents of a proposal, by the e-signature platform's document key
-- (JD_SP_PROPOSTA_INC_FORMALIZACAO_DOCS). PFRECEBIDO is read with Convert.ToBoolean.
CREATE TABLE PROPOSTA_FORMALIZACAO_DOCS (
    PFNRSEQ         INT NOT NULL AUTO_INCREMENT,
    PFNRPROP        INT          NOT NULL,
    PFDOCUMENTKEY   VARCHAR(100) NOT NULL,
    PFNOMEARQUIVO   VARCHAR(300) NULL,
    PFDATACADASTRO  DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PFRECEBIDO      TINYINT(1)   NOT NULL DEFAULT 0,
    PFDTRECEB       DATETIME     NULL,
    PRIMARY KEY (PFNRSEQ),
    KEY IX_PROPFORM_PROP (PFNRPROP),
    KEY IX_PROPFORM_KEY (PFDOCUMENTKEY)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Uploaded documents of a proposal (metadata only; SET_DOCUMENTO). PDUSUCAD/PDUSUALT hold the
-- user code (USUARIO.USCODUSU). JD_SP_PROPOSTA_DOCUMENTOS_EXCLUIR marks the row removed
-- (PDEXCLUIDO 'S', with who and when); the reads skip removed rows.
CREATE TABLE PROPOSTA_DOCUMENTO (
    PDIDARQ         INT NOT NULL AUTO_INCREMENT,
    PDNRPROP        INT          NOT NULL,
    PDNOMEARQ       VARCHAR(300) NOT NULL,
    PDTIPODOC       INT          NOT NULL DEFAULT 0,
    PDEXTENSAO      VARCHAR(10)  NOT NULL DEFAULT '',
    PDTAMANHO       INT          NOT NULL DEFAULT 0,
    PDEXCLUIDO      CHAR(1)      NOT NULL DEFAULT 'N',
    PDUSUCAD        INT          NOT NULL DEFAULT 0,
    PDDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PDUSUALT        INT          NULL,
    PDDTALT         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (PDIDARQ),
    KEY IX_PROPDOC_PROP (PDNRPROP, PDTIPODOC)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Back-office hand-over log: one row per call, PITIPO EMP (loan), SEG (insurance),
-- PRE (prestamista insurance).
CREATE TABLE PROPOSTA_INTEGRACAO (
    PINRSEQ         INT NOT NULL AUTO_INCREMENT,
    PINRPROP        INT          NOT NULL,
    PITIPO          CHAR(3)      NOT NULL,
    PICODUSU        INT          NOT NULL DEFAULT 0,
    PIDTINT         DATETIME     NOT NULL,
    PRIMARY KEY (PINRSEQ),
    KEY IX_PROPINT_PROP (PINRPROP, PITIPO)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Instalment schedule of a proposal (JD_SP_PROPOSTA_PARCELAS_INCLUIR_V2).
CREATE TABLE PROPOSTA_PARCELAS (
    PPNRPROP        INT          NOT NULL,
    PPNRPARC        INT          NOT NULL,
    PPVLRPR         DECIMAL(18,4) NOT NULL DEFAULT 0,    -- principal
    PPVLRJR         DECIMAL(18,4) NOT NULL DEFAULT 0,    -- interest
    PPVLRIOC        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PPDTVALID       DATETIME     NULL,
    PPDTVCTO        DATETIME     NOT NULL,
    PPDT1JUROS      DATETIME     NULL,
    PPDT2JUROS      DATETIME     NULL,
    PPNRTITULO      VARCHAR(50)  NULL,
    PRIMARY KEY (PPNRPROP, PPNRPARC)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Card issuance row of a proposal (JD_SP_PROPOSTA_CARTAO_INCLUIR copies it from the proposal
-- and its client): RMC = the proposal's margin (PRVLRRMCDSP), total limit = purchase limit +
-- withdrawal limit.
CREATE TABLE PROPOSTA_CARTAO (
    PCNRPROP        INT          NOT NULL,
    PCCPF           VARCHAR(14)  NULL,
    PCNOMECLI       VARCHAR(200) NULL,
    PCMATRICULA     VARCHAR(30)  NULL,
    PCNOMECARTAO    VARCHAR(100) NULL,
    PCVLRRMC        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PCVLRLIMTOT     DECIMAL(18,4) NOT NULL DEFAULT 0,
    PCVLRLIMSAQUE   DECIMAL(18,4) NOT NULL DEFAULT 0,
    PCVLRLIMCOMPRA  DECIMAL(18,4) NOT NULL DEFAULT 0,
    PCCODEMPR       INT          NOT NULL DEFAULT 0,
    PCCODORGAO      INT          NOT NULL DEFAULT 0,
    PCDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (PCNRPROP),
    KEY IX_PROPCARTAO_CPF (PCCPF)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Card issuer (Dock) ids and status of a proposal's card.
CREATE TABLE PROPOSTA_CARTAO_DOCK (
    PCDNRPROP            INT          NOT NULL,
    PCDIDCLIENTEDOCK     INT          NOT NULL DEFAULT 0,
    PCDIDCONTADOCK       INT          NOT NULL DEFAULT 0,
    PCDIDCARTAODOCK      INT          NOT NULL DEFAULT 0,
    PCDNRCARTAODOCK      VARCHAR(30)  NULL,
    PCDDTVALIDCARTAODOCK DATETIME     NOT NULL DEFAULT '1900-01-01 00:00:00',
    PCDSITPROCDOCK       INT          NOT NULL DEFAULT 0,
    PCDSITCARTAODOCK     INT          NOT NULL DEFAULT 0,
    PCDDTALT             DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (PCDNRPROP)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DELIMITER //

-- =========================================================================================
-- Debt-purchase transfers (read: JD_SP_PROPOSTA_TRANSFER_CONSULTAR_V4, in 60_proposta.sql)
-- =========================================================================================

-- Args 14: a new transfer; the release number is the proposal's next one.
CREATE PROCEDURE JD_SP_PROPOSTA_TRANSFER_INCLUIR_V3(
    IN p_nrproposta INT, IN p_codbanco VARCHAR(10), IN p_nrcontrato VARCHAR(50),
    IN p_vlrpmt DECIMAL(18,4), IN p_linhadigitavel VARCHAR(100), IN p_dtvctoboleto DATETIME,
    IN p_vlrboleto DECIMAL(18,4), IN p_coddesconto VARCHAR(20), IN p_prazo INT,
    IN p_codhistlib INT, IN p_transfbanco VARCHAR(10), IN p_transfagencia VARCHAR(10),
    IN p_transfconta VARCHAR(20), IN p_transfdvconta VARCHAR(5))
BEGIN
    INSERT INTO PROPOSTA_TRANSFER (PTNRPROP, PTNRLIB, PTNRBCO, PTNRCONTR, PTVLRPMT, PTLNHDIG,
        PTDTVCTOBOL, PTVLRBOL, PTCODDESC, PTPRAZO, PTCODLIB, PTCCBCO, PTCCAGE, PTCCNRCC, PTCCDVCC)
    SELECT p_nrproposta, COALESCE(MAX(PTNRLIB), 0) + 1, p_codbanco, p_nrcontrato,
        COALESCE(p_vlrpmt, 0), p_linhadigitavel, COALESCE(p_dtvctoboleto, '1900-01-01'),
        COALESCE(p_vlrboleto, 0), p_coddesconto, COALESCE(p_prazo, 0), COALESCE(p_codhistlib, 0),
        p_transfbanco, p_transfagencia, p_transfconta, p_transfdvconta
    FROM PROPOSTA_TRANSFER WHERE PTNRPROP = p_nrproposta;
END //

-- Args 15: the insert's order with the release number at [1].
CREATE PROCEDURE JD_SP_PROPOSTA_TRANSFER_ALTERAR_V1(
    IN p_nrproposta INT, IN p_nrlib INT, IN p_codbanco VARCHAR(10), IN p_nrcontrato VARCHAR(50),
    IN p_vlrpmt DECIMAL(18,4), IN p_linhadigitavel VARCHAR(100), IN p_dtvctoboleto DATETIME,
    IN p_vlrboleto DECIMAL(18,4), IN p_coddesconto VARCHAR(20), IN p_prazo INT,
    IN p_codhistlib INT, IN p_transfbanco VARCHAR(10), IN p_transfagencia VARCHAR(10),
    IN p_transfconta VARCHAR(20), IN p_transfdvconta VARCHAR(5))
BEGIN
    UPDATE PROPOSTA_TRANSFER
       SET PTNRBCO = p_codbanco, PTNRCONTR = p_nrcontrato, PTVLRPMT = COALESCE(p_vlrpmt, 0),
           PTLNHDIG = p_linhadigitavel, PTDTVCTOBOL = COALESCE(p_dtvctoboleto, '1900-01-01'),
           PTVLRBOL = COALESCE(p_vlrboleto, 0), PTCODDESC = p_coddesconto,
           PTPRAZO = COALESCE(p_prazo, 0), PTCODLIB = COALESCE(p_codhistlib, 0),
           PTCCBCO = p_transfbanco, PTCCAGE = p_transfagencia, PTCCNRCC = p_transfconta,
           PTCCDVCC = p_transfdvconta
     WHERE PTNRPROP = p_nrproposta AND PTNRLIB = p_nrlib;
END //

-- Args 1: every transfer of the proposal.
CREATE PROCEDURE JD_SP_PROPOSTA_TRANSFER_EXCLUIR_V3(IN p_nrproposta INT)
BEGIN
    DELETE FROM PROPOSTA_TRANSFER WHERE PTNRPROP = p_nrproposta;
END //

-- =========================================================================================
-- Refinanced contracts (reads: JD_SP_PROPOSTA_REFIN_CONSULTAR / _PARCELAS_CONSULTAR, in 60_proposta.sql)
-- =========================================================================================

-- Args 11: the contract header (written again when the same contract comes twice).
CREATE PROCEDURE JD_SP_PROPOSTA_REFIN_INCLUIR(
    IN p_nrproposta INT, IN p_codcliente VARCHAR(50), IN p_cpf VARCHAR(14),
    IN p_matricula VARCHAR(30), IN p_nrcontrato VARCHAR(50), IN p_saldo DECIMAL(18,4),
    IN p_vlrparcela DECIMAL(18,4), IN p_prazo INT, IN p_qtdabertas INT, IN p_qtdvencidas INT,
    IN p_qtdavencer INT)
BEGIN
    REPLACE INTO PROPOSTA_REFIN (PRNRPROP, PRNROPER, PRCODCLI, PRCPF, PRMATRICULA, PRSALDO,
        PRVLRPARC, PRQTDPARC, PRQTDPARCAB, PRQTDPARCVCD, PRQTDPARCAVN)
    VALUES (p_nrproposta, p_nrcontrato, p_codcliente, p_cpf, p_matricula, COALESCE(p_saldo, 0),
        COALESCE(p_vlrparcela, 0), COALESCE(p_prazo, 0), COALESCE(p_qtdabertas, 0),
        COALESCE(p_qtdvencidas, 0), COALESCE(p_qtdavencer, 0));
END //

-- Args 7: one instalment of a refinanced contract.
CREATE PROCEDURE JD_SP_PROPOSTA_REFIN_PARCELAS_INCLUIR(
    IN p_nrproposta INT, IN p_nrcontrato VARCHAR(50), IN p_nrparcela INT,
    IN p_vlrparcela DECIMAL(18,4), IN p_saldoparcela DECIMAL(18,4), IN p_dtvcto DATETIME,
    IN p_vlrconfirmado DECIMAL(18,4))
BEGIN
    REPLACE INTO PROPOSTA_REFIN_PARCELAS (PPNRPROP, PPNROPER, PPNRPARC, PPVLRPARC, PPSLDPARC,
        PPDTVCTO, PPVLRCONF)
    VALUES (p_nrproposta, p_nrcontrato, p_nrparcela, COALESCE(p_vlrparcela, 0),
        COALESCE(p_saldoparcela, 0), COALESCE(p_dtvcto, '1900-01-01'), COALESCE(p_vlrconfirmado, 0));
END //

-- =========================================================================================
-- Payout beneficiary and TED tracking (PROPOSTA_BENEFICIARIO, 1:1 with PROPOSTA)
-- =========================================================================================

-- Args 9: the payout account; creates the row when the proposal has none yet.
CREATE PROCEDURE JD_SP_PROPOSTA_BENEFICIARIO_ALTERAR_V3(
    IN p_nrproposta INT, IN p_tipobeneficiario VARCHAR(5), IN p_nome VARCHAR(200),
    IN p_cgc VARCHAR(20), IN p_tipoconta INT, IN p_nrbanco VARCHAR(10), IN p_agencia VARCHAR(10),
    IN p_conta VARCHAR(20), IN p_contadv VARCHAR(5))
BEGIN
    INSERT INTO PROPOSTA_BENEFICIARIO (PBNRPROP, PBTPBNF, PBNOMEBNF, PBCGC, PBTPCONTA, PBNRBCO,
        PBNRAGE, PBNRCC, PBDVCC)
    VALUES (p_nrproposta, COALESCE(p_tipobeneficiario, ''), p_nome, p_cgc, COALESCE(p_tipoconta, 0),
        p_nrbanco, p_agencia, p_conta, p_contadv)
    ON DUPLICATE KEY UPDATE PBTPBNF = COALESCE(p_tipobeneficiario, ''), PBNOMEBNF = p_nome,
        PBCGC = p_cgc, PBTPCONTA = COALESCE(p_tipoconta, 0), PBNRBCO = p_nrbanco,
        PBNRAGE = p_agencia, PBNRCC = p_conta, PBDVCC = p_contadv;
END //

-- Args 5: the TED's NSU, transaction id and amount, and when they were recorded.
CREATE PROCEDURE JD_SP_PROPOSTA_BENEFICIARIO_ATUALIZAR_NSU_V2(
    IN p_nrproposta INT, IN p_nsu VARCHAR(50), IN p_transaction VARCHAR(100),
    IN p_vlrted DECIMAL(18,4), IN p_data DATETIME)
BEGIN
    UPDATE PROPOSTA_BENEFICIARIO
       SET PBNSU = p_nsu, PBTRANSACTION = p_transaction, PBVLRTED = COALESCE(p_vlrted, 0),
           PBDTNSU = p_data
     WHERE PBNRPROP = p_nrproposta;
END //

-- Args 2: the payment's external id.
CREATE PROCEDURE JD_SP_PROPOSTA_BENEFICIARIO_ATUALIZAR_IDEXT_V1(IN p_nrproposta INT, IN p_idext VARCHAR(100))
BEGIN
    UPDATE PROPOSTA_BENEFICIARIO SET PBIDEXT = p_idext WHERE PBNRPROP = p_nrproposta;
END //

-- Args 5: the release date of the TED identified by proposal, NSU and transaction; a
-- returned payment (flag 1) counts one more return.
CREATE PROCEDURE JD_SP_PROPOSTA_BENEFICIARIO_ATUALIZAR_DTLIB_V3(
    IN p_nrproposta INT, IN p_nsu VARCHAR(50), IN p_transaction VARCHAR(100),
    IN p_dtliberacao DATETIME, IN p_devolvido INT)
BEGIN
    UPDATE PROPOSTA_BENEFICIARIO
       SET PBDTLIB = COALESCE(p_dtliberacao, '1900-01-01'),
           PBQTDRET = PBQTDRET + CASE WHEN p_devolvido = 1 THEN 1 ELSE 0 END
     WHERE PBNRPROP = p_nrproposta
       AND COALESCE(PBNSU, '') = COALESCE(p_nsu, '')
       AND COALESCE(PBTRANSACTION, '') = COALESCE(p_transaction, '');
END //

-- Args 1: the proposal's payout account and TED data.
CREATE PROCEDURE JD_SP_PROPOSTA_CONSULTAR_PROPOSTA_BENEFICIARIO_V5(IN p_nrproposta INT)
BEGIN
    SELECT PBTPBNF, PBNOMEBNF, PBCGC, PBTPCONTA, PBNRBCO, PBNRAGE, PBDVAGE, PBNRCC, PBDVCC,
           PBNSU, PBIDEXT, PBTRANSACTION, PBDTLIB, PBQTDRET
    FROM PROPOSTA_BENEFICIARIO WHERE PBNRPROP = p_nrproposta;
END //

-- Args 1: the payout whose TED has this NSU.
CREATE PROCEDURE JD_SP_PROPOSTA_BENEFICIARIO_CONSULTAR_NSU_V3(IN p_nsu VARCHAR(50))
BEGIN
    SELECT PBNRPROP, PBTPBNF, PBNOMEBNF, PBCGC, PBTPCONTA, PBNRBCO, PBNRAGE, PBDVAGE, PBNRCC,
           PBDVCC, PBNSU, PBIDEXT, PBTRANSACTION, PBDTLIB
    FROM PROPOSTA_BENEFICIARIO WHERE PBNSU = p_nsu
    ORDER BY PBNRPROP;
END //

-- =========================================================================================
-- Payout split
-- =========================================================================================

-- Args 11: one share of the payout.
CREATE PROCEDURE JD_SP_PROPOSTA_SPLIT_INCLUIR_V4(
    IN p_nrproposta INT, IN p_tipobeneficiario VARCHAR(5), IN p_nome VARCHAR(200),
    IN p_cgc VARCHAR(20), IN p_tipoconta INT, IN p_banco VARCHAR(10), IN p_agencia VARCHAR(10),
    IN p_conta VARCHAR(20), IN p_dvconta VARCHAR(5), IN p_valor DECIMAL(18,4), IN p_taxa DECIMAL(18,8))
BEGIN
    INSERT INTO PROPOSTA_SPLIT (PSNRPROP, PSTPBNF, PSNOMEBNF, PSCGC, PSTPCONTA, PSNRBCO, PSNRAGE,
        PSNRCC, PSDVCC, PSVALOR, PSTAXA)
    VALUES (p_nrproposta, COALESCE(p_tipobeneficiario, ''), p_nome, p_cgc, COALESCE(p_tipoconta, 0),
        p_banco, p_agencia, p_conta, p_dvconta, COALESCE(p_valor, 0), COALESCE(p_taxa, 0));
END //

-- Args 1: the shares in the order they were added.
CREATE PROCEDURE JD_SP_PROPOSTA_SPLIT_CONSULTAR(IN p_nrproposta INT)
BEGIN
    SELECT PSNRPROP, PSTPBNF, PSNOMEBNF, PSCGC, PSTPCONTA, PSNRBCO, PSNRAGE, PSDVAGE, PSNRCC,
           PSDVCC, PSVALOR
    FROM PROPOSTA_SPLIT WHERE PSNRPROP = p_nrproposta
    ORDER BY PSNRSEQ;
END //

-- =========================================================================================
-- Release processing log
-- =========================================================================================

-- Args 7: service, proposal, release number, date, login, amount, status code.
CREATE PROCEDURE JD_SP_PROPOSTA_LIBERACAO_INCLUIR(
    IN p_idservico INT, IN p_nrproposta INT, IN p_nrliberacao INT, IN p_data DATETIME,
    IN p_login VARCHAR(50), IN p_valor DECIMAL(18,4), IN p_status CHAR(1))
BEGIN
    INSERT INTO PROPOSTA_LIBERACAO (PLIDSERV, PLNRPROP, PLNRLIB, PLDTLIB, PLLOGIN, PLVALOR, PLSTATUS)
    VALUES (p_idservico, p_nrproposta, p_nrliberacao, p_data, p_login, COALESCE(p_valor, 0),
        COALESCE(p_status, 'P'));
END //

-- Args 7: service, proposal, status code, payment date, amount paid, return code and message.
CREATE PROCEDURE JD_SP_PROPOSTA_LIBERACAO_ATUALIZAR(
    IN p_idservico INT, IN p_nrproposta INT, IN p_status CHAR(1), IN p_dtpagamento DATETIME,
    IN p_vlrpago DECIMAL(18,4), IN p_codretorno VARCHAR(50), IN p_msgretorno VARCHAR(1000))
BEGIN
    UPDATE PROPOSTA_LIBERACAO
       SET PLSTATUS = COALESCE(p_status, PLSTATUS), PLDTPAG = p_dtpagamento,
           PLVLRPAGO = p_vlrpago, PLCODRET = p_codretorno, PLMSGRET = p_msgretorno,
           PLDTALT = NOW()
     WHERE PLIDSERV = p_idservico AND PLNRPROP = p_nrproposta;
END //

-- =========================================================================================
-- Formalization and CCB e-signature tracking (PROPOSTA columns; read back by 60_proposta's
-- SET_PROPOSTA reads, except the type and the CERQ id)
-- =========================================================================================

-- Args 4: the formalization type code (F/D, '' = none), user, time.
CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_FORMALIZACAO(
    IN p_nrproposta INT, IN p_tipo CHAR(1), IN p_codusuario INT, IN p_data DATETIME)
BEGIN
    UPDATE PROPOSTA SET PRTPFORMALIZ = NULLIF(p_tipo, ''), PRUSUALT = p_codusuario, PRDTALT = p_data
     WHERE PRNRPROP = p_nrproposta;
END //

-- Args 4: the e-signature platform's id (PRIDKAPMUG), user, time.
CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_KAPMUG_V2(
    IN p_nrproposta INT, IN p_idkapmug VARCHAR(100), IN p_codusuario INT, IN p_data DATETIME)
BEGIN
    UPDATE PROPOSTA SET PRIDKAPMUG = p_idkapmug, PRUSUALT = p_codusuario, PRDTALT = p_data
     WHERE PRNRPROP = p_nrproposta;
END //

-- Named call (@NRPROP, @URLFORMALIZ).
CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_URLFORMALIZ(IN NRPROP INT, IN URLFORMALIZ VARCHAR(1000))
BEGIN
    UPDATE PROPOSTA SET PRURLFORMALIZ = URLFORMALIZ WHERE PRNRPROP = NRPROP;
END //

-- Named call (@NRPROP, @URLCCB): the signed CCB.
CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_URLCCB_V3(IN NRPROP INT, IN URLCCB VARCHAR(1000))
BEGIN
    UPDATE PROPOSTA SET PRURLCCB = URLCCB WHERE PRNRPROP = NRPROP;
END //

-- Named call (@NRPROP, @URLCCB2): the unsigned CCB.
CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_URLCCB2_V2(IN NRPROP INT, IN URLCCB2 VARCHAR(1000))
BEGIN
    UPDATE PROPOSTA SET PRURLCCB2 = URLCCB2 WHERE PRNRPROP = NRPROP;
END //

-- Args 2.
CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_IDCCB_V1(IN p_nrproposta INT, IN p_idccb VARCHAR(100))
BEGIN
    UPDATE PROPOSTA SET PRIDCCB = p_idccb WHERE PRNRPROP = p_nrproposta;
END //

-- Args 2 (the id is a long).
CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_IDCERQ(IN p_nrproposta INT, IN p_idcerq BIGINT)
BEGIN
    UPDATE PROPOSTA SET PRIDCERQ = p_idcerq WHERE PRNRPROP = p_nrproposta;
END //

-- Args 3: proposal, file name, document key (in this order); not yet received.
CREATE PROCEDURE JD_SP_PROPOSTA_INC_FORMALIZACAO_DOCS(
    IN p_nrproposta INT, IN p_nomearquivo VARCHAR(300), IN p_documentkey VARCHAR(100))
BEGIN
    INSERT INTO PROPOSTA_FORMALIZACAO_DOCS (PFNRPROP, PFDOCUMENTKEY, PFNOMEARQUIVO)
    VALUES (p_nrproposta, p_documentkey, p_nomearquivo);
END //

-- Args 1: the proposal's formalization documents, oldest first.
CREATE PROCEDURE JD_SP_PROPOSTA_CONSULTAR_FORMALIZACAO_DOCUMENTOS_V1(IN p_nrproposta INT)
BEGIN
    SELECT PFDOCUMENTKEY, PFNOMEARQUIVO, PFDATACADASTRO, PFRECEBIDO
    FROM PROPOSTA_FORMALIZACAO_DOCS WHERE PFNRPROP = p_nrproposta
    ORDER BY PFNRSEQ;
END //

-- Args 1 (document key): the platform reports this document as received: marks it received
-- and returns its rows with their proposal (BoProposta.ConsultarPropostaDocumentos).
CREATE PROCEDURE JD_SP_PROP_UPD_RECEIVE_DOCS_FORMALIZACAO(IN p_documentkey VARCHAR(100))
BEGIN
    UPDATE PROPOSTA_FORMALIZACAO_DOCS SET PFRECEBIDO = 1, PFDTRECEB = NOW()
     WHERE PFDOCUMENTKEY = p_documentkey AND PFRECEBIDO = 0;

    SELECT PFNRPROP, PFDOCUMENTKEY, PFNOMEARQUIVO, PFDATACADASTRO, PFRECEBIDO
    FROM PROPOSTA_FORMALIZACAO_DOCS WHERE PFDOCUMENTKEY = p_documentkey
    ORDER BY PFNRSEQ;
END //

-- Args 1: every formalization document of the proposal received.
CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_FORMALIZACAO_RECEBIDOS(IN p_nrproposta INT)
BEGIN
    UPDATE PROPOSTA_FORMALIZACAO_DOCS SET PFRECEBIDO = 1, PFDTRECEB = NOW()
     WHERE PFNRPROP = p_nrproposta AND PFRECEBIDO = 0;
END //

-- =========================================================================================
-- Uploaded documents (SET_DOCUMENTO, with PROPERCONS/PRNROPER/EMNOMEEMP from the
-- proposal and its employer)
-- =========================================================================================

-- Args 7: proposal, file name, type number, extension, size, user, time.
CREATE PROCEDURE JD_SP_PROPOSTA_DOCUMENTOS_INCLUIR(
    IN p_nrproposta INT, IN p_nomearquivo VARCHAR(300), IN p_tipodocumento INT,
    IN p_extensao VARCHAR(10), IN p_tamanho INT, IN p_codusuario INT, IN p_data DATETIME)
BEGIN
    INSERT INTO PROPOSTA_DOCUMENTO (PDNRPROP, PDNOMEARQ, PDTIPODOC, PDEXTENSAO, PDTAMANHO,
        PDUSUCAD, PDDTCAD, PDDTALT)
    VALUES (p_nrproposta, p_nomearquivo, COALESCE(p_tipodocumento, 0), COALESCE(p_extensao, ''),
        COALESCE(p_tamanho, 0), COALESCE(p_codusuario, 0), p_data, p_data);
END //

-- Args 3: file id, user, time: the document is marked removed.
CREATE PROCEDURE JD_SP_PROPOSTA_DOCUMENTOS_EXCLUIR(IN p_idarquivo INT, IN p_codusuario INT, IN p_data DATETIME)
BEGIN
    UPDATE PROPOSTA_DOCUMENTO SET PDEXCLUIDO = 'S', PDUSUALT = p_codusuario, PDDTALT = p_data
     WHERE PDIDARQ = p_idarquivo;
END //

-- Args 1: the proposal's documents.
CREATE PROCEDURE JD_SP_PROPOSTA_DOCUMENTOS_CONSULTAR_V2(IN p_nrproposta INT)
BEGIN
    SELECT D.PDIDARQ, D.PDNRPROP, D.PDNOMEARQ, D.PDEXTENSAO, D.PDTAMANHO, D.PDTIPODOC,
           P.PROPERCONS, P.PRNROPER, E.EMNOMEEMP, D.PDUSUCAD, D.PDDTCAD, D.PDUSUALT, D.PDDTALT
    FROM PROPOSTA_DOCUMENTO D
    LEFT JOIN PROPOSTA P ON P.PRNRPROP = D.PDNRPROP
    LEFT JOIN EMPREGADOR E ON E.EMCODEMPR = P.PRCODEMPR
    WHERE D.PDNRPROP = p_nrproposta AND D.PDEXCLUIDO = 'N'
    ORDER BY D.PDIDARQ;
END //

-- Args 2: the proposal's documents of one type.
CREATE PROCEDURE JD_SP_PROPOSTA_DOCUMENTOS_CONSULTAR_TIPO_V2(IN p_nrproposta INT, IN p_tipodocumento INT)
BEGIN
    SELECT D.PDIDARQ, D.PDNRPROP, D.PDNOMEARQ, D.PDEXTENSAO, D.PDTAMANHO, D.PDTIPODOC,
           P.PROPERCONS, P.PRNROPER, E.EMNOMEEMP, D.PDUSUCAD, D.PDDTCAD, D.PDUSUALT, D.PDDTALT
    FROM PROPOSTA_DOCUMENTO D
    LEFT JOIN PROPOSTA P ON P.PRNRPROP = D.PDNRPROP
    LEFT JOIN EMPREGADOR E ON E.EMCODEMPR = P.PRCODEMPR
    WHERE D.PDNRPROP = p_nrproposta AND D.PDTIPODOC = p_tipodocumento AND D.PDEXCLUIDO = 'N'
    ORDER BY D.PDIDARQ;
END //

-- Args 4: documents of the proposals integrated on that day ('yyyy-MM-dd': a workflow step
-- with status INT), whose current status is p_situacao ('' or 'TOT' = any), whose agreement
-- code (PRCODCONVEMPR) is p_codconvenio ('' = any), of the document types listed in
-- p_documentos (type numbers separated by commas, '' = any).
CREATE PROCEDURE JD_SP_PROPOSTA_DOCUMENTOS_CONSULTAR_PARAMETROS_V6(
    IN p_dtintegracao VARCHAR(10), IN p_situacao VARCHAR(10), IN p_codconvenio VARCHAR(50),
    IN p_documentos VARCHAR(1000))
BEGIN
    SELECT D.PDIDARQ, D.PDNRPROP, D.PDNOMEARQ, D.PDEXTENSAO, D.PDTAMANHO, D.PDTIPODOC,
           P.PROPERCONS, P.PRNROPER, E.EMNOMEEMP, D.PDUSUCAD, D.PDDTCAD, D.PDUSUALT, D.PDDTALT
    FROM PROPOSTA_DOCUMENTO D
    JOIN PROPOSTA P ON P.PRNRPROP = D.PDNRPROP
    LEFT JOIN EMPREGADOR E ON E.EMCODEMPR = P.PRCODEMPR
    LEFT JOIN VW_PROPOSTA_ULTIMA UL ON UL.PENRPROP = P.PRNRPROP
    WHERE D.PDEXCLUIDO = 'N'
      AND EXISTS (SELECT 1 FROM PROPOSTA_ESTEIRA PE
                  WHERE PE.PENRPROP = P.PRNRPROP AND PE.PESITPROP = 'INT'
                    AND DATE(PE.PEDTSIT) = CAST(p_dtintegracao AS DATE))
      AND (IFNULL(p_situacao, '') IN ('', 'TOT') OR UL.PESITPROP = p_situacao)
      AND (IFNULL(p_codconvenio, '') = '' OR P.PRCODCONVEMPR = p_codconvenio)
      AND (IFNULL(p_documentos, '') = ''
           OR FIND_IN_SET(D.PDTIPODOC, REPLACE(p_documentos, ' ', '')) > 0)
    ORDER BY D.PDNRPROP, D.PDIDARQ;
END //

-- =========================================================================================
-- Back-office hand-over: each call is logged (PROPOSTA_INTEGRACAO); the loan hand-over
-- also opens the proposal's operation (OPERACAO, not liquidated) and adds the workflow step
-- with status INT at the proposal's current activity.
-- =========================================================================================

-- Args 3: proposal, user, time.
CREATE PROCEDURE JD_SP_PROPOSTA_INTEGRACAO_BACKOFFICE_V23(IN p_nrproposta INT, IN p_codusuario INT, IN p_data DATETIME)
BEGIN
    DECLARE v_nratividade INT DEFAULT 0;

    INSERT INTO PROPOSTA_INTEGRACAO (PINRPROP, PITIPO, PICODUSU, PIDTINT)
    VALUES (p_nrproposta, 'EMP', COALESCE(p_codusuario, 0), p_data);

    INSERT INTO OPERACAO (OPNRPROP, OPNROPER, OPDTCAD)
    SELECT PRNRPROP, PRNROPER, p_data FROM PROPOSTA WHERE PRNRPROP = p_nrproposta
    ON DUPLICATE KEY UPDATE OPNROPER = VALUES(OPNROPER);

    SELECT COALESCE(MAX(PENRATIV), 0) INTO v_nratividade
    FROM VW_PROPOSTA_ULTIMA WHERE PENRPROP = p_nrproposta;

    CALL JD_SP_PROPOSTA_ESTEIRA_INCLUIR_V5(p_nrproposta, 'INT', 0, p_codusuario, v_nratividade, '', '', p_data);
END //

-- Args 3: proposal, user, time (the proposal's insurance).
CREATE PROCEDURE JD_SP_PROPOSTA_INTEGRACAO_SEGURO_BACKOFFICE_V5(IN p_nrproposta INT, IN p_codusuario INT, IN p_data DATETIME)
BEGIN
    INSERT INTO PROPOSTA_INTEGRACAO (PINRPROP, PITIPO, PICODUSU, PIDTINT)
    VALUES (p_nrproposta, 'SEG', COALESCE(p_codusuario, 0), p_data);
END //

-- Args 3: proposal, user, time (the proposal's prestamista insurance).
CREATE PROCEDURE JD_SP_PROPOSTA_INTEGRACAO_PRESTAMISTA_BACKOFFICE_V9(IN p_nrproposta INT, IN p_codusuario INT, IN p_data DATETIME)
BEGIN
    INSERT INTO PROPOSTA_INTEGRACAO (PINRPROP, PITIPO, PICODUSU, PIDTINT)
    VALUES (p_nrproposta, 'PRE', COALESCE(p_codusuario, 0), p_data);
END //

-- =========================================================================================
-- Instalment schedule
-- =========================================================================================

-- Args 10: proposal, number, principal, interest, IOC, validity, due date, 1st and 2nd
-- interest dates, bill number.
CREATE PROCEDURE JD_SP_PROPOSTA_PARCELAS_INCLUIR_V2(
    IN p_nrproposta INT, IN p_nrparcela INT, IN p_vlrprincipal DECIMAL(18,4),
    IN p_vlrjuros DECIMAL(18,4), IN p_vlrioc DECIMAL(18,4), IN p_dtvalidade DATETIME,
    IN p_dtvencimento DATETIME, IN p_dt1juros DATETIME, IN p_dt2juros DATETIME,
    IN p_nrtitulo VARCHAR(50))
BEGIN
    INSERT INTO PROPOSTA_PARCELAS (PPNRPROP, PPNRPARC, PPVLRPR, PPVLRJR, PPVLRIOC, PPDTVALID,
        PPDTVCTO, PPDT1JUROS, PPDT2JUROS, PPNRTITULO)
    VALUES (p_nrproposta, p_nrparcela, COALESCE(p_vlrprincipal, 0), COALESCE(p_vlrjuros, 0),
        COALESCE(p_vlrioc, 0), p_dtvalidade, p_dtvencimento, p_dt1juros, p_dt2juros, p_nrtitulo);
END //

-- Args 2: one instalment.
CREATE PROCEDURE JD_SP_PROPOSTA_PARCELAS_EXCLUIR(IN p_nrproposta INT, IN p_nrparcela INT)
BEGIN
    DELETE FROM PROPOSTA_PARCELAS WHERE PPNRPROP = p_nrproposta AND PPNRPARC = p_nrparcela;
END //

-- Args 1: the schedule in instalment order.
CREATE PROCEDURE JD_SP_PROPOSTA_PARCELAS_CONSULTAR_V2(IN p_nrproposta INT)
BEGIN
    SELECT PPNRPARC, PPDTVCTO, PPVLRPR, PPVLRJR
    FROM PROPOSTA_PARCELAS WHERE PPNRPROP = p_nrproposta
    ORDER BY PPNRPARC;
END //

-- =========================================================================================
-- Card issuance records
-- =========================================================================================

-- Args 1: the card row of the proposal, from the proposal and its client (written again when
-- it exists).
CREATE PROCEDURE JD_SP_PROPOSTA_CARTAO_INCLUIR(IN p_nrproposta INT)
BEGIN
    REPLACE INTO PROPOSTA_CARTAO (PCNRPROP, PCCPF, PCNOMECLI, PCMATRICULA, PCNOMECARTAO, PCVLRRMC,
        PCVLRLIMTOT, PCVLRLIMSAQUE, PCVLRLIMCOMPRA, PCCODEMPR, PCCODORGAO)
    SELECT P.PRNRPROP, C.CLCPF, C.CLNOMECLI, C.CLNRBENEF, C.CLNOMECARTAO, P.PRVLRRMCDSP,
           P.PRVLRLIMCOMPRA + P.PRVLRLIMSAQCOMP, P.PRVLRLIMSAQCOMP, P.PRVLRLIMCOMPRA,
           P.PRCODEMPR, P.PRCODORGAO
    FROM PROPOSTA P
    LEFT JOIN CLIENTE C ON C.CLCODCLI = P.PRCODCLI
    WHERE P.PRNRPROP = p_nrproposta;
END //

-- Args 2: the proposal's card number (PRNRCARTAO).
CREATE PROCEDURE JD_SP_PROPOSTA_ATUALIZAR_NRCARTAO(IN p_nrproposta INT, IN p_nrcartao VARCHAR(30))
BEGIN
    UPDATE PROPOSTA SET PRNRCARTAO = p_nrcartao WHERE PRNRPROP = p_nrproposta;
END //

-- Args 1: the card rows of a CPF, newest proposal first.
CREATE PROCEDURE JD_SP_PROPOSTA_CARTAO_CONSULTAR(IN p_cpf VARCHAR(14))
BEGIN
    SELECT PC.PCNRPROP, PC.PCCPF, PC.PCNOMECLI, PC.PCMATRICULA, PC.PCNOMECARTAO, PC.PCVLRRMC,
           PC.PCVLRLIMTOT, PC.PCVLRLIMSAQUE, PC.PCVLRLIMCOMPRA, PC.PCCODEMPR, E.EMNOMEEMP,
           PC.PCCODORGAO, O.ORNOMEORG
    FROM PROPOSTA_CARTAO PC
    LEFT JOIN EMPREGADOR E ON E.EMCODEMPR = PC.PCCODEMPR
    LEFT JOIN ORGAO O ON O.ORCODORG = PC.PCCODORGAO
    WHERE PC.PCCPF = p_cpf
    ORDER BY PC.PCNRPROP DESC;
END //

-- Args 1.
CREATE PROCEDURE JD_SP_PROPOSTA_CARTAO_DOCK_CONSULTAR_V1(IN p_nrproposta INT)
BEGIN
    SELECT PCDNRPROP, PCDIDCLIENTEDOCK, PCDIDCONTADOCK, PCDIDCARTAODOCK, PCDNRCARTAODOCK,
           PCDDTVALIDCARTAODOCK, PCDSITPROCDOCK, PCDSITCARTAODOCK
    FROM PROPOSTA_CARTAO_DOCK WHERE PCDNRPROP = p_nrproposta;
END //

-- Args 8: proposal, client/account/card ids, card number, validity, process and card
-- situations (written again when the row exists).
CREATE PROCEDURE JD_SP_PROPOSTA_CARTAO_DOCK_INCLUIR_V1(
    IN p_nrproposta INT, IN p_idcliente INT, IN p_idconta INT, IN p_idcartao INT,
    IN p_nrcartao VARCHAR(30), IN p_dtvalidade DATETIME, IN p_sitprocesso INT, IN p_sitcartao INT)
BEGIN
    REPLACE INTO PROPOSTA_CARTAO_DOCK (PCDNRPROP, PCDIDCLIENTEDOCK, PCDIDCONTADOCK, PCDIDCARTAODOCK,
        PCDNRCARTAODOCK, PCDDTVALIDCARTAODOCK, PCDSITPROCDOCK, PCDSITCARTAODOCK)
    VALUES (p_nrproposta, COALESCE(p_idcliente, 0), COALESCE(p_idconta, 0), COALESCE(p_idcartao, 0),
        p_nrcartao, COALESCE(p_dtvalidade, '1900-01-01'), COALESCE(p_sitprocesso, 0),
        COALESCE(p_sitcartao, 0));
END //

-- Args 5: card number, validity and both situations.
CREATE PROCEDURE JD_SP_PROPOSTA_CARTAO_DOCK_ATUALIZAR_V1(
    IN p_nrproposta INT, IN p_nrcartao VARCHAR(30), IN p_dtvalidade DATETIME,
    IN p_sitprocesso INT, IN p_sitcartao INT)
BEGIN
    UPDATE PROPOSTA_CARTAO_DOCK
       SET PCDNRCARTAODOCK = p_nrcartao, PCDDTVALIDCARTAODOCK = COALESCE(p_dtvalidade, '1900-01-01'),
           PCDSITPROCDOCK = COALESCE(p_sitprocesso, 0), PCDSITCARTAODOCK = COALESCE(p_sitcartao, 0),
           PCDDTALT = NOW()
     WHERE PCDNRPROP = p_nrproposta;
END //

DELIMITER ;
