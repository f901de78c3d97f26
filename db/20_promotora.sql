-- =====================================================================================
-- 20_promotora.sql : promoters, managers and commercial managers (BoPromotora, BoGerente,
-- BoGerenteComercial). Core tables PROMOTORA, GERENTE, GERENTE_COMERCIAL, MATRIZ, USUARIO,
-- TABFIN_PROMOTORA are in 01_tabelas.sql; the audit entry (EXTRATO_TRANSACAO) in 05_comum.sql.
--
-- Login scope (the "_USUARIO", paged and CSV procedures): the login's USUARIO row limits the
-- rows to its USCODMAT / USCODPROM / USCODGER when these are set (NULL = no limit at that
-- level); an unknown login sees nothing.
-- Situation codes: 'S' active, 'N' inactive, 'P' pending; 'T' (or empty) = all.
-- Paging: start row is a 0-based offset; flag 'S' = count only (OUT total), 'N' = rows.
-- =====================================================================================

-- Promoter <-> financing table links removed by JD_SP_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS_V2,
-- each stamped with the audit entry (EXTRATO_TRANSACAO.ETCODEXT) of the change that removed it.
CREATE TABLE TABFIN_PROMOTORA_EXCLUIDA (
    TPXIDTAB        INT          NOT NULL,
    TPXCODPROM      INT          NOT NULL,
    TPXCODEXT       INT          NOT NULL,
    TPXDTEXC        DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_TABFINPROMEXC_PROM (TPXCODPROM)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DELIMITER //

-- ------------------------------------------------------------------------------------
-- Promotora (DispatcherPromotora). Row procedures return PROMOTORA.* (the columns PreencherDataSetPromotora reads).
-- ------------------------------------------------------------------------------------

CREATE PROCEDURE JD_SP_PROMOTORAINCLUIR_V5(
    IN p_codmatriz VARCHAR(20), IN p_nome VARCHAR(200), IN p_cnpj VARCHAR(20), IN p_fantasia VARCHAR(200),
    IN p_cep VARCHAR(10), IN p_logradouro VARCHAR(200), IN p_numero VARCHAR(20), IN p_complemento VARCHAR(100),
    IN p_bairro VARCHAR(100), IN p_cidade VARCHAR(100), IN p_uf CHAR(2),
    IN p_dddcom VARCHAR(5), IN p_fonecom VARCHAR(20), IN p_dddcel VARCHAR(5), IN p_fonecel VARCHAR(20),
    IN p_emails VARCHAR(1000), IN p_acessosomenteconsultas CHAR(1), IN p_consultainadimplencia CHAR(1),
    IN p_codplano INT, IN p_controlab1b2b3 CHAR(1), IN p_controladut CHAR(1), IN p_diasdut INT,
    IN p_valormeta DECIMAL(18,4), IN p_codigobanco VARCHAR(20), IN p_usuinclusao VARCHAR(50),
    IN p_gerenteresp VARCHAR(200), IN p_tipoconta INT, IN p_banco VARCHAR(10), IN p_agencia VARCHAR(10),
    IN p_contacorrente VARCHAR(20), IN p_dvcontacorrente VARCHAR(5), IN p_nomeconta VARCHAR(200),
    IN p_cnpjconta VARCHAR(20), OUT p_codpromotora INT)
BEGIN
    INSERT INTO PROMOTORA (PRCODMAT, PRNOMEPROM, PRCNPJ, PRNMFANT, PRCEPCOM, PRENDCOM, PRNRENDCOM, PRCMPLTOCOM,
        PRBAICOM, PRCIDCOM, PRUFCOM, PRDDDCOM, PRFONECOM, PRDDDCEL, PRFONECEL, PREMAIL, PRATIVO, PRACECNS,
        PRCNSINAD, PRCODPLANO, PRCTRLPARC, PRCTRLDUT, PRDIASDUT, PRVLRMETA, PRCODEXT, PRGERENTERESP,
        PRTPCONTA, PRBANCOCC, PRAGENCIACC, PRCONTACC, PRDVCONTACC, PRNOMECONTA, PRCNPJCONTA,
        PRDTCAD, PRUSUCAD, PRDTALT, PRUSUALT)
    VALUES (CAST(p_codmatriz AS SIGNED), p_nome, IFNULL(p_cnpj, ''), p_fantasia, p_cep, p_logradouro, p_numero,
        p_complemento, p_bairro, p_cidade, p_uf, p_dddcom, p_fonecom, p_dddcel, p_fonecel, p_emails, 'S',
        IFNULL(p_acessosomenteconsultas, 'N'), IFNULL(p_consultainadimplencia, 'N'), IFNULL(p_codplano, 0),
        IFNULL(p_controlab1b2b3, 'N'), IFNULL(p_controladut, 'N'), IFNULL(p_diasdut, 0), IFNULL(p_valormeta, 0),
        p_codigobanco, p_gerenteresp, IFNULL(p_tipoconta, 0), p_banco, p_agencia, p_contacorrente,
        p_dvcontacorrente, p_nomeconta, p_cnpjconta, NOW(), p_usuinclusao, NOW(), p_usuinclusao);
    SET p_codpromotora = LAST_INSERT_ID();
END //

CREATE PROCEDURE JD_SP_PROMOTORAALTERAR_V5(
    IN p_codpromotora INT, IN p_codmatriz VARCHAR(20), IN p_nome VARCHAR(200), IN p_cnpj VARCHAR(20),
    IN p_fantasia VARCHAR(200), IN p_cep VARCHAR(10), IN p_logradouro VARCHAR(200), IN p_numero VARCHAR(20),
    IN p_complemento VARCHAR(100), IN p_bairro VARCHAR(100), IN p_cidade VARCHAR(100), IN p_uf CHAR(2),
    IN p_dddcom VARCHAR(5), IN p_fonecom VARCHAR(20), IN p_dddcel VARCHAR(5), IN p_fonecel VARCHAR(20),
    IN p_emails VARCHAR(1000), IN p_acessosomenteconsultas CHAR(1), IN p_consultainadimplencia CHAR(1),
    IN p_controlab1b2b3 CHAR(1), IN p_controladut CHAR(1), IN p_diasdut INT, IN p_valormeta DECIMAL(18,4),
    IN p_codigobanco VARCHAR(20), IN p_usualteracao VARCHAR(50), IN p_gerenteresp VARCHAR(200),
    IN p_tipoconta INT, IN p_banco VARCHAR(10), IN p_agencia VARCHAR(10), IN p_contacorrente VARCHAR(20),
    IN p_dvcontacorrente VARCHAR(5), IN p_nomeconta VARCHAR(200), IN p_cnpjconta VARCHAR(20))
BEGIN
    UPDATE PROMOTORA SET
        PRCODMAT = CAST(p_codmatriz AS SIGNED), PRNOMEPROM = p_nome, PRCNPJ = IFNULL(p_cnpj, ''),
        PRNMFANT = p_fantasia, PRCEPCOM = p_cep, PRENDCOM = p_logradouro, PRNRENDCOM = p_numero,
        PRCMPLTOCOM = p_complemento, PRBAICOM = p_bairro, PRCIDCOM = p_cidade, PRUFCOM = p_uf,
        PRDDDCOM = p_dddcom, PRFONECOM = p_fonecom, PRDDDCEL = p_dddcel, PRFONECEL = p_fonecel,
        PREMAIL = p_emails, PRACECNS = IFNULL(p_acessosomenteconsultas, 'N'),
        PRCNSINAD = IFNULL(p_consultainadimplencia, 'N'), PRCTRLPARC = IFNULL(p_controlab1b2b3, 'N'),
        PRCTRLDUT = IFNULL(p_controladut, 'N'), PRDIASDUT = IFNULL(p_diasdut, 0),
        PRVLRMETA = IFNULL(p_valormeta, 0), PRCODEXT = p_codigobanco, PRGERENTERESP = p_gerenteresp,
        PRTPCONTA = IFNULL(p_tipoconta, 0), PRBANCOCC = p_banco, PRAGENCIACC = p_agencia,
        PRCONTACC = p_contacorrente, PRDVCONTACC = p_dvcontacorrente, PRNOMECONTA = p_nomeconta,
        PRCNPJCONTA = p_cnpjconta, PRDTALT = NOW(), PRUSUALT = p_usualteracao
    WHERE PRCODPROM = p_codpromotora;
END //

CREATE PROCEDURE JD_SP_PROMOTORA_ALTERARSTATUS(IN p_codpromotora INT, IN p_situacao CHAR(1))
BEGIN
    UPDATE PROMOTORA SET PRATIVO = p_situacao, PRDTALT = NOW() WHERE PRCODPROM = p_codpromotora;
END //

CREATE PROCEDURE JD_SP_PROMOTORACONSULTA_CODIGO_V5(IN p_codpromotora INT)
BEGIN
    SELECT P.* FROM PROMOTORA P WHERE P.PRCODPROM = p_codpromotora;
END //

CREATE PROCEDURE JD_SP_PROMOTORACONSULTA_CODEXT_V3(IN p_codext VARCHAR(20))
BEGIN
    SELECT P.* FROM PROMOTORA P WHERE P.PRCODEXT = p_codext ORDER BY P.PRCODPROM;
END //

-- Name of the promoter; when there is none, its code (as the dispatcher's comment says).
CREATE PROCEDURE JD_SP_PROMOTORACONSULTA_DESCRICAO(IN p_codpromotora INT, OUT p_descricao VARCHAR(200))
BEGIN
    SET p_descricao = (SELECT PRNOMEPROM FROM PROMOTORA WHERE PRCODPROM = p_codpromotora);
    SET p_descricao = IFNULL(p_descricao, CAST(p_codpromotora AS CHAR));
END //

CREATE PROCEDURE JD_SP_PROMOTORACONSULTA_CNPJ_V4(IN p_cnpj VARCHAR(20))
BEGIN
    SELECT P.* FROM PROMOTORA P WHERE P.PRCNPJ = p_cnpj ORDER BY P.PRCODPROM;
END //

-- Promoters of a matriz (0 = any) that the login may see, in a situation ('T' = all).
CREATE PROCEDURE JD_SP_PROMOTORACONSULTA_USUARIO_V3(IN p_codmatriz INT, IN p_login VARCHAR(50), IN p_situacao CHAR(1))
BEGIN
    SELECT P.*
    FROM PROMOTORA P
    JOIN USUARIO U ON U.USLOGIN = p_login
    WHERE (IFNULL(p_codmatriz, 0) = 0 OR P.PRCODMAT = p_codmatriz)
      AND (IFNULL(p_situacao, '') IN ('', 'T') OR P.PRATIVO = p_situacao)
      AND (U.USCODMAT IS NULL OR U.USCODMAT = P.PRCODMAT)
      AND (U.USCODPROM IS NULL OR U.USCODPROM = P.PRCODPROM)
      AND (U.USCODGER IS NULL OR EXISTS (SELECT 1 FROM GERENTE G WHERE G.GECODGER = U.USCODGER AND G.GECODPROM = P.PRCODPROM))
    ORDER BY P.PRNOMEPROM, P.PRCODPROM;
END //

-- Promoter of a store: LOJA -> OPERADOR -> GERENTE -> PROMOTORA.
CREATE PROCEDURE JD_SP_PROMOTORACONSULTA_LOJA_V4(IN p_codloja INT)
BEGIN
    SELECT P.*
    FROM LOJA L
    JOIN OPERADOR O ON O.OPCODOPE = L.LOCODOPE
    JOIN GERENTE G ON G.GECODGER = O.OPCODGER
    JOIN PROMOTORA P ON P.PRCODPROM = G.GECODPROM
    WHERE L.LOCODLOJA = p_codloja;
END //

-- Active promoters for the commission (CMSS) module.
CREATE PROCEDURE JD_SP_PROMOTORACONSULTA_LISTA_V4(IN p_situacao CHAR(1))
BEGIN
    SELECT P.PRCODPROM, P.PRNOMEPROM, P.PRCNPJ
    FROM PROMOTORA P
    WHERE P.PRATIVO = p_situacao
    ORDER BY P.PRNOMEPROM, P.PRCODPROM;
END //

-- Paged grid. Filters: code (0 = any), name/city/CNPJ/trade name (contained, empty = any),
-- matriz code as text (empty or 0 = any), status ('T' or empty = any).
CREATE PROCEDURE JD_SP_PROMOTORACONSULTA_PAG_USUARIO_V5(
    IN p_login VARCHAR(50), IN p_codigo INT, IN p_nome VARCHAR(200), IN p_cidade VARCHAR(100),
    IN p_codmatriz VARCHAR(20), IN p_cnpj VARCHAR(20), IN p_fantasia VARCHAR(200), IN p_status VARCHAR(1),
    IN p_somentequantidade CHAR(1), IN p_startrow INT, IN p_maxrows INT, OUT p_total INT)
BEGIN
    SELECT COUNT(*) INTO p_total
    FROM PROMOTORA P
    JOIN USUARIO U ON U.USLOGIN = p_login
    WHERE (IFNULL(p_codigo, 0) = 0 OR P.PRCODPROM = p_codigo)
      AND (IFNULL(p_nome, '') = '' OR P.PRNOMEPROM LIKE CONCAT('%', p_nome, '%'))
      AND (IFNULL(p_cidade, '') = '' OR P.PRCIDCOM LIKE CONCAT('%', p_cidade, '%'))
      AND (IFNULL(p_codmatriz, '') IN ('', '0') OR P.PRCODMAT = CAST(p_codmatriz AS SIGNED))
      AND (IFNULL(p_cnpj, '') = '' OR P.PRCNPJ LIKE CONCAT('%', p_cnpj, '%'))
      AND (IFNULL(p_fantasia, '') = '' OR P.PRNMFANT LIKE CONCAT('%', p_fantasia, '%'))
      AND (IFNULL(p_status, '') IN ('', 'T') OR P.PRATIVO = p_status)
      AND (U.USCODMAT IS NULL OR U.USCODMAT = P.PRCODMAT)
      AND (U.USCODPROM IS NULL OR U.USCODPROM = P.PRCODPROM)
      AND (U.USCODGER IS NULL OR EXISTS (SELECT 1 FROM GERENTE G WHERE G.GECODGER = U.USCODGER AND G.GECODPROM = P.PRCODPROM));

    IF IFNULL(p_somentequantidade, 'N') <> 'S' THEN
        SELECT P.*
        FROM PROMOTORA P
        JOIN USUARIO U ON U.USLOGIN = p_login
        WHERE (IFNULL(p_codigo, 0) = 0 OR P.PRCODPROM = p_codigo)
          AND (IFNULL(p_nome, '') = '' OR P.PRNOMEPROM LIKE CONCAT('%', p_nome, '%'))
          AND (IFNULL(p_cidade, '') = '' OR P.PRCIDCOM LIKE CONCAT('%', p_cidade, '%'))
          AND (IFNULL(p_codmatriz, '') IN ('', '0') OR P.PRCODMAT = CAST(p_codmatriz AS SIGNED))
          AND (IFNULL(p_cnpj, '') = '' OR P.PRCNPJ LIKE CONCAT('%', p_cnpj, '%'))
          AND (IFNULL(p_fantasia, '') = '' OR P.PRNMFANT LIKE CONCAT('%', p_fantasia, '%'))
          AND (IFNULL(p_status, '') IN ('', 'T') OR P.PRATIVO = p_status)
          AND (U.USCODMAT IS NULL OR U.USCODMAT = P.PRCODMAT)
          AND (U.USCODPROM IS NULL OR U.USCODPROM = P.PRCODPROM)
          AND (U.USCODGER IS NULL OR EXISTS (SELECT 1 FROM GERENTE G WHERE G.GECODGER = U.USCODGER AND G.GECODPROM = P.PRCODPROM))
        ORDER BY P.PRNOMEPROM, P.PRCODPROM
        LIMIT p_maxrows OFFSET p_startrow;
    END IF;
END //

-- CSV export of the promoters the login may see.
CREATE PROCEDURE JD_SP_PROMOTORA_DATASET_CSV_V1(IN p_login VARCHAR(50))
BEGIN
    SELECT P.PRCODPROM AS CODIGO, P.PRNOMEPROM AS NOME, P.PRNMFANT AS NOME_FANTASIA, P.PRCNPJ AS CNPJ,
           P.PRCODMAT AS CODIGO_MATRIZ, M.MANOMEMAT AS MATRIZ, P.PRCIDCOM AS CIDADE, P.PRUFCOM AS UF,
           P.PREMAIL AS EMAIL, P.PRATIVO AS ATIVO, P.PRDTCAD AS DATA_CADASTRO
    FROM PROMOTORA P
    JOIN USUARIO U ON U.USLOGIN = p_login
    LEFT JOIN MATRIZ M ON M.MACODMAT = P.PRCODMAT
    WHERE (U.USCODMAT IS NULL OR U.USCODMAT = P.PRCODMAT)
      AND (U.USCODPROM IS NULL OR U.USCODPROM = P.PRCODPROM)
      AND (U.USCODGER IS NULL OR EXISTS (SELECT 1 FROM GERENTE G WHERE G.GECODGER = U.USCODGER AND G.GECODPROM = P.PRCODPROM))
    ORDER BY P.PRNOMEPROM, P.PRCODPROM;
END //

-- Removes financing-table links: of a table (p_idtabfin, 0 = any) and/or of a promoter
-- (p_codpromotora, 0 = any); the removed links are kept with the audit entry p_idtrans.
-- Also called by DispatcherTabFin with the same argument order.
CREATE PROCEDURE JD_SP_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS_V2(IN p_idtabfin INT, IN p_codpromotora INT, IN p_idtrans INT)
BEGIN
    INSERT INTO TABFIN_PROMOTORA_EXCLUIDA (TPXIDTAB, TPXCODPROM, TPXCODEXT, TPXDTEXC)
    SELECT TPRIDTAB, TPRCODPROM, IFNULL(p_idtrans, 0), NOW()
    FROM TABFIN_PROMOTORA
    WHERE (IFNULL(p_idtabfin, 0) = 0 OR TPRIDTAB = p_idtabfin)
      AND (IFNULL(p_codpromotora, 0) = 0 OR TPRCODPROM = p_codpromotora);

    DELETE FROM TABFIN_PROMOTORA
    WHERE (IFNULL(p_idtabfin, 0) = 0 OR TPRIDTAB = p_idtabfin)
      AND (IFNULL(p_codpromotora, 0) = 0 OR TPRCODPROM = p_codpromotora);
END //

-- Links a financing table to a promoter (a link already there keeps its date).
CREATE PROCEDURE JD_SP_TABFIN_PROMOTORAS_INCLUIR(IN p_idtabfin INT, IN p_codpromotora INT, IN p_data DATETIME)
BEGIN
    INSERT IGNORE INTO TABFIN_PROMOTORA (TPRIDTAB, TPRCODPROM, TPRDTCAD)
    VALUES (p_idtabfin, p_codpromotora, IFNULL(p_data, NOW()));
END //

-- ------------------------------------------------------------------------------------
-- Gerente (DispatcherGerente). Row procedures return GERENTE.* (the columns PreencherDataSetGerente reads).
-- ------------------------------------------------------------------------------------

-- p_atuaproposta: the dispatcher always sends 'S' here; no column keeps it.
CREATE PROCEDURE JD_SP_GERENTEINCLUIR(
    IN p_codpromotora VARCHAR(20), IN p_nome VARCHAR(200), IN p_cpf VARCHAR(14), IN p_atuaproposta CHAR(1),
    IN p_nrocertificacao VARCHAR(50), IN p_cep VARCHAR(10), IN p_logradouro VARCHAR(200), IN p_numero VARCHAR(20),
    IN p_complemento VARCHAR(100), IN p_bairro VARCHAR(100), IN p_cidade VARCHAR(100), IN p_uf CHAR(2),
    IN p_dddcom VARCHAR(5), IN p_fonecom VARCHAR(20), IN p_dddcel VARCHAR(5), IN p_fonecel VARCHAR(20),
    IN p_email VARCHAR(1000), IN p_usuinclusao VARCHAR(50), OUT p_codgerente INT)
BEGIN
    INSERT INTO GERENTE (GECODPROM, GENOMEGER, GECPF, GENROCERT, GECEPCOM, GEENDCOM, GENRENDCOM, GECMPLTOCOM,
        GEBAICOM, GECIDCOM, GEUFCOM, GEDDDCOM, GEFONECOM, GEDDDCEL, GEFONECEL, GEEMAIL, GEATIVO,
        GEDTCAD, GEUSUCAD, GEDTALT, GEUSUALT)
    VALUES (CAST(p_codpromotora AS SIGNED), p_nome, IFNULL(p_cpf, ''), p_nrocertificacao, p_cep, p_logradouro,
        p_numero, p_complemento, p_bairro, p_cidade, p_uf, p_dddcom, p_fonecom, p_dddcel, p_fonecel, p_email,
        'S', NOW(), p_usuinclusao, NOW(), p_usuinclusao);
    SET p_codgerente = LAST_INSERT_ID();
END //

-- The CPF is not sent, so it does not change.
CREATE PROCEDURE JD_SP_GERENTEALTERAR(
    IN p_codgerente VARCHAR(20), IN p_codpromotora VARCHAR(20), IN p_nome VARCHAR(200), IN p_atuaproposta CHAR(1),
    IN p_nrocertificacao VARCHAR(50), IN p_cep VARCHAR(10), IN p_logradouro VARCHAR(200), IN p_numero VARCHAR(20),
    IN p_complemento VARCHAR(100), IN p_bairro VARCHAR(100), IN p_cidade VARCHAR(100), IN p_uf CHAR(2),
    IN p_dddcom VARCHAR(5), IN p_fonecom VARCHAR(20), IN p_dddcel VARCHAR(5), IN p_fonecel VARCHAR(20),
    IN p_email VARCHAR(1000), IN p_usualteracao VARCHAR(50))
BEGIN
    UPDATE GERENTE SET
        GECODPROM = CAST(p_codpromotora AS SIGNED), GENOMEGER = p_nome, GENROCERT = p_nrocertificacao,
        GECEPCOM = p_cep, GEENDCOM = p_logradouro, GENRENDCOM = p_numero, GECMPLTOCOM = p_complemento,
        GEBAICOM = p_bairro, GECIDCOM = p_cidade, GEUFCOM = p_uf, GEDDDCOM = p_dddcom, GEFONECOM = p_fonecom,
        GEDDDCEL = p_dddcel, GEFONECEL = p_fonecel, GEEMAIL = p_email, GEDTALT = NOW(), GEUSUALT = p_usualteracao
    WHERE GECODGER = CAST(p_codgerente AS SIGNED);
END //

CREATE PROCEDURE JD_SP_GERENTE_ALTERARSTATUS(IN p_codgerente INT, IN p_situacao CHAR(1))
BEGIN
    UPDATE GERENTE SET GEATIVO = p_situacao, GEDTALT = NOW() WHERE GECODGER = p_codgerente;
END //

CREATE PROCEDURE JD_SP_GERENTECONSULTA_CODIGO(IN p_codgerente INT)
BEGIN
    SELECT G.* FROM GERENTE G WHERE G.GECODGER = p_codgerente;
END //

-- Name of the manager ('' when there is none).
CREATE PROCEDURE JD_SP_GERENTECONSULTA_DESCRICAO(IN p_codgerente INT, OUT p_descricao VARCHAR(200))
BEGIN
    SET p_descricao = IFNULL((SELECT GENOMEGER FROM GERENTE WHERE GECODGER = p_codgerente), '');
END //

CREATE PROCEDURE JD_SP_GERENTECONSULTA_CPF(IN p_cpf VARCHAR(14))
BEGIN
    SELECT G.* FROM GERENTE G WHERE G.GECPF = p_cpf ORDER BY G.GECODGER;
END //

-- Managers of a promoter (0 = any) that the login may see, in a situation ('T' = all).
CREATE PROCEDURE JD_SP_GERENTECONSULTA_USUARIO(IN p_codpromotora INT, IN p_login VARCHAR(50), IN p_situacao CHAR(1))
BEGIN
    SELECT G.*
    FROM GERENTE G
    JOIN PROMOTORA P ON P.PRCODPROM = G.GECODPROM
    JOIN USUARIO U ON U.USLOGIN = p_login
    WHERE (IFNULL(p_codpromotora, 0) = 0 OR G.GECODPROM = p_codpromotora)
      AND (IFNULL(p_situacao, '') IN ('', 'T') OR G.GEATIVO = p_situacao)
      AND (U.USCODMAT IS NULL OR U.USCODMAT = P.PRCODMAT)
      AND (U.USCODPROM IS NULL OR U.USCODPROM = G.GECODPROM)
      AND (U.USCODGER IS NULL OR U.USCODGER = G.GECODGER)
    ORDER BY G.GENOMEGER, G.GECODGER;
END //

-- Paged grid. Filters: code (0 = any), name/city (contained), matriz and promoter code
-- (0 = any), status ('T' or empty = any).
CREATE PROCEDURE JD_SP_GERENTECONSULTA_PAG_USUARIO(
    IN p_login VARCHAR(50), IN p_codigo INT, IN p_nome VARCHAR(200), IN p_cidade VARCHAR(100),
    IN p_codmatriz INT, IN p_codpromotora INT, IN p_status VARCHAR(1),
    IN p_somentequantidade CHAR(1), IN p_startrow INT, IN p_maxrows INT, OUT p_total INT)
BEGIN
    SELECT COUNT(*) INTO p_total
    FROM GERENTE G
    JOIN PROMOTORA P ON P.PRCODPROM = G.GECODPROM
    JOIN USUARIO U ON U.USLOGIN = p_login
    WHERE (IFNULL(p_codigo, 0) = 0 OR G.GECODGER = p_codigo)
      AND (IFNULL(p_nome, '') = '' OR G.GENOMEGER LIKE CONCAT('%', p_nome, '%'))
      AND (IFNULL(p_cidade, '') = '' OR G.GECIDCOM LIKE CONCAT('%', p_cidade, '%'))
      AND (IFNULL(p_codmatriz, 0) = 0 OR P.PRCODMAT = p_codmatriz)
      AND (IFNULL(p_codpromotora, 0) = 0 OR G.GECODPROM = p_codpromotora)
      AND (IFNULL(p_status, '') IN ('', 'T') OR G.GEATIVO = p_status)
      AND (U.USCODMAT IS NULL OR U.USCODMAT = P.PRCODMAT)
      AND (U.USCODPROM IS NULL OR U.USCODPROM = G.GECODPROM)
      AND (U.USCODGER IS NULL OR U.USCODGER = G.GECODGER);

    IF IFNULL(p_somentequantidade, 'N') <> 'S' THEN
        SELECT G.*
        FROM GERENTE G
        JOIN PROMOTORA P ON P.PRCODPROM = G.GECODPROM
        JOIN USUARIO U ON U.USLOGIN = p_login
        WHERE (IFNULL(p_codigo, 0) = 0 OR G.GECODGER = p_codigo)
          AND (IFNULL(p_nome, '') = '' OR G.GENOMEGER LIKE CONCAT('%', p_nome, '%'))
          AND (IFNULL(p_cidade, '') = '' OR G.GECIDCOM LIKE CONCAT('%', p_cidade, '%'))
          AND (IFNULL(p_codmatriz, 0) = 0 OR P.PRCODMAT = p_codmatriz)
          AND (IFNULL(p_codpromotora, 0) = 0 OR G.GECODPROM = p_codpromotora)
          AND (IFNULL(p_status, '') IN ('', 'T') OR G.GEATIVO = p_status)
          AND (U.USCODMAT IS NULL OR U.USCODMAT = P.PRCODMAT)
          AND (U.USCODPROM IS NULL OR U.USCODPROM = G.GECODPROM)
          AND (U.USCODGER IS NULL OR U.USCODGER = G.GECODGER)
        ORDER BY G.GENOMEGER, G.GECODGER
        LIMIT p_maxrows OFFSET p_startrow;
    END IF;
END //

-- CSV export of the managers the login may see.
CREATE PROCEDURE JD_SP_GERENTE_DATASET_CSV_V1(IN p_login VARCHAR(50))
BEGIN
    SELECT G.GECODGER AS CODIGO, G.GENOMEGER AS NOME, G.GECPF AS CPF, G.GECODPROM AS CODIGO_PROMOTORA,
           P.PRNOMEPROM AS PROMOTORA, G.GECIDCOM AS CIDADE, G.GEUFCOM AS UF, G.GEEMAIL AS EMAIL,
           G.GEATIVO AS ATIVO, G.GEDTCAD AS DATA_CADASTRO
    FROM GERENTE G
    JOIN PROMOTORA P ON P.PRCODPROM = G.GECODPROM
    JOIN USUARIO U ON U.USLOGIN = p_login
    WHERE (U.USCODMAT IS NULL OR U.USCODMAT = P.PRCODMAT)
      AND (U.USCODPROM IS NULL OR U.USCODPROM = G.GECODPROM)
      AND (U.USCODGER IS NULL OR U.USCODGER = G.GECODGER)
    ORDER BY G.GENOMEGER, G.GECODGER;
END //

-- ------------------------------------------------------------------------------------
-- Gerente comercial (DispatcherGerenteComercial): GCCODGER, GCCPF, GCNOMEGER.
-- Not part of the matriz hierarchy: any known login sees all of them.
-- ------------------------------------------------------------------------------------

CREATE PROCEDURE JD_SP_GERENTE_COMERCIAL_INCLUIR_V1(IN p_nome VARCHAR(200), IN p_cpf VARCHAR(14), OUT p_codgerente INT)
BEGIN
    INSERT INTO GERENTE_COMERCIAL (GCNOMEGER, GCCPF, GCDTCAD) VALUES (p_nome, IFNULL(p_cpf, ''), NOW());
    SET p_codgerente = LAST_INSERT_ID();
END //

CREATE PROCEDURE JD_SP_GERENTE_COMERCIAL_ALTERAR_V1(IN p_codgerente INT, IN p_nome VARCHAR(200), IN p_cpf VARCHAR(14))
BEGIN
    UPDATE GERENTE_COMERCIAL SET GCNOMEGER = p_nome, GCCPF = IFNULL(p_cpf, '') WHERE GCCODGER = p_codgerente;
END //

CREATE PROCEDURE JD_SP_GERENTE_COMERCIAL_CONSULTA_V1(IN p_codgerente INT)
BEGIN
    SELECT GCCODGER, GCCPF, GCNOMEGER FROM GERENTE_COMERCIAL WHERE GCCODGER = p_codgerente;
END //

CREATE PROCEDURE JD_SP_GERENTE_COMERCIAL_LISTA_PAGINADA_V1(
    IN p_login VARCHAR(50), IN p_somentequantidade CHAR(1), IN p_startrow INT, IN p_maxrows INT, OUT p_total INT)
BEGIN
    SELECT COUNT(*) INTO p_total
    FROM GERENTE_COMERCIAL GC
    WHERE EXISTS (SELECT 1 FROM USUARIO U WHERE U.USLOGIN = p_login);

    IF IFNULL(p_somentequantidade, 'N') <> 'S' THEN
        SELECT GC.GCCODGER, GC.GCCPF, GC.GCNOMEGER
        FROM GERENTE_COMERCIAL GC
        WHERE EXISTS (SELECT 1 FROM USUARIO U WHERE U.USLOGIN = p_login)
        ORDER BY GC.GCNOMEGER, GC.GCCODGER
        LIMIT p_maxrows OFFSET p_startrow;
    END IF;
END //

CREATE PROCEDURE JD_SP_GERENTE_COMERCIAL_DATASET_CSV_V1(IN p_login VARCHAR(50))
BEGIN
    SELECT GC.GCCODGER AS CODIGO, GC.GCNOMEGER AS NOME, GC.GCCPF AS CPF, GC.GCDTCAD AS DATA_CADASTRO
    FROM GERENTE_COMERCIAL GC
    WHERE EXISTS (SELECT 1 FROM USUARIO U WHERE U.USLOGIN = p_login)
    ORDER BY GC.GCNOMEGER, GC.GCCODGER;
END //

DELIMITER ;
