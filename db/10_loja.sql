-- 10_loja.sql : the stores' procedures (DispatcherLoja / BoLoja). Tables in 01_tabelas.sql.
--
-- VW_LOJA gives the 37 columns of PreencherDataSetLoja (OPNOMEOPE joined from OPERADOR) and,
-- for the filters, the store's place in the hierarchy: VLCODGER, VLCODPROM, VLCODMAT.
-- A login sees a store when its USUARIO row limits no level (USCODxxx NULL) or limits it to
-- the store's matriz/promotora/gerente/operador/loja (VW_LOJA_USUARIO: one row per login and
-- store it sees).
-- Situation codes (TiposCartao.TipoSituacao): S ativo, N inativo, P pendente, T todos (no filter).

CREATE VIEW VW_LOJA AS
SELECT L.LOCODOPE, O.OPNOMEOPE, L.LOCODLOJA, L.LONOMELOJA, L.LOTPFJ, L.LOCNPJ, L.LOPORTE,
       L.LOSITCAD, L.LOOBSERVACAO, L.LOCEPCOM, L.LOENDCOM, L.LONRENDCOM, L.LOCMPLTOCOM,
       L.LOBAICOM, L.LOCIDCOM, L.LOUFCOM, L.LODDDCOM, L.LOFONECOM, L.LODDDCEL, L.LOFONECEL,
       L.LOEMAIL, L.LOBNFNOME, L.LOBNFCGC, L.LONRBCO, L.LONRAGE, L.LODVAGE, L.LONRCC, L.LODVCC,
       L.LOACESCORE, L.LOCODPLANO, L.LOBALCAO, L.LOBLQNAOPERT, L.LOATIVO, L.LODTCAD, L.LOUSUCAD,
       L.LODTALT, L.LOUSUALT,
       O.OPCODGER AS VLCODGER, G.GECODPROM AS VLCODPROM, P.PRCODMAT AS VLCODMAT
FROM LOJA L
LEFT JOIN OPERADOR O ON O.OPCODOPE = L.LOCODOPE
LEFT JOIN GERENTE G ON G.GECODGER = O.OPCODGER
LEFT JOIN PROMOTORA P ON P.PRCODPROM = G.GECODPROM;

CREATE VIEW VW_LOJA_USUARIO AS
SELECT U.USLOGIN AS VUUSLOGIN, V.LOCODLOJA AS VULOCODLOJA
FROM USUARIO U
JOIN VW_LOJA V
  ON (U.USCODMAT  IS NULL OR U.USCODMAT  = V.VLCODMAT)
 AND (U.USCODPROM IS NULL OR U.USCODPROM = V.VLCODPROM)
 AND (U.USCODGER  IS NULL OR U.USCODGER  = V.VLCODGER)
 AND (U.USCODOPE  IS NULL OR U.USCODOPE  = V.LOCODOPE)
 AND (U.USCODLOJA IS NULL OR U.USCODLOJA = V.LOCODLOJA);

DELIMITER //

-- Args 30, [29] out = new code.
CREATE PROCEDURE JD_SP_LOJA_INCLUIR(
    IN p_codoperador INT, IN p_nome VARCHAR(200), IN p_tipopessoa CHAR(1), IN p_cnpj VARCHAR(20),
    IN p_porte VARCHAR(50), IN p_sitcad VARCHAR(50), IN p_observacao VARCHAR(4000),
    IN p_cep VARCHAR(10), IN p_logradouro VARCHAR(200), IN p_numero VARCHAR(20),
    IN p_complemento VARCHAR(100), IN p_bairro VARCHAR(100), IN p_cidade VARCHAR(100),
    IN p_uf CHAR(2), IN p_dddcom VARCHAR(5), IN p_fonecom VARCHAR(20), IN p_dddcel VARCHAR(5),
    IN p_fonecel VARCHAR(20), IN p_email VARCHAR(1000), IN p_bnfnome VARCHAR(200),
    IN p_bnfcgc VARCHAR(20), IN p_banco VARCHAR(10), IN p_agencia VARCHAR(10),
    IN p_dvagencia VARCHAR(5), IN p_conta VARCHAR(20), IN p_dvconta VARCHAR(5),
    IN p_balcao CHAR(1), IN p_blqnaopert CHAR(1), IN p_usucad VARCHAR(50), OUT p_codloja INT)
