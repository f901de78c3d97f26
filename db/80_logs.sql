-- 80_logs.sql : API/webhook logs and log rules (DispatcherLogAPI / BoLogAPI), do-not-disturb
-- lookups (DispatcherNaoPerturbe), the blocklist (DispatcherListaRestritiva), external API
-- tokens (DispatcherApiToken), the bureau cache (DispatcherBigData) and the partner bank's
-- proposal link, GED checklist and banks (DispatcherTelreNix). Their tables live here; the
-- proposal (PROPOSTA.PRTPPROP) and the promotora (PRNOMEPROM) come from 01_tabelas.sql.
-- Date ranges (ini, fim) take whole days: fim counts up to its last second.

-- Legacy API call log (JD_SP_LOGAPI_INCLUIR).
CREATE TABLE LOGAPI (
    LANRSEQ         INT NOT NULL AUTO_INCREMENT,
    LANRPROP        INT          NOT NULL DEFAULT 0,
    LAMETODO        INT          NOT NULL DEFAULT 0,
    LAUSUCAD        VARCHAR(50)  NULL,
    LADTCAD         DATETIME     NOT NULL,
    LAXML           LONGTEXT     NULL,
    PRIMARY KEY (LANRSEQ),
    KEY IX_LOGAPI_PROP (LANRPROP)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Outbound request log. A row is made by JD_SP_LOGAPIEXT_REQUEST_INCLUIR, or by
-- JD_SP_LOGAPIEXT_GERAR_ID_V1 (only the id and date) and then filled by the NLog target
-- through JD_SP_LOGAPIEXT_REQUEST_ATUALIZAR_V1.
CREATE TABLE LOGAPIEXT_REQUEST (
    RQIDREQ         INT NOT NULL AUTO_INCREMENT,
    RQNRPROP        INT          NOT NULL DEFAULT 0,
    RQENDPOINT      VARCHAR(500) NULL,
    RQMETODO        VARCHAR(10)  NULL,
    RQDTREQ         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    RQUSUCAD        VARCHAR(50)  NULL,
    RQBODY          LONGTEXT     NULL,
    PRIMARY KEY (RQIDREQ),
    KEY IX_LOGAPIEXT_REQ_DT (RQDTREQ)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Response of an outbound request (JD_SP_LOGAPIEXT_RESPONSE_INCLUIR).
CREATE TABLE LOGAPIEXT_RESPONSE (
    RSNRSEQ         INT NOT NULL AUTO_INCREMENT,
    RSIDREQ         INT          NOT NULL,
    RSDTRET         DATETIME     NOT NULL,
    RSSTATUS        INT          NOT NULL DEFAULT 0,
    RSBODY          LONGTEXT     NULL,
    PRIMARY KEY (RSNRSEQ),
    KEY IX_LOGAPIEXT_RESP_REQ (RSIDREQ)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Inbound webhook log (LW set: LWIDREQ, LWNRPROP, LWENDPOINT, LWDTRET, LWBODY).
CREATE TABLE LOG_WEBHOOK (
    LWIDREQ         INT NOT NULL AUTO_INCREMENT,
    LWNRPROP        INT          NOT NULL DEFAULT 0,
    LWENDPOINT      VARCHAR(500) NULL,
    LWDTRET         DATETIME     NOT NULL,
    LWBODY          LONGTEXT     NULL,
    PRIMARY KEY (LWIDREQ),
    KEY IX_LOGWEBHOOK_PROP (LWNRPROP)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Per-endpoint log rules (read as API, NIVEL).
CREATE TABLE PARAMETROS_LOG (
    API             VARCHAR(500) NOT NULL,
    NIVEL           INT          NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Do-not-disturb lookups.
CREATE TABLE LOG_NAOPERTURBE (
    LNNRSEQ         INT NOT NULL AUTO_INCREMENT,
    LNFONE          VARCHAR(20)  NULL,
    LNORIGEM        VARCHAR(50)  NULL,
    LNDDD           VARCHAR(5)   NULL,
    LNCPF           VARCHAR(14)  NULL,
    LNTPCONS        VARCHAR(20)  NULL,
    LNLOGIN         VARCHAR(50)  NULL,
    LNCODPROM       INT          NOT NULL DEFAULT 0,
    LNDTCONS        DATETIME     NOT NULL,
    PRIMARY KEY (LNNRSEQ),
    KEY IX_LOGNAOPERT_DT (LNDTCONS)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Blocklist, one row per CPF (LR set). LRSTATUS: situacao code S/N/P/T; LRTPCOM: A/M/N.
CREATE TABLE LISTA_RESTRITIVA (
    LRNRSEQ         INT NOT NULL AUTO_INCREMENT,
    LRCPF           VARCHAR(14)  NOT NULL,
    LRSTATUS        CHAR(1)      NOT NULL DEFAULT 'S',
    LRDTCAD         DATETIME     NULL,
    LRUSUCAD        VARCHAR(50)  NULL,
    LRMOTIVO        VARCHAR(1000) NULL,
    LRTPCOM         CHAR(1)      NULL,
    PRIMARY KEY (LRNRSEQ),
    UNIQUE KEY UK_LISTA_RESTRITIVA_CPF (LRCPF)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- External API tokens, one row per insert; the read gives the newest of a system.
CREATE TABLE API_TOKEN (
    ATID            INT NOT NULL AUTO_INCREMENT,
    ATSISTEMA       VARCHAR(100) NOT NULL,
    ATTKTYPE        VARCHAR(50)  NULL,
    ATVALIDADE      INT          NOT NULL DEFAULT 0,     -- expires_in, seconds
    ATACCESSTK      TEXT         NULL,
    ATREFRESHTK     TEXT         NULL,
    ATDTCAD         DATETIME     NOT NULL,
    ATUSUCAD        VARCHAR(50)  NULL,
    PRIMARY KEY (ATID),
    KEY IX_API_TOKEN_SIS (ATSISTEMA)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Cached bureau responses: the JSON of one lookup, by method code (ConverterMetodosCrediLink)
-- and key (the CPF/CNPJ). BDNRSEQ numbers the lookups; the read gives it back as CLXML.
CREATE TABLE BIGDATA (
    BDNRSEQ         INT NOT NULL AUTO_INCREMENT,
    BDUSUARIO       VARCHAR(50)  NULL,
    BDMETODO        VARCHAR(30)  NOT NULL,
    BDCHAVE         VARCHAR(20)  NOT NULL,
    BDJSON          LONGTEXT     NULL,
    BDDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (BDNRSEQ),
    KEY IX_BIGDATA_CHAVE (BDMETODO, BDCHAVE)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- The partner bank's proposal and contract numbers for a proposal (MR set).
CREATE TABLE MAXIMA_PROPOSTA (
    MRNRPROP        INT          NOT NULL,
    MRNRPROPMAX     VARCHAR(50)  NULL,
    MRNROPERMAX     VARCHAR(50)  NULL,
    MRUSUCAD        VARCHAR(50)  NULL,
    MRSITPROP       VARCHAR(10)  NOT NULL DEFAULT '',    -- TipoSituacaoProposta code
    MRDTCAD         DATETIME     NOT NULL,
    PRIMARY KEY (MRNRPROP)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- GED documents the partner bank asks for, per proposal type (MG set). No writer here.
CREATE TABLE MAXIMA_GED (
    MGTPPROP        INT          NOT NULL,               -- TipoProposta number
    MGTIPODOC       INT          NOT NULL,               -- TipoDocumento number
    MGSEQBANCO      INT          NOT NULL DEFAULT 0,
    PRIMARY KEY (MGTPPROP, MGTIPODOC)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Banks. Flags 'S'/'N'; MBTPCONTA is the TipoConta number.
CREATE TABLE MAXIMA_BANCO (
    MBNRBCO         INT          NOT NULL,
    MBNOMEBCO       VARCHAR(200) NOT NULL,
    MBCNPJ          VARCHAR(20)  NULL,
    MBDIGITAL       CHAR(1)      NOT NULL DEFAULT 'N',
    MBTPCONTA       INT          NOT NULL DEFAULT 0,
    MBAGENCIA       VARCHAR(10)  NULL,
    MBAGENCIADV     VARCHAR(5)   NULL,
    MBCONTA         VARCHAR(20)  NULL,
    MBCONTADV       VARCHAR(5)   NULL,
    MBCODOPE        VARCHAR(10)  NULL,
    MBTRANSFER      CHAR(1)      NOT NULL DEFAULT 'N',
    MBATIVO         CHAR(1)      NOT NULL DEFAULT 'S',
    PRIMARY KEY (MBNRBCO)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DELIMITER //

-- ===================================================================== API logs (BoLogAPI)

-- Args 5 (proposta, metodo, login, data, xml).
CREATE PROCEDURE JD_SP_LOGAPI_INCLUIR(
    IN p_nrprop INT, IN p_metodo INT, IN p_login VARCHAR(50), IN p_data DATETIME, IN p_xml LONGTEXT)
BEGIN
    INSERT INTO LOGAPI (LANRPROP, LAMETODO, LAUSUCAD, LADTCAD, LAXML)
    VALUES (p_nrprop, p_metodo, p_login, p_data, p_xml);
END //

-- No args; the new request id is the return value.
CREATE PROCEDURE JD_SP_LOGAPIEXT_GERAR_ID_V1(OUT RETURN_VALUE INT)
BEGIN
    INSERT INTO LOGAPIEXT_REQUEST (RQDTREQ) VALUES (NOW());
    SET RETURN_VALUE = LAST_INSERT_ID();
END //

-- Args 7, [6] out = request id.
CREATE PROCEDURE JD_SP_LOGAPIEXT_REQUEST_INCLUIR(
    IN p_nrprop INT, IN p_endpoint VARCHAR(500), IN p_metodo VARCHAR(10), IN p_data DATETIME,
    IN p_login VARCHAR(50), IN p_body LONGTEXT, OUT p_idreq INT)
BEGIN
    INSERT INTO LOGAPIEXT_REQUEST (RQNRPROP, RQENDPOINT, RQMETODO, RQDTREQ, RQUSUCAD, RQBODY)
    VALUES (p_nrprop, p_endpoint, p_metodo, p_data, p_login, p_body);
    SET p_idreq = LAST_INSERT_ID();
END //

-- Written by the NLog DatabaseTarget (its parameters bind by these names): fills the
-- request of that id (one made by GERAR_ID), or makes it.
CREATE PROCEDURE JD_SP_LOGAPIEXT_REQUEST_ATUALIZAR_V1(
    IN p_idreq INT, IN p_nrprop INT, IN p_endpoint VARCHAR(500), IN p_metodo VARCHAR(10),
    IN p_login VARCHAR(50), IN p_body LONGTEXT)
BEGIN
    INSERT INTO LOGAPIEXT_REQUEST (RQIDREQ, RQNRPROP, RQENDPOINT, RQMETODO, RQDTREQ, RQUSUCAD, RQBODY)
    VALUES (p_idreq, IFNULL(p_nrprop, 0), p_endpoint, p_metodo, NOW(), p_login, p_body)
    ON DUPLICATE KEY UPDATE RQNRPROP = IFNULL(p_nrprop, 0), RQENDPOINT = p_endpoint,
        RQMETODO = p_metodo, RQUSUCAD = p_login, RQBODY = p_body;
END //

-- Args 4 (request id, data, status, body).
CREATE PROCEDURE JD_SP_LOGAPIEXT_RESPONSE_INCLUIR(
    IN p_idreq INT, IN p_data DATETIME, IN p_status INT, IN p_body LONGTEXT)
BEGIN
    INSERT INTO LOGAPIEXT_RESPONSE (RSIDREQ, RSDTRET, RSSTATUS, RSBODY)
    VALUES (p_idreq, p_data, p_status, p_body);
END //

-- Requests in the date range with their responses; endpoint '' and proposal 0 do not
-- filter.
CREATE PROCEDURE JD_SP_LOGAPIEXT_CONSULTAR_V2(
    IN p_dataini DATETIME, IN p_datafim DATETIME, IN p_endpoint VARCHAR(500), IN p_nrprop INT)
BEGIN
    SELECT Q.RQIDREQ, Q.RQNRPROP, Q.RQENDPOINT, Q.RQMETODO, Q.RQDTREQ, Q.RQUSUCAD, Q.RQBODY,
           R.RSDTRET, R.RSSTATUS, R.RSBODY
    FROM LOGAPIEXT_REQUEST Q
    LEFT JOIN LOGAPIEXT_RESPONSE R ON R.RSIDREQ = Q.RQIDREQ
    WHERE Q.RQDTREQ >= p_dataini AND Q.RQDTREQ < DATE_ADD(DATE(p_datafim), INTERVAL 1 DAY)
      AND (IFNULL(p_endpoint, '') = '' OR Q.RQENDPOINT = p_endpoint)
      AND (IFNULL(p_nrprop, 0) = 0 OR Q.RQNRPROP = p_nrprop)
    ORDER BY Q.RQIDREQ, R.RSNRSEQ;
END //

-- Called by name (@NRPROP, @ENDPOINT, @DATAEHORA, @BODY, @IDREQ output).
CREATE PROCEDURE JD_SP_LOG_WEBHOOK_INCLUIR(
    IN NRPROP INT, IN ENDPOINT VARCHAR(500), IN DATAEHORA DATETIME, IN BODY LONGTEXT, OUT IDREQ INT)
BEGIN
    INSERT INTO LOG_WEBHOOK (LWNRPROP, LWENDPOINT, LWDTRET, LWBODY)
    VALUES (NRPROP, ENDPOINT, DATAEHORA, BODY);
    SET IDREQ = LAST_INSERT_ID();
END //

-- Called by name (@IDREQ, @NRPROP).
CREATE PROCEDURE JD_SP_LOG_WEBHOOK_ALTERAR_NRPROP(IN IDREQ INT, IN NRPROP INT)
BEGIN
    UPDATE LOG_WEBHOOK SET LWNRPROP = NRPROP WHERE LWIDREQ = IDREQ;
END //

-- The webhooks of a proposal.
CREATE PROCEDURE JD_SP_LOG_WEBHOOK_CONSULTAR_NRPROP(IN p_nrprop INT)
BEGIN
    SELECT LWIDREQ, LWNRPROP, LWENDPOINT, LWDTRET, LWBODY
    FROM LOG_WEBHOOK WHERE LWNRPROP = p_nrprop ORDER BY LWIDREQ;
END //

-- One webhook by request id.
CREATE PROCEDURE JD_SP_LOG_WEBHOOK_CONSULTAR_IDREQ(IN p_idreq INT)
BEGIN
    SELECT LWIDREQ, LWNRPROP, LWENDPOINT, LWDTRET, LWBODY
    FROM LOG_WEBHOOK WHERE LWIDREQ = p_idreq;
END //

-- The rule set is replaced: delete all, then one insert per rule (nivel, endpoint).
CREATE PROCEDURE JD_SP_PARAMETROS_LOG_EXCLUIR_V1()
BEGIN
    DELETE FROM PARAMETROS_LOG;
END //

CREATE PROCEDURE JD_SP_PARAMETROS_LOG_INCLUIR_V1(IN p_nivel INT, IN p_api VARCHAR(500))
BEGIN
    INSERT INTO PARAMETROS_LOG (API, NIVEL) VALUES (p_api, p_nivel);
END //

CREATE PROCEDURE JD_SP_PARAMETROS_LOG_CONSULTAR_V1()
BEGIN
    SELECT API, NIVEL FROM PARAMETROS_LOG ORDER BY API;
END //

-- ===================================================================== do not disturb

-- Args 8.
CREATE PROCEDURE JD_SP_LOGNAOPERTURBE_INCLUIR(
    IN p_fone VARCHAR(20), IN p_origem VARCHAR(50), IN p_ddd VARCHAR(5), IN p_cpf VARCHAR(14),
    IN p_tipoconsulta VARCHAR(20), IN p_login VARCHAR(50), IN p_codpromotora INT, IN p_data DATETIME)
BEGIN
    INSERT INTO LOG_NAOPERTURBE (LNFONE, LNORIGEM, LNDDD, LNCPF, LNTPCONS, LNLOGIN, LNCODPROM, LNDTCONS)
    VALUES (p_fone, p_origem, p_ddd, p_cpf, p_tipoconsulta, p_login, p_codpromotora, p_data);
END //

-- Lookups in the date range; promotora 0 and type '' do not filter.
CREATE PROCEDURE JD_SP_NAOPERTURBE_RELATORIO_CONSULTA(
    IN p_codpromotora INT, IN p_dataini DATETIME, IN p_datafim DATETIME, IN p_tipoconsulta VARCHAR(20))
BEGIN
    SELECT N.LNDTCONS AS DataConsulta, N.LNCODPROM AS CodigoPromotora, P.PRNOMEPROM AS Promotora,
           N.LNLOGIN AS Login, N.LNTPCONS AS TipoConsulta, N.LNORIGEM AS Origem, N.LNCPF AS CPF,
           N.LNDDD AS DDD, N.LNFONE AS Telefone
    FROM LOG_NAOPERTURBE N
    LEFT JOIN PROMOTORA P ON P.PRCODPROM = N.LNCODPROM
    WHERE N.LNDTCONS >= p_dataini AND N.LNDTCONS < DATE_ADD(DATE(p_datafim), INTERVAL 1 DAY)
      AND (IFNULL(p_codpromotora, 0) = 0 OR N.LNCODPROM = p_codpromotora)
      AND (IFNULL(p_tipoconsulta, '') = '' OR N.LNTPCONS = p_tipoconsulta)
    ORDER BY N.LNDTCONS, N.LNNRSEQ;
END //

-- ===================================================================== blocklist

-- Every entry.
CREATE PROCEDURE JD_SP_LISTA_RESTRITIVA_LISTA()
BEGIN
    SELECT LRCPF, LRSTATUS, LRDTCAD, LRUSUCAD, LRMOTIVO, LRTPCOM FROM LISTA_RESTRITIVA ORDER BY LRCPF;
END //

-- One CPF.
CREATE PROCEDURE JD_SP_LSTA_RESTRITIVA_CONSULTAR(IN p_cpf VARCHAR(14))
BEGIN
    SELECT LRCPF, LRSTATUS, LRDTCAD, LRUSUCAD, LRMOTIVO, LRTPCOM FROM LISTA_RESTRITIVA WHERE LRCPF = p_cpf;
END //

-- Args 6 (cpf, status, data, usuario, motivo, tipo de comando).
CREATE PROCEDURE JD_SP_LISTA_RESTRITIVA_INCLUIR(
    IN p_cpf VARCHAR(14), IN p_status CHAR(1), IN p_data DATETIME, IN p_usuario VARCHAR(50),
    IN p_motivo VARCHAR(1000), IN p_tipocomando CHAR(1))
BEGIN
    INSERT INTO LISTA_RESTRITIVA (LRCPF, LRSTATUS, LRDTCAD, LRUSUCAD, LRMOTIVO, LRTPCOM)
    VALUES (p_cpf, p_status, p_data, p_usuario, p_motivo, p_tipocomando);
END //

-- Same layout, keyed by the CPF.
CREATE PROCEDURE JD_SP_LISTA_RESTRITIVA_ALTERAR(
    IN p_cpf VARCHAR(14), IN p_status CHAR(1), IN p_data DATETIME, IN p_usuario VARCHAR(50),
    IN p_motivo VARCHAR(1000), IN p_tipocomando CHAR(1))
BEGIN
    UPDATE LISTA_RESTRITIVA
    SET LRSTATUS = p_status, LRDTCAD = p_data, LRUSUCAD = p_usuario, LRMOTIVO = p_motivo,
        LRTPCOM = p_tipocomando
    WHERE LRCPF = p_cpf;
END //

-- ===================================================================== API tokens

-- Args 7 (sistema, tipo, validade, access, refresh, data, login).
CREATE PROCEDURE JD_SP_API_TOKEN_INCLUIR(
    IN p_sistema VARCHAR(100), IN p_tipotoken VARCHAR(50), IN p_validade INT, IN p_accesstoken TEXT,
    IN p_refreshtoken TEXT, IN p_data DATETIME, IN p_login VARCHAR(50))
BEGIN
    INSERT INTO API_TOKEN (ATSISTEMA, ATTKTYPE, ATVALIDADE, ATACCESSTK, ATREFRESHTK, ATDTCAD, ATUSUCAD)
    VALUES (p_sistema, p_tipotoken, p_validade, p_accesstoken, p_refreshtoken, p_data, p_login);
END //

-- The newest token of the system.
CREATE PROCEDURE JD_SP_API_TOKEN_CONSULTAR(IN p_sistema VARCHAR(100))
BEGIN
    SELECT ATID, ATSISTEMA, ATTKTYPE, ATVALIDADE, ATACCESSTK, ATREFRESHTK, ATDTCAD
    FROM API_TOKEN WHERE ATSISTEMA = p_sistema
    ORDER BY ATID DESC LIMIT 1;
END //

-- ===================================================================== bureau cache

-- Args 4 (usuario, metodo, chave, json).
CREATE PROCEDURE JD_SP_BIGDATA_INCLUIR(
    IN p_usuario VARCHAR(50), IN p_metodo VARCHAR(30), IN p_chave VARCHAR(20), IN p_json LONGTEXT)
BEGIN
    INSERT INTO BIGDATA (BDUSUARIO, BDMETODO, BDCHAVE, BDJSON)
    VALUES (p_usuario, p_metodo, p_chave, p_json);
END //

-- Args 3 (metodo, documento, sequencial): the lookup of that number, or with 0 the
-- newest one of the method and document.
CREATE PROCEDURE JD_SP_BIGDATA_CONSULTA(IN p_metodo VARCHAR(30), IN p_documento VARCHAR(20), IN p_nrseq INT)
BEGIN
    SELECT BDNRSEQ, BDJSON AS CLXML, BDDTCAD
    FROM BIGDATA
    WHERE BDMETODO = p_metodo AND BDCHAVE = p_documento
      AND (IFNULL(p_nrseq, 0) = 0 OR BDNRSEQ = p_nrseq)
    ORDER BY BDNRSEQ DESC LIMIT 1;
END //

-- ===================================================================== partner bank (BoTelreNix)

-- Args 6 (proposta, proposta do banco, contrato do banco, login, situacao, data).
CREATE PROCEDURE JD_SP_MAXIMA_PROPOSTA_INCLUIR(
    IN p_nrprop INT, IN p_nrpropmax VARCHAR(50), IN p_nropermax VARCHAR(50), IN p_login VARCHAR(50),
    IN p_situacao VARCHAR(10), IN p_data DATETIME)
BEGIN
    INSERT INTO MAXIMA_PROPOSTA (MRNRPROP, MRNRPROPMAX, MRNROPERMAX, MRUSUCAD, MRSITPROP, MRDTCAD)
    VALUES (p_nrprop, p_nrpropmax, p_nropermax, p_login, p_situacao, p_data);
END //

-- The link of a proposal, with the proposal's type.
CREATE PROCEDURE JD_SP_MAXIMA_PROPOSTA_CONSULTAR(IN p_nrprop INT)
BEGIN
    SELECT M.MRNRPROP, M.MRNRPROPMAX, M.MRNROPERMAX, M.MRDTCAD, M.MRUSUCAD, M.MRSITPROP, P.PRTPPROP
    FROM MAXIMA_PROPOSTA M
    JOIN PROPOSTA P ON P.PRNRPROP = M.MRNRPROP
    WHERE M.MRNRPROP = p_nrprop;
END //

-- The documents of a proposal type.
CREATE PROCEDURE JD_SP_MAXIMA_GED_CONSULTAR(IN p_tpprop INT)
BEGIN
    SELECT MGTPPROP, MGTIPODOC, MGSEQBANCO FROM MAXIMA_GED
    WHERE MGTPPROP = p_tpprop ORDER BY MGSEQBANCO, MGTIPODOC;
END //

-- One bank.
CREATE PROCEDURE JD_SP_MAXIMA_BANCOS_CONSULTAR_V3(IN p_nrbanco INT)
BEGIN
    SELECT MBNRBCO, MBNOMEBCO, MBCNPJ, MBDIGITAL, MBTPCONTA, MBAGENCIA, MBAGENCIADV, MBCONTA,
           MBCONTADV, MBCODOPE, MBTRANSFER, MBATIVO
    FROM MAXIMA_BANCO WHERE MBNRBCO = p_nrbanco;
END //

-- Args 6. Number 0 and name '' do not filter; the name matches by part. Flag 'N': rows
-- [p_startrow, p_startrow + p_maxrows) by number (p_maxrows 0 = all); 'S': p_total = count.
CREATE PROCEDURE JD_SP_MAXIMA_BANCOS_LISTA_PAG(
    IN p_nrbanco INT, IN p_nome VARCHAR(200), IN p_contar CHAR(1), IN p_startrow INT,
    IN p_maxrows INT, OUT p_total INT)
BEGIN
    DECLARE v_qtd BIGINT UNSIGNED DEFAULT IF(p_maxrows > 0, p_maxrows, 18446744073709551615);
    SET p_total = (SELECT COUNT(*) FROM MAXIMA_BANCO
                   WHERE (IFNULL(p_nrbanco, 0) = 0 OR MBNRBCO = p_nrbanco)
                     AND (IFNULL(p_nome, '') = '' OR MBNOMEBCO LIKE CONCAT('%', p_nome, '%')));
    IF p_contar <> 'S' THEN
        SELECT MBNRBCO, MBNOMEBCO, MBCNPJ, MBDIGITAL, MBTPCONTA, MBAGENCIA, MBAGENCIADV, MBCONTA,
               MBCONTADV, MBCODOPE, MBTRANSFER, MBATIVO
        FROM MAXIMA_BANCO
        WHERE (IFNULL(p_nrbanco, 0) = 0 OR MBNRBCO = p_nrbanco)
          AND (IFNULL(p_nome, '') = '' OR MBNOMEBCO LIKE CONCAT('%', p_nome, '%'))
        ORDER BY MBNRBCO
        LIMIT p_startrow, v_qtd;
    END IF;
END //

-- Args 12 (numero, nome, CNPJ, tipo de conta, agencia, DV, conta, DV, operacao, digital,
-- transferencia, ativo).
CREATE PROCEDURE JD_SP_MAXIMA_BANCOS_INCLUIR_V3(
    IN p_nrbanco INT, IN p_nome VARCHAR(200), IN p_cnpj VARCHAR(20), IN p_tpconta INT,
    IN p_agencia VARCHAR(10), IN p_agenciadv VARCHAR(5), IN p_conta VARCHAR(20), IN p_contadv VARCHAR(5),
    IN p_codoperacao VARCHAR(10), IN p_digital CHAR(1), IN p_transfer CHAR(1), IN p_ativo CHAR(1))
BEGIN
    INSERT INTO MAXIMA_BANCO (MBNRBCO, MBNOMEBCO, MBCNPJ, MBTPCONTA, MBAGENCIA, MBAGENCIADV, MBCONTA,
        MBCONTADV, MBCODOPE, MBDIGITAL, MBTRANSFER, MBATIVO)
    VALUES (p_nrbanco, p_nome, p_cnpj, p_tpconta, p_agencia, p_agenciadv, p_conta,
        p_contadv, p_codoperacao, p_digital, p_transfer, p_ativo);
END //

-- Same layout, keyed by the number.
CREATE PROCEDURE JD_SP_MAXIMA_BANCOS_ALTERAR_V3(
    IN p_nrbanco INT, IN p_nome VARCHAR(200), IN p_cnpj VARCHAR(20), IN p_tpconta INT,
    IN p_agencia VARCHAR(10), IN p_agenciadv VARCHAR(5), IN p_conta VARCHAR(20), IN p_contadv VARCHAR(5),
    IN p_codoperacao VARCHAR(10), IN p_digital CHAR(1), IN p_transfer CHAR(1), IN p_ativo CHAR(1))
BEGIN
    UPDATE MAXIMA_BANCO
    SET MBNOMEBCO = p_nome, MBCNPJ = p_cnpj, MBTPCONTA = p_tpconta, MBAGENCIA = p_agencia,
        MBAGENCIADV = p_agenciadv, MBCONTA = p_conta, MBCONTADV = p_contadv, MBCODOPE = p_codoperacao,
        MBDIGITAL = p_digital, MBTRANSFER = p_transfer, MBATIVO = p_ativo
    WHERE MBNRBCO = p_nrbanco;
END //

-- CSV export of the banks (every bank: banks hang under no login's scope).
CREATE PROCEDURE JD_SP_MAXIMA_BANCOS_DATASET_CSV_V1(IN p_login VARCHAR(50))
BEGIN
    SELECT MBNRBCO AS Numero, MBNOMEBCO AS Nome, MBCNPJ AS CNPJ, MBTPCONTA AS TipoConta,
           MBAGENCIA AS Agencia, MBAGENCIADV AS AgenciaDV, MBCONTA AS Conta, MBCONTADV AS ContaDV,
           MBCODOPE AS Operacao, MBDIGITAL AS Digital, MBTRANSFER AS PermiteTransferencia,
           MBATIVO AS Ativo
    FROM MAXIMA_BANCO ORDER BY MBNRBCO;
END //

DELIMITER ;
