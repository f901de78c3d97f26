-- 70_esteira.sql : workflows (BoEsteira / DispatcherEsteira), formalization templates
-- (BoFormalizacao), proposal addenda (BoAditivo), SAA and BPO registration status (BoSAA,
-- BoBPO), applicants (BoProponente), required-document checklists (BoDocumentosObrigatorios)
-- and client-registration field configurations (BoCamposObrigatorios).
-- Core tables used here (01_tabelas.sql): ESTEIRA, ESTEIRA_ATIVIDADE, PROPOSTA, USUARIO.
-- The proposal's current activity (JD_SP_ESTEIRA_PROPOSTA_CONSULTAR_V8) and its step history
-- (JD_SP_PROPOSTA_ESTEIRA_CONSULTAR_V4) are in 60_proposta.sql.
-- Flags are CHAR(1) 'S'/'N' (only 'S' reads as true).

-- Formalization template (DispatcherFormalizacao.PreencherDataSetFormalizacao, SET_FORMALIZACAO).
-- FRUSUCAD is the login that created it (read as LoginUsuario); an update stamps FRUSUALT.
CREATE TABLE FORMALIZACAO (
    FRIDFORM        INT NOT NULL AUTO_INCREMENT,
    FRNOMEFORM      VARCHAR(200) NOT NULL DEFAULT '',
    FRNOMEDOC       VARCHAR(200) NULL,
    FRTIPODOC       VARCHAR(50)  NULL,
    FRIDTEMPLATE    VARCHAR(100) NULL,
    FRIDPASTA       VARCHAR(100) NULL,
    FRSELFIE        CHAR(1)      NOT NULL DEFAULT 'N',
    FRDOCIDENT      CHAR(1)      NOT NULL DEFAULT 'N',
    FRLIVENESS      CHAR(1)      NOT NULL DEFAULT 'N',
    FRDOCADICIONAL  VARCHAR(200) NULL,
    FRUSUCAD        VARCHAR(50)  NULL,
    FRDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    FRUSUALT        VARCHAR(50)  NULL,
    FRDTALT         DATETIME     NULL,
    PRIMARY KEY (FRIDFORM)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- TAG keys of a formalization template (FTCHAVE).
CREATE TABLE FORMALIZACAO_TAG (
    FTIDFORM        INT          NOT NULL,
    FTCHAVE         VARCHAR(100) NOT NULL,
    PRIMARY KEY (FTIDFORM, FTCHAVE)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Proposal addendum (DispatcherAditivo.PreencherDataSetAditivo). Every column is read with
-- Convert, so an active addendum holds 0 / '1900-01-01' in the cancellation columns.
CREATE TABLE PROPOSTA_ADITIVO (
    PAID            INT NOT NULL AUTO_INCREMENT,
    PANRPROP        INT          NOT NULL,
    PATPADITIVO     INT          NOT NULL,               -- TipoPropostaAditivo number
    PACODUSUADESAO  INT          NOT NULL DEFAULT 0,
    PADTADESAO      DATETIME     NOT NULL,
    PACODUSUCANCEL  INT          NOT NULL DEFAULT 0,
    PADTCANCEL      DATETIME     NOT NULL DEFAULT '1900-01-01 00:00:00',
    PRIMARY KEY (PAID),
    KEY IX_PROPADIT_PROP (PANRPROP, PATPADITIVO)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- SAA payroll-registration status entries, one per call, numbered per proposal (SET_SAA).
CREATE TABLE PROPOSTA_SAA (
    PSNRPROP        INT          NOT NULL,
    PSNRSEQ         INT          NOT NULL,
    PSLOGIN         VARCHAR(50)  NULL,
    PSSITAVB        INT          NOT NULL DEFAULT 0,     -- SAASituacaoAverbacao number
    PSVLRAVB        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PSMENSAGEM      VARCHAR(4000) NULL,
    PSIDSAA         VARCHAR(100) NULL,
    PSDTCAD         DATETIME     NOT NULL,
    PRIMARY KEY (PSNRPROP, PSNRSEQ)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- BPO registration status entries, one per call, numbered per proposal (SET_BPO).
CREATE TABLE PROPOSTA_BPO (
    PBNRPROP        INT          NOT NULL,
    PBNRSEQ         INT          NOT NULL,
    PBLOGIN         VARCHAR(50)  NULL,
    PBSITAVB        INT          NOT NULL DEFAULT 0,     -- BPOSituacaoAverbacao number (0 averbado)
    PBVLRAVB        DECIMAL(18,4) NOT NULL DEFAULT 0,
    PBMENSAGEM      VARCHAR(4000) NULL,
    PBCODEMPREST    VARCHAR(100) NULL,
    PBADE           VARCHAR(100) NULL,
    PBDTCAD         DATETIME     NOT NULL,
    PRIMARY KEY (PBNRPROP, PBNRSEQ)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Card applicant (DispatcherProponente.PreencherDataSetProponente); PROPOSTA.PRCODPROP points here.
CREATE TABLE PROPONENTE (
    PCCODPROP       INT NOT NULL AUTO_INCREMENT,
    PCCODCLI        INT          NOT NULL DEFAULT 0,
    PCNOMECLI       VARCHAR(200) NOT NULL,
    PCCPF           VARCHAR(14)  NULL,
    PCDTNASC        DATETIME     NOT NULL,
    PCNRBENEF       VARCHAR(30)  NULL,
    PCEMAIL         VARCHAR(200) NULL,
    PCDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PCUSUCAD        VARCHAR(50)  NULL,
    PRIMARY KEY (PCCODPROP)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Applicant phones (PTTPTEL / PTOPERADORA: TipoTelefone / TipoOperadora numbers).
CREATE TABLE PROPONENTE_TELEFONE (
    PTSEQ           INT NOT NULL AUTO_INCREMENT,
    PTCODPROP       INT          NOT NULL,
    PTTPTEL         INT          NOT NULL DEFAULT 0,
    PTDDD           VARCHAR(5)   NULL,
    PTFONE          VARCHAR(20)  NULL,
    PTOPERADORA     INT          NOT NULL DEFAULT 0,
    PRIMARY KEY (PTSEQ),
    KEY IX_PROPTEL_PROP (PTCODPROP)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Required-document checklist (PRODUTO.PRIDDOCOBRIG points here), its lines and its history.
CREATE TABLE DOCUMENTOS_OBRIGATORIOS (
    DOIDDOCOBRIG    INT NOT NULL AUTO_INCREMENT,
    DONOME          VARCHAR(200) NOT NULL,
    DODTCAD         DATETIME     NOT NULL,
    DOCODUSUCAD     INT          NOT NULL DEFAULT 0,
    PRIMARY KEY (DOIDDOCOBRIG)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- One line: a document type (TipoDocumento number), required or not, at a workflow status
-- (TipoSituacaoProposta code, e.g. 'AND').
CREATE TABLE DOCUMENTOS_OBRIGATORIOS_DETALHES (
    DDNRLINHA       INT NOT NULL AUTO_INCREMENT,
    DDIDDOCOBRIG    INT          NOT NULL,
    DDTIPODOC       INT          NOT NULL,
    DDOBRIG         CHAR(1)      NOT NULL DEFAULT 'N',
    DDSITESTEIRA    VARCHAR(10)  NULL,
    PRIMARY KEY (DDNRLINHA),
    KEY IX_DOCOBRIGDET_ID (DDIDDOCOBRIG)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- History header: the checklist's name before a change, numbered per checklist.
CREATE TABLE DOCUMENTOS_OBRIGATORIOS_HIST (
    DHIDDOCOBRIG    INT          NOT NULL,
    DHNRSEQ         INT          NOT NULL,
    DHNOME          VARCHAR(200) NOT NULL,
    DHCODUSUALT     INT          NOT NULL DEFAULT 0,
    DHDTALT         DATETIME     NOT NULL,
    PRIMARY KEY (DHIDDOCOBRIG, DHNRSEQ)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- History lines: the checklist's lines at history entry DXNRSEQ.
CREATE TABLE DOCUMENTOS_OBRIGATORIOS_DETALHES_HIST (
    DXNRLINHA       INT NOT NULL AUTO_INCREMENT,
    DXIDDOCOBRIG    INT          NOT NULL,
    DXNRSEQ         INT          NOT NULL,
    DXTIPODOC       INT          NOT NULL,
    DXOBRIG         CHAR(1)      NOT NULL DEFAULT 'N',
    DXSITESTEIRA    VARCHAR(10)  NULL,
    PRIMARY KEY (DXNRLINHA),
    KEY IX_DOCOBRIGDETHIST_ID (DXIDDOCOBRIG, DXNRSEQ)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Catalog of the client-registration fields a configuration can show or require.
CREATE TABLE CAMPOS_DISPONIVEIS (
    CSNOMECAMPO     VARCHAR(100) NOT NULL,
    CSDESCCAMPO     VARCHAR(200) NOT NULL DEFAULT '',
    PRIMARY KEY (CSNOMECAMPO)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO CAMPOS_DISPONIVEIS (CSNOMECAMPO, CSDESCCAMPO) VALUES
    ('RG', 'RG'), ('DATAEMISSAORG', 'Data de emissão do RG'), ('NOMEMAE', 'Nome da mãe'),
    ('NOMEPAI', 'Nome do pai'), ('NATURALIDADE', 'Naturalidade'), ('ESTADOCIVIL', 'Estado civil'),
    ('EMAIL', 'E-mail'), ('RENDA', 'Renda'), ('ENDERECO', 'Endereço residencial'),
    ('TELEFONECELULAR', 'Telefone celular');

-- Field configuration (PRODUTO.PRIDCMPOBRIG points here): header by (ID, sequence) and the
-- per-field flags of that version.
CREATE TABLE CAMPOS_OBRIGATORIOS (
    CBIDCMPOBRIG    INT NOT NULL AUTO_INCREMENT,
    CBNRSEQ         INT          NOT NULL DEFAULT 1,
    CBNOME          VARCHAR(200) NOT NULL,
    CBUSUCAD        VARCHAR(50)  NULL,
    CBDTCAD         DATETIME     NOT NULL,
    PRIMARY KEY (CBIDCMPOBRIG, CBNRSEQ)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE CAMPOS_OBRIGATORIOS_DETALHES (
    CFIDCMPOBRIG    INT          NOT NULL,
    CFNRSEQ         INT          NOT NULL,
    CFNOMECAMPO     VARCHAR(100) NOT NULL,
    CFOBRIG         CHAR(1)      NOT NULL DEFAULT 'N',
    CFEXIBIR        CHAR(1)      NOT NULL DEFAULT 'N',
    PRIMARY KEY (CFIDCMPOBRIG, CFNRSEQ, CFNOMECAMPO)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DELIMITER //

-- =========================================================================================
-- BoEsteira: workflow models
-- =========================================================================================

CREATE PROCEDURE JD_SP_ESTEIRA_MODELO_CONSULTAR_V1(IN p_codesteira INT)
BEGIN
    SELECT EMCODEST, EMNOMEEST FROM ESTEIRA WHERE EMCODEST = p_codesteira;
END //

CREATE PROCEDURE JD_SP_ESTEIRA_MODELO_CONSULTAR_LISTA_V1()
BEGIN
    SELECT EMCODEST, EMNOMEEST FROM ESTEIRA ORDER BY EMNOMEEST, EMCODEST;
END //

-- Args 2, [1] out = new EMCODEST.
CREATE PROCEDURE JD_SP_ESTEIRA_MODELO_INCLUIR_V1(IN p_nome VARCHAR(200), OUT p_codesteira INT)
BEGIN
    INSERT INTO ESTEIRA (EMNOMEEST) VALUES (p_nome);
    SET p_codesteira = LAST_INSERT_ID();
END //

CREATE PROCEDURE JD_SP_ESTEIRA_MODELO_ALTERAR_V1(IN p_codesteira INT, IN p_nome VARCHAR(200))
BEGIN
    UPDATE ESTEIRA SET EMNOMEEST = p_nome WHERE EMCODEST = p_codesteira;
END //

-- Args 6: code (0 = any), name (''/NULL = any, else contains), "S" = count only / "N" = rows,
-- start row (offset), page size, [5] out = total count (set in both modes).
CREATE PROCEDURE JD_SP_ESTEIRA_MODELO_LISTA_PAG_V1(
    IN p_codesteira INT, IN p_nome VARCHAR(200), IN p_somentequantidade CHAR(1),
    IN p_startrow INT, IN p_maxrows INT, OUT p_total INT)
BEGIN
    SELECT COUNT(*) INTO p_total
    FROM ESTEIRA
    WHERE (IFNULL(p_codesteira, 0) = 0 OR EMCODEST = p_codesteira)
      AND (IFNULL(p_nome, '') = '' OR EMNOMEEST LIKE CONCAT('%', p_nome, '%'));

    IF IFNULL(p_somentequantidade, 'N') <> 'S' THEN
        SELECT EMCODEST, EMNOMEEST
        FROM ESTEIRA
        WHERE (IFNULL(p_codesteira, 0) = 0 OR EMCODEST = p_codesteira)
          AND (IFNULL(p_nome, '') = '' OR EMNOMEEST LIKE CONCAT('%', p_nome, '%'))
        ORDER BY EMNOMEEST, EMCODEST
        LIMIT p_maxrows OFFSET p_startrow;
    END IF;
END //

-- =========================================================================================
-- BoEsteira: activities
-- =========================================================================================

-- Args 3: removes every activity of the workflow (the caller then inserts the new set in the
-- same transaction) and stamps who replaced them and when.
CREATE PROCEDURE JD_SP_ESTEIRA_EXCLUIR_V4(IN p_codesteira INT, IN p_login VARCHAR(50), IN p_data DATETIME)
BEGIN
    DELETE FROM ESTEIRA_ATIVIDADE WHERE ETCODEST = p_codesteira;
    UPDATE ESTEIRA SET EMUSUALTATIV = p_login, EMDTALTATIV = p_data WHERE EMCODEST = p_codesteira;
END //

-- Args 21: one activity. Process/action codes arrive as their DefaultValue codes ('' when the
-- member has none); the two raw booleans as 1/0.
CREATE PROCEDURE JD_SP_ESTEIRA_INCLUIR_V5(
    IN p_codesteira INT, IN p_nratividade INT, IN p_descricao VARCHAR(200), IN p_fase INT,
    IN p_nrapr INT, IN p_nraprf INT, IN p_nrrep INT, IN p_nrpen INT,
    IN p_sitapr VARCHAR(10), IN p_sitpen VARCHAR(10), IN p_sitrep VARCHAR(10),
    IN p_processo VARCHAR(30), IN p_tpacao VARCHAR(10), IN p_validafase CHAR(1),
    IN p_validaalcada CHAR(1), IN p_aprovacaoconsecutiva CHAR(1), IN p_retornofluxo TINYINT,
    IN p_tpacaorep VARCHAR(10), IN p_tpacaopen VARCHAR(10), IN p_processaemlote TINYINT,
    IN p_horamaxaprovacao VARCHAR(10))
BEGIN
    INSERT INTO ESTEIRA_ATIVIDADE (ETCODEST, ETNRATIV, ETDESCRICAO, ETFASE, ETNRAPR, ETNRAPRF,
        ETNRREP, ETNRPEN, ETSITAPR, ETSITPEN, ETSITREP, ETPROCESSO, ETTPACAO, ETCNSFASE,
        ETCNSALC, ETAPRCNS, ETRETFLUXO, ETTPACAOREP, ETTPACAOPEN, ETPROCESSAEMLOTE,
        ETMAXHORAAPROVACAO)
    VALUES (p_codesteira, p_nratividade, COALESCE(p_descricao, ''), COALESCE(p_fase, 0),
        COALESCE(p_nrapr, 0), COALESCE(p_nraprf, 0), COALESCE(p_nrrep, 0), COALESCE(p_nrpen, 0),
        COALESCE(p_sitapr, ''), COALESCE(p_sitpen, ''), COALESCE(p_sitrep, ''),
        COALESCE(p_processo, ''), COALESCE(p_tpacao, ''), COALESCE(p_validafase, 'N'),
        COALESCE(p_validaalcada, 'N'), COALESCE(p_aprovacaoconsecutiva, 'N'),
        COALESCE(p_retornofluxo, 0), COALESCE(p_tpacaorep, ''), COALESCE(p_tpacaopen, ''),
        COALESCE(p_processaemlote, 0), COALESCE(p_horamaxaprovacao, ''));
END //

-- Args 2: the activity p_nratividade of the workflow, or all of them (by number) when it is 0.
CREATE PROCEDURE JD_SP_ESTEIRA_CONSULTAR_V5(IN p_codesteira INT, IN p_nratividade INT)
BEGIN
    SELECT ETCODEST, ETNRATIV, ETDESCRICAO, ETFASE, ETPROCESSO, ETTPACAO, ETNRAPR, ETNRAPRF,
           ETSITAPR, ETTPACAOREP, ETNRREP, ETSITREP, ETTPACAOPEN, ETNRPEN, ETSITPEN, ETCNSFASE,
           ETCNSALC, ETAPRCNS, ETRETFLUXO, ETPROCESSAEMLOTE, ETMAXHORAAPROVACAO
    FROM ESTEIRA_ATIVIDADE
    WHERE ETCODEST = p_codesteira
      AND (IFNULL(p_nratividade, 0) = 0 OR ETNRATIV = p_nratividade)
    ORDER BY ETNRATIV;
END //

-- Args 2 (raw DataSet): the activities of the workflows that the promotora's proposals for
-- the employer run on (PROPOSTA.PRCODEST), one row per activity.
CREATE PROCEDURE JD_SP_ESTEIRA_ATIV_EST_ORIGEM_V1(IN p_codpromotora INT, IN p_codempregador INT)
BEGIN
    SELECT E.EMCODEST, E.EMNOMEEST, A.ETNRATIV, A.ETDESCRICAO, A.ETFASE, A.ETPROCESSO,
           A.ETPROCESSAEMLOTE, A.ETRETFLUXO
    FROM ESTEIRA E
    JOIN ESTEIRA_ATIVIDADE A ON A.ETCODEST = E.EMCODEST
    WHERE EXISTS (SELECT 1 FROM PROPOSTA P
                  WHERE P.PRCODEST = E.EMCODEST
                    AND P.PRCODPROM = p_codpromotora
                    AND P.PRCODEMPR = p_codempregador)
    ORDER BY E.EMCODEST, A.ETNRATIV;
END //

-- Args 1: the stored PlantUML of the workflow (NULL when none was stored).
CREATE PROCEDURE JD_SP_ESTEIRA_CONSULTAR_DIAGRAMA_V1(IN p_codesteira INT)
BEGIN
    SELECT UML_ESTEIRA FROM ESTEIRA WHERE EMCODEST = p_codesteira;
END //

-- Args 1 (CSV export): every workflow with its activities, for a known login (an unknown
-- login gets no rows).
CREATE PROCEDURE JD_SP_ESTEIRA_DATASET_CSV_V2(IN p_login VARCHAR(50))
BEGIN
    SELECT E.EMCODEST AS CODIGO_ESTEIRA, E.EMNOMEEST AS NOME_ESTEIRA,
           A.ETNRATIV AS ATIVIDADE, A.ETDESCRICAO AS DESCRICAO, A.ETFASE AS FASE,
           A.ETPROCESSO AS PROCESSO, A.ETTPACAO AS ACAO_APROVACAO, A.ETNRAPR AS ATIVIDADE_APROVACAO,
           A.ETSITAPR AS SITUACAO_APROVACAO, A.ETTPACAOPEN AS ACAO_PENDENCIA,
           A.ETNRPEN AS ATIVIDADE_PENDENCIA, A.ETSITPEN AS SITUACAO_PENDENCIA,
           A.ETTPACAOREP AS ACAO_REPROVACAO, A.ETNRREP AS ATIVIDADE_REPROVACAO,
           A.ETSITREP AS SITUACAO_REPROVACAO
    FROM ESTEIRA E
    JOIN USUARIO U ON U.USLOGIN = p_login
    LEFT JOIN ESTEIRA_ATIVIDADE A ON A.ETCODEST = E.EMCODEST
    ORDER BY E.EMCODEST, A.ETNRATIV;
END //

-- =========================================================================================
-- BoFormalizacao
-- =========================================================================================

CREATE PROCEDURE JD_SP_FORMALIZACAO_CONSULTAR_V2(IN p_idformalizacao INT)
BEGIN
    SELECT FRIDFORM, FRNOMEFORM, FRNOMEDOC, FRTIPODOC, FRIDTEMPLATE, FRIDPASTA, FRSELFIE,
           FRDOCIDENT, FRLIVENESS, FRUSUCAD, FRDOCADICIONAL
    FROM FORMALIZACAO WHERE FRIDFORM = p_idformalizacao;
END //

CREATE PROCEDURE JD_SP_FORMALIZACAO_LISTA_V2()
BEGIN
    SELECT FRIDFORM, FRNOMEFORM, FRNOMEDOC, FRTIPODOC, FRIDTEMPLATE, FRIDPASTA, FRSELFIE,
           FRDOCIDENT, FRLIVENESS, FRUSUCAD, FRDOCADICIONAL
    FROM FORMALIZACAO ORDER BY FRNOMEFORM, FRIDFORM;
END //

-- Args 12, [11] out = new FRIDFORM.
CREATE PROCEDURE JD_SP_FORMALIZACAO_INCLUIR_V2(
    IN p_nomeformalizacao VARCHAR(200), IN p_nomedocumento VARCHAR(200), IN p_tipodocumento VARCHAR(50),
    IN p_idtemplate VARCHAR(100), IN p_idpasta VARCHAR(100), IN p_selfie CHAR(1),
    IN p_docidentificacao CHAR(1), IN p_liveness CHAR(1), IN p_docadicional VARCHAR(200),
    IN p_login VARCHAR(50), IN p_data DATETIME, OUT p_idformalizacao INT)
BEGIN
    INSERT INTO FORMALIZACAO (FRNOMEFORM, FRNOMEDOC, FRTIPODOC, FRIDTEMPLATE, FRIDPASTA, FRSELFIE,
        FRDOCIDENT, FRLIVENESS, FRDOCADICIONAL, FRUSUCAD, FRDTCAD)
    VALUES (p_nomeformalizacao, p_nomedocumento, p_tipodocumento, p_idtemplate, p_idpasta, p_selfie,
        p_docidentificacao, p_liveness, p_docadicional, p_login, p_data);
    SET p_idformalizacao = LAST_INSERT_ID();
END //

-- Args 11 (no folder id: a template keeps the folder it was created with).
CREATE PROCEDURE JD_SP_FORMALIZACAO_ALTERAR_V2(
    IN p_idformalizacao INT, IN p_nomeformalizacao VARCHAR(200), IN p_nomedocumento VARCHAR(200),
    IN p_tipodocumento VARCHAR(50), IN p_idtemplate VARCHAR(100), IN p_selfie CHAR(1),
    IN p_docidentificacao CHAR(1), IN p_liveness CHAR(1), IN p_docadicional VARCHAR(200),
    IN p_login VARCHAR(50), IN p_data DATETIME)
BEGIN
    UPDATE FORMALIZACAO SET FRNOMEFORM = p_nomeformalizacao, FRNOMEDOC = p_nomedocumento,
        FRTIPODOC = p_tipodocumento, FRIDTEMPLATE = p_idtemplate, FRSELFIE = p_selfie,
        FRDOCIDENT = p_docidentificacao, FRLIVENESS = p_liveness,
        FRDOCADICIONAL = p_docadicional, FRUSUALT = p_login, FRDTALT = p_data
    WHERE FRIDFORM = p_idformalizacao;
END //

CREATE PROCEDURE JD_SP_FORMALIZACAO_TAGS_CONSULTAR(IN p_idformalizacao INT)
BEGIN
    SELECT FTCHAVE FROM FORMALIZACAO_TAG WHERE FTIDFORM = p_idformalizacao ORDER BY FTCHAVE;
END //

CREATE PROCEDURE JD_SP_FORMALIZACAO_TAGS_INCLUIR(IN p_idformalizacao INT, IN p_chave VARCHAR(100))
BEGIN
    INSERT INTO FORMALIZACAO_TAG (FTIDFORM, FTCHAVE) VALUES (p_idformalizacao, p_chave);
END //

-- Args 2: the key p_chave of the template, or all its keys when p_chave is ''/NULL.
CREATE PROCEDURE JD_SP_FORMALIZACAO_TAGS_EXCLUIR(IN p_idformalizacao INT, IN p_chave VARCHAR(100))
BEGIN
    DELETE FROM FORMALIZACAO_TAG
    WHERE FTIDFORM = p_idformalizacao
      AND (IFNULL(p_chave, '') = '' OR FTCHAVE = p_chave);
END //

-- =========================================================================================
-- BoAditivo
-- =========================================================================================

-- Args 5, [4] out = new PAID. The type arrives as its code text ("0", "1").
CREATE PROCEDURE JD_SP_PROPOSTA_ADITIVO_INCLUIR_V1(
    IN p_nrproposta INT, IN p_tipoaditivo VARCHAR(5), IN p_codusuario INT, IN p_dataadesao DATETIME,
    OUT p_id INT)
BEGIN
    INSERT INTO PROPOSTA_ADITIVO (PANRPROP, PATPADITIVO, PACODUSUADESAO, PADTADESAO)
    VALUES (p_nrproposta, CAST(p_tipoaditivo AS INT), p_codusuario, p_dataadesao);
    SET p_id = LAST_INSERT_ID();
END //

-- Args 4: cancels the proposal's active addendum(s) of the type.
CREATE PROCEDURE JD_SP_PROPOSTA_ADITIVO_CANCELAR_V1(
    IN p_nrproposta INT, IN p_tipoaditivo VARCHAR(5), IN p_codusuario INT, IN p_datacancel DATETIME)
BEGIN
    UPDATE PROPOSTA_ADITIVO SET PACODUSUCANCEL = p_codusuario, PADTCANCEL = p_datacancel
    WHERE PANRPROP = p_nrproposta AND PATPADITIVO = CAST(p_tipoaditivo AS INT)
      AND PACODUSUCANCEL = 0 AND PADTCANCEL = '1900-01-01 00:00:00';
END //

-- Args 2: the proposal's latest addendum of the type (cancelled or not).
CREATE PROCEDURE JD_SP_PROPOSTA_ADITIVO_CONSULTAR_V1(IN p_nrproposta INT, IN p_tipoaditivo VARCHAR(5))
BEGIN
    SELECT PAID, PANRPROP, PATPADITIVO, PACODUSUADESAO, PADTADESAO, PACODUSUCANCEL, PADTCANCEL
    FROM PROPOSTA_ADITIVO
    WHERE PANRPROP = p_nrproposta AND PATPADITIVO = CAST(p_tipoaditivo AS INT)
    ORDER BY PAID DESC
    LIMIT 1;
END //

-- =========================================================================================
-- BoSAA
-- =========================================================================================

-- Args 7: a new status entry, numbered after the proposal's last one.
CREATE PROCEDURE JD_SP_PROPOSTA_SAA_INCLUIR(
    IN p_nrproposta INT, IN p_login VARCHAR(50), IN p_situacao INT, IN p_valor DECIMAL(18,4),
    IN p_mensagem VARCHAR(4000), IN p_idsaa VARCHAR(100), IN p_data DATETIME)
BEGIN
    INSERT INTO PROPOSTA_SAA (PSNRPROP, PSNRSEQ, PSLOGIN, PSSITAVB, PSVLRAVB, PSMENSAGEM, PSIDSAA, PSDTCAD)
    SELECT p_nrproposta, COALESCE(MAX(PSNRSEQ), 0) + 1, p_login, p_situacao, COALESCE(p_valor, 0),
           p_mensagem, p_idsaa, p_data
    FROM PROPOSTA_SAA WHERE PSNRPROP = p_nrproposta;
END //

-- Args 1: the proposal's last entry.
CREATE PROCEDURE JD_SP_PROPOSTA_SAA_CONSULTAR_SITUACAO(IN p_nrproposta INT)
BEGIN
    SELECT PSNRPROP, PSNRSEQ, PSLOGIN, PSSITAVB, PSVLRAVB, PSMENSAGEM, PSIDSAA, PSDTCAD
    FROM PROPOSTA_SAA WHERE PSNRPROP = p_nrproposta
    ORDER BY PSNRSEQ DESC LIMIT 1;
END //

-- Args 1: the proposal's last entry that carries an SAA id.
CREATE PROCEDURE JD_SP_PROPOSTA_SAA_CONSULTAR_IDSAA(IN p_nrproposta INT)
BEGIN
    SELECT PSNRPROP, PSNRSEQ, PSLOGIN, PSSITAVB, PSVLRAVB, PSMENSAGEM, PSIDSAA, PSDTCAD
    FROM PROPOSTA_SAA WHERE PSNRPROP = p_nrproposta AND IFNULL(PSIDSAA, '') <> ''
    ORDER BY PSNRSEQ DESC LIMIT 1;
END //

-- Args 1: every entry, oldest first.
CREATE PROCEDURE JD_SP_PROPOSTA_SAA_CONSULTAR_HISTORICO(IN p_nrproposta INT)
BEGIN
    SELECT PSNRPROP, PSNRSEQ, PSLOGIN, PSSITAVB, PSVLRAVB, PSMENSAGEM, PSIDSAA, PSDTCAD
    FROM PROPOSTA_SAA WHERE PSNRPROP = p_nrproposta
    ORDER BY PSNRSEQ;
END //

-- =========================================================================================
-- BoBPO
-- =========================================================================================

-- Args 8: a new status entry, numbered after the proposal's last one.
CREATE PROCEDURE JD_SP_PROPOSTA_BPO_INCLUIR(
    IN p_nrproposta INT, IN p_login VARCHAR(50), IN p_situacao INT, IN p_valor DECIMAL(18,4),
    IN p_mensagem VARCHAR(4000), IN p_codemprestimo VARCHAR(100), IN p_ade VARCHAR(100),
    IN p_data DATETIME)
BEGIN
    INSERT INTO PROPOSTA_BPO (PBNRPROP, PBNRSEQ, PBLOGIN, PBSITAVB, PBVLRAVB, PBMENSAGEM,
        PBCODEMPREST, PBADE, PBDTCAD)
    SELECT p_nrproposta, COALESCE(MAX(PBNRSEQ), 0) + 1, p_login, p_situacao, COALESCE(p_valor, 0),
           p_mensagem, p_codemprestimo, p_ade, p_data
    FROM PROPOSTA_BPO WHERE PBNRPROP = p_nrproposta;
END //

-- Args 1: the proposal's last entry.
CREATE PROCEDURE JD_SP_PROPOSTA_BPO_CONSULTAR_SITUACAO(IN p_nrproposta INT)
BEGIN
    SELECT PBNRPROP, PBNRSEQ, PBLOGIN, PBSITAVB, PBVLRAVB, PBMENSAGEM, PBADE, PBCODEMPREST, PBDTCAD
    FROM PROPOSTA_BPO WHERE PBNRPROP = p_nrproposta
    ORDER BY PBNRSEQ DESC LIMIT 1;
END //

-- Args 1: every entry, oldest first.
CREATE PROCEDURE JD_SP_PROPOSTA_BPO_CONSULTAR_HISTORICO(IN p_nrproposta INT)
BEGIN
    SELECT PBNRPROP, PBNRSEQ, PBLOGIN, PBSITAVB, PBVLRAVB, PBMENSAGEM, PBADE, PBCODEMPREST, PBDTCAD
    FROM PROPOSTA_BPO WHERE PBNRPROP = p_nrproposta
    ORDER BY PBNRSEQ;
END //

-- =========================================================================================
-- BoProponente
-- =========================================================================================

-- Args 8, [7] out = new PCCODPROP.
CREATE PROCEDURE JD_SP_PROPONENTE_INCLUIR(
    IN p_codcliente INT, IN p_nome VARCHAR(200), IN p_cpf VARCHAR(14), IN p_dtnasc DATETIME,
    IN p_nrbeneficio VARCHAR(30), IN p_email VARCHAR(200), IN p_usucad VARCHAR(50),
    OUT p_codproponente INT)
BEGIN
    INSERT INTO PROPONENTE (PCCODCLI, PCNOMECLI, PCCPF, PCDTNASC, PCNRBENEF, PCEMAIL, PCUSUCAD)
    VALUES (COALESCE(p_codcliente, 0), p_nome, p_cpf, p_dtnasc, p_nrbeneficio, p_email, p_usucad);
    SET p_codproponente = LAST_INSERT_ID();
END //

CREATE PROCEDURE JD_SP_PROPONENTE_TELEFONEINCLUIR(
    IN p_codproponente INT, IN p_tptelefone INT, IN p_ddd VARCHAR(5), IN p_fone VARCHAR(20),
    IN p_operadora INT)
BEGIN
    INSERT INTO PROPONENTE_TELEFONE (PTCODPROP, PTTPTEL, PTDDD, PTFONE, PTOPERADORA)
    VALUES (p_codproponente, p_tptelefone, p_ddd, p_fone, p_operadora);
END //

CREATE PROCEDURE JD_SP_PROPONENTECONSULTA_CODIGO(IN p_codproponente INT)
BEGIN
    SELECT PCCODPROP, PCCODCLI, PCNOMECLI, PCCPF, PCDTNASC, PCNRBENEF, PCEMAIL, PCDTCAD, PCUSUCAD
    FROM PROPONENTE WHERE PCCODPROP = p_codproponente;
END //

CREATE PROCEDURE JD_SP_PROPONENTE_TELEFONECONSULTA_CODIGO(IN p_codproponente INT)
BEGIN
    SELECT PTTPTEL, PTDDD, PTFONE, PTOPERADORA
    FROM PROPONENTE_TELEFONE WHERE PTCODPROP = p_codproponente
    ORDER BY PTSEQ;
END //

-- =========================================================================================
-- BoDocumentosObrigatorios
-- =========================================================================================

-- Args 4, [3] out = new DOIDDOCOBRIG.
CREATE PROCEDURE JD_SP_DOCUMENTOS_OBRIGATORIOS_INCLUIR(
    IN p_nome VARCHAR(200), IN p_codusuario INT, IN p_data DATETIME, OUT p_id INT)
BEGIN
    INSERT INTO DOCUMENTOS_OBRIGATORIOS (DONOME, DODTCAD, DOCODUSUCAD)
    VALUES (p_nome, p_data, COALESCE(p_codusuario, 0));
    SET p_id = LAST_INSERT_ID();
END //

CREATE PROCEDURE JD_SP_DOCUMENTOS_OBRIGATORIOS_ALTERAR(IN p_id INT, IN p_nome VARCHAR(200))
BEGIN
    UPDATE DOCUMENTOS_OBRIGATORIOS SET DONOME = p_nome WHERE DOIDDOCOBRIG = p_id;
END //

CREATE PROCEDURE JD_SP_DOCUMENTOS_OBRIGATORIOS_CONSULTAR(IN p_id INT)
BEGIN
    SELECT DOIDDOCOBRIG, DONOME, DODTCAD, DOCODUSUCAD
    FROM DOCUMENTOS_OBRIGATORIOS WHERE DOIDDOCOBRIG = p_id;
END //

-- Args 1: name filter (''/NULL = all, else contains).
CREATE PROCEDURE JD_SP_DOCUMENTOS_OBRIGATORIOS_LISTA(IN p_nome VARCHAR(200))
BEGIN
    SELECT DOIDDOCOBRIG, DONOME, DODTCAD, DOCODUSUCAD
    FROM DOCUMENTOS_OBRIGATORIOS
    WHERE IFNULL(p_nome, '') = '' OR DONOME LIKE CONCAT('%', p_nome, '%')
    ORDER BY DONOME, DOIDDOCOBRIG;
END //

CREATE PROCEDURE JD_SP_DOCUMENTOS_OBRIGATORIOS_DETALHES_CONSULTAR(IN p_id INT)
BEGIN
    SELECT DDIDDOCOBRIG, DDTIPODOC, DDOBRIG, DDSITESTEIRA
    FROM DOCUMENTOS_OBRIGATORIOS_DETALHES WHERE DDIDDOCOBRIG = p_id
    ORDER BY DDNRLINHA;
END //

CREATE PROCEDURE JD_SP_DOCUMENTOS_OBRIGATORIOS_DETALHES_EXCLUIR(IN p_id INT)
BEGIN
    DELETE FROM DOCUMENTOS_OBRIGATORIOS_DETALHES WHERE DDIDDOCOBRIG = p_id;
END //

CREATE PROCEDURE JD_SP_DOCUMENTOS_OBRIGATORIOS_DETALHES_INCLUIR(
    IN p_id INT, IN p_tipodocumento INT, IN p_obrigatorio CHAR(1), IN p_situacaoesteira VARCHAR(10))
BEGIN
    INSERT INTO DOCUMENTOS_OBRIGATORIOS_DETALHES (DDIDDOCOBRIG, DDTIPODOC, DDOBRIG, DDSITESTEIRA)
    VALUES (p_id, p_tipodocumento, COALESCE(p_obrigatorio, 'N'), p_situacaoesteira);
END //

-- Args 4, [3] out = history sequence: snapshots the checklist's current name under the next
-- sequence number of this checklist.
CREATE PROCEDURE JD_SP_DOCUMENTOS_OBRIGATORIOS_HISTORICO_INCLUIR(
    IN p_id INT, IN p_codusuario INT, IN p_data DATETIME, OUT p_nrseq INT)
BEGIN
    SELECT COALESCE(MAX(DHNRSEQ), 0) + 1 INTO p_nrseq
    FROM DOCUMENTOS_OBRIGATORIOS_HIST WHERE DHIDDOCOBRIG = p_id;

    INSERT INTO DOCUMENTOS_OBRIGATORIOS_HIST (DHIDDOCOBRIG, DHNRSEQ, DHNOME, DHCODUSUALT, DHDTALT)
    SELECT DOIDDOCOBRIG, p_nrseq, DONOME, COALESCE(p_codusuario, 0), p_data
    FROM DOCUMENTOS_OBRIGATORIOS WHERE DOIDDOCOBRIG = p_id;
END //

-- Args 2: copies the checklist's current lines into history entry p_nrseq.
CREATE PROCEDURE JD_SP_DOCUMENTOS_OBRIGATORIOS_HISTORICO_DETALHES_INCLUIR(IN p_id INT, IN p_nrseq INT)
BEGIN
    INSERT INTO DOCUMENTOS_OBRIGATORIOS_DETALHES_HIST (DXIDDOCOBRIG, DXNRSEQ, DXTIPODOC, DXOBRIG, DXSITESTEIRA)
    SELECT DDIDDOCOBRIG, p_nrseq, DDTIPODOC, DDOBRIG, DDSITESTEIRA
    FROM DOCUMENTOS_OBRIGATORIOS_DETALHES WHERE DDIDDOCOBRIG = p_id
    ORDER BY DDNRLINHA;
END //

-- =========================================================================================
-- BoCamposObrigatorios
-- =========================================================================================

-- Args 4, [3] out = new CBIDCMPOBRIG; the configuration starts at sequence 1.
CREATE PROCEDURE JD_SP_CAMPOS_OBRIGATORIOS_INCLUIR(
    IN p_nome VARCHAR(200), IN p_login VARCHAR(50), IN p_data DATETIME, OUT p_id INT)
BEGIN
    INSERT INTO CAMPOS_OBRIGATORIOS (CBNRSEQ, CBNOME, CBUSUCAD, CBDTCAD)
    VALUES (1, p_nome, p_login, p_data);
    SET p_id = LAST_INSERT_ID();
END //

CREATE PROCEDURE JD_SP_CAMPOS_OBRIGATORIOS_CONSULTAR(IN p_id INT, IN p_nrseq INT)
BEGIN
    SELECT CBIDCMPOBRIG, CBNRSEQ, CBNOME
    FROM CAMPOS_OBRIGATORIOS WHERE CBIDCMPOBRIG = p_id AND CBNRSEQ = p_nrseq;
END //

-- Args 2: every catalog field with its flags in configuration (ID, sequence); NULL flags when
-- the configuration has no line for the field.
CREATE PROCEDURE JD_SP_CAMPOS_OBRIGATORIOS_DETALHES_CONSULTAR(IN p_id INT, IN p_nrseq INT)
BEGIN
    SELECT C.CSNOMECAMPO, C.CSDESCCAMPO, F.CFOBRIG, F.CFEXIBIR
    FROM CAMPOS_DISPONIVEIS C
    LEFT JOIN CAMPOS_OBRIGATORIOS_DETALHES F
           ON F.CFNOMECAMPO = C.CSNOMECAMPO AND F.CFIDCMPOBRIG = p_id AND F.CFNRSEQ = p_nrseq
    ORDER BY C.CSNOMECAMPO;
END //

CREATE PROCEDURE JD_SP_CAMPOS_OBRIGATORIOS_LISTA()
BEGIN
    SELECT CBIDCMPOBRIG, CBNRSEQ, CBNOME
    FROM CAMPOS_OBRIGATORIOS ORDER BY CBNOME, CBIDCMPOBRIG, CBNRSEQ;
END //

CREATE PROCEDURE JD_SP_CAMPOS_DISPONIVEIS_LISTA()
BEGIN
    SELECT CSNOMECAMPO, CSDESCCAMPO FROM CAMPOS_DISPONIVEIS ORDER BY CSNOMECAMPO;
END //

CREATE PROCEDURE JD_SP_CAMPOS_OBRIGATORIOS_DETALHES_EXCLUIR(IN p_id INT, IN p_nrseq INT)
BEGIN
    DELETE FROM CAMPOS_OBRIGATORIOS_DETALHES WHERE CFIDCMPOBRIG = p_id AND CFNRSEQ = p_nrseq;
END //

CREATE PROCEDURE JD_SP_CAMPOS_OBRIGATORIOS_DETALHES_INCLUIR(
    IN p_id INT, IN p_nrseq INT, IN p_nomecampo VARCHAR(100), IN p_obrigatorio CHAR(1),
    IN p_exibir CHAR(1))
BEGIN
    INSERT INTO CAMPOS_OBRIGATORIOS_DETALHES (CFIDCMPOBRIG, CFNRSEQ, CFNOMECAMPO, CFOBRIG, CFEXIBIR)
    VALUES (p_id, p_nrseq, p_nomecampo, COALESCE(p_obrigatorio, 'N'), COALESCE(p_exibir, 'N'));
END //

DELIMITER ;