BEGIN
    INSERT INTO LOJA (LOCODOPE, LONOMELOJA, LOTPFJ, LOCNPJ, LOPORTE, LOSITCAD, LOOBSERVACAO,
        LOCEPCOM, LOENDCOM, LONRENDCOM, LOCMPLTOCOM, LOBAICOM, LOCIDCOM, LOUFCOM, LODDDCOM,
        LOFONECOM, LODDDCEL, LOFONECEL, LOEMAIL, LOBNFNOME, LOBNFCGC, LONRBCO, LONRAGE, LODVAGE,
        LONRCC, LODVCC, LOBALCAO, LOBLQNAOPERT, LOUSUCAD)
    VALUES (p_codoperador, p_nome, p_tipopessoa, p_cnpj, p_porte, p_sitcad, p_observacao,
        p_cep, p_logradouro, p_numero, p_complemento, p_bairro, p_cidade, p_uf, p_dddcom,
        p_fonecom, p_dddcel, p_fonecel, p_email, p_bnfnome, p_bnfcgc, p_banco, p_agencia,
        p_dvagencia, p_conta, p_dvconta, p_balcao, p_blqnaopert, p_usucad);
    SET p_codloja = LAST_INSERT_ID();
END //

-- Args 30 (no person type, no CNPJ).
CREATE PROCEDURE JD_SP_LOJA_ALTERAR(
    IN p_codloja INT, IN p_codoperador INT, IN p_nome VARCHAR(200), IN p_porte VARCHAR(50),
    IN p_sitcad VARCHAR(50), IN p_observacao VARCHAR(4000), IN p_cep VARCHAR(10),
    IN p_logradouro VARCHAR(200), IN p_numero VARCHAR(20), IN p_complemento VARCHAR(100),
    IN p_bairro VARCHAR(100), IN p_cidade VARCHAR(100), IN p_uf CHAR(2), IN p_dddcom VARCHAR(5),
    IN p_fonecom VARCHAR(20), IN p_dddcel VARCHAR(5), IN p_fonecel VARCHAR(20),
    IN p_email VARCHAR(1000), IN p_bnfnome VARCHAR(200), IN p_bnfcgc VARCHAR(20),
    IN p_banco VARCHAR(10), IN p_agencia VARCHAR(10), IN p_dvagencia VARCHAR(5),
    IN p_conta VARCHAR(20), IN p_dvconta VARCHAR(5), IN p_acescore CHAR(1), IN p_codplano INT,
    IN p_balcao CHAR(1), IN p_blqnaopert CHAR(1), IN p_usualt VARCHAR(50))
BEGIN
    UPDATE LOJA SET LOCODOPE = p_codoperador, LONOMELOJA = p_nome, LOPORTE = p_porte,
        LOSITCAD = p_sitcad, LOOBSERVACAO = p_observacao, LOCEPCOM = p_cep,
        LOENDCOM = p_logradouro, LONRENDCOM = p_numero, LOCMPLTOCOM = p_complemento,
        LOBAICOM = p_bairro, LOCIDCOM = p_cidade, LOUFCOM = p_uf, LODDDCOM = p_dddcom,
        LOFONECOM = p_fonecom, LODDDCEL = p_dddcel, LOFONECEL = p_fonecel, LOEMAIL = p_email,
        LOBNFNOME = p_bnfnome, LOBNFCGC = p_bnfcgc, LONRBCO = p_banco, LONRAGE = p_agencia,
        LODVAGE = p_dvagencia, LONRCC = p_conta, LODVCC = p_dvconta, LOACESCORE = p_acescore,
        LOCODPLANO = p_codplano, LOBALCAO = p_balcao, LOBLQNAOPERT = p_blqnaopert,
        LODTALT = NOW(), LOUSUALT = p_usualt
    WHERE LOCODLOJA = p_codloja;
END //

-- Args 2.
CREATE PROCEDURE JD_SP_LOJA_ALTERARSTATUS(IN p_codloja INT, IN p_situacao CHAR(1))
BEGIN
    UPDATE LOJA SET LOATIVO = p_situacao, LODTALT = NOW() WHERE LOCODLOJA = p_codloja;
END //

-- Lookups.
CREATE PROCEDURE JD_SP_LOJACONSULTA_CODIGO(IN p_codloja INT)
BEGIN
    SELECT * FROM VW_LOJA WHERE LOCODLOJA = p_codloja;
END //

CREATE PROCEDURE JD_SP_LOJACONSULTA_DESCRICAO(IN p_codloja INT, OUT p_nome VARCHAR(200))
BEGIN
    SET p_nome = (SELECT LONOMELOJA FROM LOJA WHERE LOCODLOJA = p_codloja);
END //

CREATE PROCEDURE JD_SP_LOJACONSULTA_CNPJ(IN p_cnpj VARCHAR(20))
BEGIN
    SELECT * FROM VW_LOJA WHERE LOCNPJ = p_cnpj ORDER BY LOCODLOJA;
END //

-- Stores the login sees, of one operador (0 = any), in one situation (T = any).
CREATE PROCEDURE JD_SP_LOJACONSULTA_USUARIO(IN p_codoperador INT, IN p_login VARCHAR(50), IN p_situacao CHAR(1))
BEGIN
    SELECT V.* FROM VW_LOJA V
    JOIN VW_LOJA_USUARIO A ON A.VULOCODLOJA = V.LOCODLOJA AND A.VUUSLOGIN = p_login
    WHERE (p_codoperador = 0 OR V.LOCODOPE = p_codoperador)
      AND (p_situacao = 'T' OR V.LOATIVO = p_situacao)
    ORDER BY V.LONOMELOJA, V.LOCODLOJA;
END //

-- Stores of one operador that the login sees.
CREATE PROCEDURE JD_SP_LOJAPRODUTOCONSULTA_OPERADOR(IN p_codoperador INT, IN p_login VARCHAR(50))
BEGIN
    SELECT V.* FROM VW_LOJA V
    JOIN VW_LOJA_USUARIO A ON A.VULOCODLOJA = V.LOCODLOJA AND A.VUUSLOGIN = p_login
    WHERE V.LOCODOPE = p_codoperador
    ORDER BY V.LONOMELOJA, V.LOCODLOJA;
END //

-- Active stores that the login sees, under one promotora (0 = any).
CREATE PROCEDURE JD_SP_LOJAPRODUTOCONSULTA_USUARIO_V2(IN p_login VARCHAR(50), IN p_codpromotora INT)
BEGIN
    SELECT V.* FROM VW_LOJA V
    JOIN VW_LOJA_USUARIO A ON A.VULOCODLOJA = V.LOCODLOJA AND A.VUUSLOGIN = p_login
    WHERE V.LOATIVO = 'S'
      AND (p_codpromotora = 0 OR V.VLCODPROM = p_codpromotora)
    ORDER BY V.LONOMELOJA, V.LOCODLOJA;
END //

-- Stores under one promotora (through operador and gerente).
CREATE PROCEDURE JD_SP_LOJACONSULTA_PROMOTORA(IN p_codpromotora INT)
BEGIN
    SELECT * FROM VW_LOJA WHERE VLCODPROM = p_codpromotora ORDER BY LONOMELOJA, LOCODLOJA;
END //

-- The paged grid of the stores the login sees. Empty filters (NULL, '' or a code of 0)
-- and status 'T' do not filter; name and city match by part. Flag 'N': rows
-- [p_startrow, p_startrow + p_maxrows) by name (p_maxrows 0 = all); 'S': p_total = count.
CREATE PROCEDURE JD_SP_LOJACONSULTA_PAG_USUARIO(
    IN p_login VARCHAR(50), IN p_codloja INT, IN p_cpfcnpj VARCHAR(20), IN p_nome VARCHAR(200),
    IN p_cidade VARCHAR(100), IN p_codmatriz VARCHAR(20), IN p_codpromotora VARCHAR(20),
    IN p_codgerente VARCHAR(20), IN p_codoperador VARCHAR(20), IN p_status VARCHAR(1),
    IN p_contar CHAR(1), IN p_startrow INT, IN p_maxrows INT, OUT p_total INT)
BEGIN
    DECLARE v_qtd BIGINT UNSIGNED DEFAULT IF(p_maxrows > 0, p_maxrows, 18446744073709551615);
    DROP TEMPORARY TABLE IF EXISTS TMP_LOJA_PAG;
    CREATE TEMPORARY TABLE TMP_LOJA_PAG AS
    SELECT V.* FROM VW_LOJA V
    JOIN VW_LOJA_USUARIO A ON A.VULOCODLOJA = V.LOCODLOJA AND A.VUUSLOGIN = p_login
    WHERE (IFNULL(p_codloja, 0) = 0 OR V.LOCODLOJA = p_codloja)
      AND (IFNULL(p_cpfcnpj, '') = '' OR V.LOCNPJ = p_cpfcnpj)
      AND (IFNULL(p_nome, '') = '' OR V.LONOMELOJA LIKE CONCAT('%', p_nome, '%'))
      AND (IFNULL(p_cidade, '') = '' OR V.LOCIDCOM LIKE CONCAT('%', p_cidade, '%'))
      AND (IFNULL(p_codmatriz, '') IN ('', '0') OR V.VLCODMAT = CAST(p_codmatriz AS INT))
      AND (IFNULL(p_codpromotora, '') IN ('', '0') OR V.VLCODPROM = CAST(p_codpromotora AS INT))
      AND (IFNULL(p_codgerente, '') IN ('', '0') OR V.VLCODGER = CAST(p_codgerente AS INT))
      AND (IFNULL(p_codoperador, '') IN ('', '0') OR V.LOCODOPE = CAST(p_codoperador AS INT))
      AND (IFNULL(p_status, '') IN ('', 'T') OR V.LOATIVO = p_status);

    SET p_total = (SELECT COUNT(*) FROM TMP_LOJA_PAG);
    IF p_contar <> 'S' THEN
        SELECT * FROM TMP_LOJA_PAG ORDER BY LONOMELOJA, LOCODLOJA
        LIMIT p_startrow, v_qtd;
    END IF;
    DROP TEMPORARY TABLE TMP_LOJA_PAG;
END //

-- CSV export of the stores the login sees.
CREATE PROCEDURE JD_SP_LOJA_DATASET_CSV_V1(IN p_login VARCHAR(50))
BEGIN
    SELECT V.LOCODLOJA AS Codigo, V.LONOMELOJA AS Nome, V.LOCNPJ AS CNPJ,
           V.LOCODOPE AS CodigoOperador, V.OPNOMEOPE AS Operador, V.LOCIDCOM AS Cidade,
           V.LOUFCOM AS UF, V.LOEMAIL AS Email, V.LOATIVO AS Ativo, V.LODTCAD AS DataCadastro
    FROM VW_LOJA V
    JOIN VW_LOJA_USUARIO A ON A.VULOCODLOJA = V.LOCODLOJA AND A.VUUSLOGIN = p_login
    ORDER BY V.LONOMELOJA, V.LOCODLOJA;
END //

DELIMITER ;
