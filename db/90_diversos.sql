-- =========================================================================================
-- 90_diversos.sql : procedures and own tables of the smaller areas:
--   BoCampanha (DispatcherCampanhas), BoCNABGalrator (DispatcherCNABGalrator),
--   BoCargaDados (DispatcherCargaDados), BoCessaoVellevik (DispatcherCessaoVellevik),
--   BoDashboard (DispatcherDashboard), BoEmailDominios (DispatcherEmailDominios),
--   BoBritetec (DispatcherBRITETEC).
-- Core tables (USUARIO, LOJA, PROPOSTA, PROPOSTA_ESTEIRA, EMPREGADOR...) are in 01_tabelas.sql;
-- VW_LOJA_USUARIO (the stores a login sees) is in 10_loja.sql.
-- Flags are CHAR(1) 'S'/'N'.
-- =========================================================================================


-- ---- Campaigns ---------------------------------------------------------------------------

CREATE TABLE CAMPANHA_TIPO (
    TCCODTPCAMP     INT NOT NULL AUTO_INCREMENT,
    TCDESCRICAO     VARCHAR(200) NOT NULL,
    PRIMARY KEY (TCCODTPCAMP)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- CMACESSO: pipe list of the access letters P (promotora), G (gerente), O (operador), L (loja).
CREATE TABLE CAMPANHA (
    CMIDCAMP        INT NOT NULL AUTO_INCREMENT,
    CMCODPROM       INT          NOT NULL DEFAULT 0,
    CMNOMECAMP      VARCHAR(200) NOT NULL,
    CMINTEXIB       INT          NOT NULL DEFAULT 0,
    CMEXTARQ        VARCHAR(10)  NULL,
    CMACESSO        VARCHAR(20)  NOT NULL DEFAULT '',
    CMDTVIGINI      DATETIME     NOT NULL,
    CMDTVIGFIM      DATETIME     NOT NULL,
    CMCODTPCAMP     INT          NOT NULL DEFAULT 0,
    CMOBRIG         CHAR(1)      NOT NULL DEFAULT 'N',
    CMAPENASDOWN    CHAR(1)      NOT NULL DEFAULT 'N',
    CMNOMEARQORIG   VARCHAR(260) NULL,
    CMDESCRICAO     VARCHAR(4000) NULL,
    CMDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    CMUSUCAD        VARCHAR(50)  NULL,
    CMDTALT         DATETIME     NULL,
    CMUSUALT        VARCHAR(50)  NULL,
    PRIMARY KEY (CMIDCAMP),
    KEY IX_CAMPANHA_PROM (CMCODPROM)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- One row per time a login is shown the campaign.
CREATE TABLE CAMPANHA_VISUALIZACAO (
    CVNRSEQ         INT NOT NULL AUTO_INCREMENT,
    CVIDCAMP        INT          NOT NULL,
    CVLOGIN         VARCHAR(50)  NOT NULL,
    CVDTVISUAL      DATETIME     NOT NULL,
    PRIMARY KEY (CVNRSEQ),
    KEY IX_CAMPVIS (CVIDCAMP, CVLOGIN)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- One row per read confirmation of a login.
CREATE TABLE CAMPANHA_CONFIRMACAO (
    CCNRSEQ         INT NOT NULL AUTO_INCREMENT,
    CCIDCAMP        INT          NOT NULL,
    CCLOGIN         VARCHAR(50)  NOT NULL,
    CCDTCONF        DATETIME     NOT NULL,
    PRIMARY KEY (CCNRSEQ),
    KEY IX_CAMPCONF (CCIDCAMP, CCLOGIN)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- The campaign columns of PreencherDataSetCampanha (TCDESCRICAO from the type).
CREATE VIEW VW_CAMPANHA AS
SELECT C.CMIDCAMP, C.CMCODPROM, C.CMNOMECAMP, C.CMINTEXIB, C.CMEXTARQ, C.CMACESSO,
       C.CMDTVIGINI, C.CMDTVIGFIM, C.CMDTCAD, C.CMUSUCAD, C.CMCODTPCAMP, T.TCDESCRICAO,
       C.CMOBRIG, C.CMAPENASDOWN, C.CMNOMEARQORIG, C.CMDESCRICAO
FROM CAMPANHA C
LEFT JOIN CAMPANHA_TIPO T ON T.TCCODTPCAMP = C.CMCODTPCAMP;

-- The access letter of each login: the lowest level its USUARIO row is limited to
-- (L loja, O operador, G gerente, otherwise P promotora: a login limited to a promotora, a
-- matriz or nothing sees the promotora-level campaigns).
CREATE VIEW VW_CAMPANHA_ACESSO_USUARIO AS
SELECT U.USLOGIN AS CAUSLOGIN,
       CASE WHEN U.USCODLOJA IS NOT NULL THEN 'L'
            WHEN U.USCODOPE  IS NOT NULL THEN 'O'
            WHEN U.USCODGER  IS NOT NULL THEN 'G'
            ELSE 'P' END AS CAACESSO
FROM USUARIO U;


-- ---- Origin snapshot (BoCargaDados) --------------------------------------------------------

-- One row per store registered up to the reference date, with its place in the hierarchy as
-- it was at load time and the proposals the store registered in the load period.
CREATE TABLE CARGA_ORIGENS (
    CODTREF         DATE         NOT NULL,
    COCODLOJA       INT          NOT NULL,
    CONOMELOJA      VARCHAR(200) NULL,
    COATIVO         CHAR(1)      NULL,
    COCODOPE        INT          NULL,
    CONOMEOPE       VARCHAR(200) NULL,
    COCODGER        INT          NULL,
    CONOMEGER       VARCHAR(200) NULL,
    COCODPROM       INT          NULL,
    CONOMEPROM      VARCHAR(200) NULL,
    COCODMAT        INT          NULL,
    CONOMEMAT       VARCHAR(200) NULL,
    COQTDPROP       INT          NOT NULL DEFAULT 0,
    COVLRPROP       DECIMAL(18,4) NOT NULL DEFAULT 0,
    CODTINI         DATE         NOT NULL,
    CODTFIM         DATE         NOT NULL,
    COCODUSU        INT          NOT NULL DEFAULT 0,
    CODTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (CODTREF, COCODLOJA)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;


-- ---- Credit cession instalments (BoCessaoVellevik) ----------------------------------------

CREATE TABLE CESSAO_VELLEVIK_OPERACAO (
    CVIDOPER        INT NOT NULL AUTO_INCREMENT,
    CVCODREG        VARCHAR(50)  NULL,
    CVCODCLI        VARCHAR(50)  NULL,
    CVNRPROP        INT          NOT NULL DEFAULT 0,
    CVNRCONTR       VARCHAR(50)  NULL,
    CVNRCESSAO      VARCHAR(50)  NULL,
    CVCPF           VARCHAR(14)  NULL,
    CVNRPARC        INT          NOT NULL DEFAULT 0,
    CVDTPARC        DATETIME     NULL,
    CVVLRPARC       DECIMAL(18,4) NOT NULL DEFAULT 0,
    CVSOMAVLRPARC   DECIMAL(18,4) NOT NULL DEFAULT 0,
    CVDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (CVIDOPER),
    KEY IX_CESSAO_PROP (CVNRPROP),
    KEY IX_CESSAO_NRCESSAO (CVNRCESSAO)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;


-- ---- Allowed e-mail domains (BoEmailDominios) ---------------------------------------------

CREATE TABLE EMAIL_DOMINIO (
    EDIDDOMINIO     INT NOT NULL AUTO_INCREMENT,
    EDDOMINIO       VARCHAR(200) NOT NULL,
    PRIMARY KEY (EDIDDOMINIO),
    UNIQUE KEY UK_EMAIL_DOMINIO (EDDOMINIO)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;


-- ---- BRITETEC agreements (BoBritetec) -----------------------------------------------------

-- An employer points to its agreement through EMPREGADOR.EMIDCONVCIP.
CREATE TABLE BRITETEC_CONVENIO (
    CIIDCONVCIP     INT NOT NULL AUTO_INCREMENT,
    CICODCONV       VARCHAR(50)  NOT NULL DEFAULT '',
    CIDESCCONV      VARCHAR(200) NULL,
    CIATIVO         CHAR(1)      NOT NULL DEFAULT 'S',
    PRIMARY KEY (CIIDCONVCIP)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;


DELIMITER //

-- ---- Campaigns ---------------------------------------------------------------------------

-- Args 15: the campaign; OUT its new ID.
CREATE PROCEDURE JD_SP_CAMPANHA_INCLUIR(
    IN p_codpromotora INT, IN p_nome VARCHAR(200), IN p_intervaloexibicao INT,
    IN p_extensaoarquivo VARCHAR(10), IN p_acesso VARCHAR(20), IN p_dtvigini DATETIME,
    IN p_dtvigfim DATETIME, IN p_codtipo INT, IN p_obrigatorio CHAR(1), IN p_apenasdownload CHAR(1),
    IN p_nomearquivooriginal VARCHAR(260), IN p_logincadastro VARCHAR(50), IN p_descricao VARCHAR(4000),
    IN p_dtcadastro DATETIME, OUT p_idcampanha INT)
BEGIN
    INSERT INTO CAMPANHA (CMCODPROM, CMNOMECAMP, CMINTEXIB, CMEXTARQ, CMACESSO, CMDTVIGINI, CMDTVIGFIM,
        CMCODTPCAMP, CMOBRIG, CMAPENASDOWN, CMNOMEARQORIG, CMDESCRICAO, CMDTCAD, CMUSUCAD)
    VALUES (p_codpromotora, p_nome, p_intervaloexibicao, p_extensaoarquivo, COALESCE(p_acesso, ''),
        p_dtvigini, p_dtvigfim, p_codtipo, p_obrigatorio, p_apenasdownload, p_nomearquivooriginal,
        p_descricao, p_dtcadastro, p_logincadastro);
    SET p_idcampanha = LAST_INSERT_ID();
END //

-- Args 14: ID, then the fields of the insert; the login is the one making the change.
CREATE PROCEDURE JD_SP_CAMPANHA_ALTERAR(
    IN p_idcampanha INT, IN p_codpromotora INT, IN p_nome VARCHAR(200), IN p_intervaloexibicao INT,
    IN p_extensaoarquivo VARCHAR(10), IN p_acesso VARCHAR(20), IN p_dtvigini DATETIME,
    IN p_dtvigfim DATETIME, IN p_codtipo INT, IN p_obrigatorio CHAR(1), IN p_apenasdownload CHAR(1),
    IN p_nomearquivooriginal VARCHAR(260), IN p_loginalteracao VARCHAR(50), IN p_descricao VARCHAR(4000))
BEGIN
    UPDATE CAMPANHA
       SET CMCODPROM = p_codpromotora, CMNOMECAMP = p_nome, CMINTEXIB = p_intervaloexibicao,
           CMEXTARQ = p_extensaoarquivo, CMACESSO = COALESCE(p_acesso, ''), CMDTVIGINI = p_dtvigini,
           CMDTVIGFIM = p_dtvigfim, CMCODTPCAMP = p_codtipo, CMOBRIG = p_obrigatorio,
           CMAPENASDOWN = p_apenasdownload, CMNOMEARQORIG = p_nomearquivooriginal,
           CMDESCRICAO = p_descricao, CMUSUALT = p_loginalteracao, CMDTALT = NOW()
     WHERE CMIDCAMP = p_idcampanha;
END //

CREATE PROCEDURE JD_SP_CAMPANHA_CONSULTAR_CODIGO(IN p_idcampanha INT)
BEGIN
    SELECT * FROM VW_CAMPANHA WHERE CMIDCAMP = p_idcampanha;
END //

-- The campaigns whose access list holds the login's access letter, whatever the dates;
-- CMVISUALIZADO = 'S' when the login has a view row for the campaign. Unknown login: no rows.
CREATE PROCEDURE JD_SP_CAMPANHA_CONSULTAR_USUARIO(IN p_login VARCHAR(50))
BEGIN
    SELECT V.*,
           CASE WHEN EXISTS (SELECT 1 FROM CAMPANHA_VISUALIZACAO W
                             WHERE W.CVIDCAMP = V.CMIDCAMP AND W.CVLOGIN = p_login)
                THEN 'S' ELSE 'N' END AS CMVISUALIZADO
    FROM VW_CAMPANHA V
    JOIN VW_CAMPANHA_ACESSO_USUARIO A ON A.CAUSLOGIN = p_login
    WHERE INSTR(V.CMACESSO, A.CAACESSO) > 0
    ORDER BY V.CMDTVIGINI DESC, V.CMIDCAMP DESC;
END //

-- As JD_SP_CAMPANHA_CONSULTAR_USUARIO, only the campaigns valid today (dates compared by day).
CREATE PROCEDURE JD_SP_CAMPANHA_CONSULTAR_VIGENTE(IN p_login VARCHAR(50))
BEGIN
    SELECT V.*,
           CASE WHEN EXISTS (SELECT 1 FROM CAMPANHA_VISUALIZACAO W
                             WHERE W.CVIDCAMP = V.CMIDCAMP AND W.CVLOGIN = p_login)
                THEN 'S' ELSE 'N' END AS CMVISUALIZADO
    FROM VW_CAMPANHA V
    JOIN VW_CAMPANHA_ACESSO_USUARIO A ON A.CAUSLOGIN = p_login
    WHERE INSTR(V.CMACESSO, A.CAACESSO) > 0
      AND DATE(V.CMDTVIGINI) <= CURDATE() AND DATE(V.CMDTVIGFIM) >= CURDATE()
    ORDER BY V.CMDTVIGINI DESC, V.CMIDCAMP DESC;
END //

-- Admin grid. p_codpromotora: the campaigns of that promotora (0 = every promotora).
-- p_tipofiltro: 0 valid today, 1 not valid today (ended or not yet started), 2 all.
-- p_total = count in both modes; 'N' also returns rows [p_startrow, p_startrow + p_maxrows)
-- ordered by ID (p_maxrows 0 = all).
CREATE PROCEDURE JD_SP_CAMPANHA_CONSULTA_PAG(
    IN p_codpromotora INT, IN p_tipofiltro INT, IN p_somentequantidade CHAR(1),
    IN p_startrow INT, IN p_maxrows INT, OUT p_total INT)
BEGIN
    DECLARE v_qtd INT;

    SELECT COUNT(*) INTO p_total
    FROM CAMPANHA V
    WHERE (p_codpromotora = 0 OR V.CMCODPROM = p_codpromotora)
      AND (p_tipofiltro = 2
           OR (p_tipofiltro = 0 AND DATE(V.CMDTVIGINI) <= CURDATE() AND DATE(V.CMDTVIGFIM) >= CURDATE())
           OR (p_tipofiltro = 1 AND NOT (DATE(V.CMDTVIGINI) <= CURDATE() AND DATE(V.CMDTVIGFIM) >= CURDATE())));

    IF p_somentequantidade <> 'S' THEN
        SET v_qtd = CASE WHEN COALESCE(p_maxrows, 0) > 0 THEN p_maxrows ELSE GREATEST(p_total, 1) END;
        SELECT V.* FROM VW_CAMPANHA V
        WHERE (p_codpromotora = 0 OR V.CMCODPROM = p_codpromotora)
          AND (p_tipofiltro = 2
               OR (p_tipofiltro = 0 AND DATE(V.CMDTVIGINI) <= CURDATE() AND DATE(V.CMDTVIGFIM) >= CURDATE())
               OR (p_tipofiltro = 1 AND NOT (DATE(V.CMDTVIGINI) <= CURDATE() AND DATE(V.CMDTVIGFIM) >= CURDATE())))
        ORDER BY V.CMIDCAMP
        LIMIT v_qtd OFFSET p_startrow;
    END IF;
END //

-- Read-confirmation report: one row per confirmation, with the login's first view of the
-- campaign. Filters: type (0 = all), campaign name (part of it; empty = all), login (empty =
-- all); p_qtdregistros = at most that many rows, newest first (0 = all).
CREATE PROCEDURE JD_SP_CAMPANHA_CONFIRMACAO_LEITURA_CONSULTAR(
    IN p_codtipo INT, IN p_nomecampanha VARCHAR(200), IN p_login VARCHAR(50), IN p_qtdregistros INT)
BEGIN
    DECLARE v_qtd INT;
    SET v_qtd = CASE WHEN COALESCE(p_qtdregistros, 0) > 0 THEN p_qtdregistros ELSE 2147483647 END;

    SELECT C.CMIDCAMP, C.CMNOMECAMP, C.TCDESCRICAO, F.CCLOGIN AS LOGIN,
           (SELECT MIN(W.CVDTVISUAL) FROM CAMPANHA_VISUALIZACAO W
             WHERE W.CVIDCAMP = F.CCIDCAMP AND W.CVLOGIN = F.CCLOGIN) AS DTVISUALIZACAO,
           F.CCDTCONF AS DTCONFIRMACAO
    FROM CAMPANHA_CONFIRMACAO F
    JOIN VW_CAMPANHA C ON C.CMIDCAMP = F.CCIDCAMP
    WHERE (COALESCE(p_codtipo, 0) = 0 OR C.CMCODTPCAMP = p_codtipo)
      AND (COALESCE(p_nomecampanha, '') = '' OR C.CMNOMECAMP LIKE CONCAT('%', p_nomecampanha, '%'))
      AND (COALESCE(p_login, '') = '' OR F.CCLOGIN = p_login)
    ORDER BY F.CCDTCONF DESC, F.CCNRSEQ DESC
    LIMIT v_qtd;
END //

CREATE PROCEDURE JD_SP_CAMPANHA_VISUALIZACAO_INCLUIR(
    IN p_idcampanha INT, IN p_login VARCHAR(50), IN p_data DATETIME)
BEGIN
    INSERT INTO CAMPANHA_VISUALIZACAO (CVIDCAMP, CVLOGIN, CVDTVISUAL) VALUES (p_idcampanha, p_login, p_data);
END //

CREATE PROCEDURE JD_SP_CAMPANHA_CONFIRMACAO_INCLUIR(
    IN p_idcampanha INT, IN p_login VARCHAR(50), IN p_data DATETIME)
BEGIN
    INSERT INTO CAMPANHA_CONFIRMACAO (CCIDCAMP, CCLOGIN, CCDTCONF) VALUES (p_idcampanha, p_login, p_data);
END //

CREATE PROCEDURE JD_SP_CAMPANHA_TIPO_LISTA()
BEGIN
    SELECT TCCODTPCAMP, TCDESCRICAO FROM CAMPANHA_TIPO ORDER BY TCCODTPCAMP;
END //

CREATE PROCEDURE JD_SP_CAMPANHA_TIPO_INCLUIR(IN p_descricao VARCHAR(200))
BEGIN
    INSERT INTO CAMPANHA_TIPO (TCDESCRICAO) VALUES (p_descricao);
END //

CREATE PROCEDURE JD_SP_CAMPANHA_TIPO_EXCLUIR(IN p_codtipo INT)
BEGIN
    DELETE FROM CAMPANHA_TIPO WHERE TCCODTPCAMP = p_codtipo;
END //


-- ---- CNAB remittance (BoCNABGalrator) -----------------------------------------------------

-- The proposals a Galrator CNAB remittance carries: those whose current workflow step (their
-- last PROPOSTA_ESTEIRA row) is the process ENVIACNABSTD, "Aguarda Remessa CNAB Galrator"
-- (TiposCartao.ProcessoEsteira.BankSoftCNABGalrator). A proposal waits at that step until the
-- file goes out and the workflow moves it on, so a remitted proposal is not listed again.
-- Rows: the payment data the file needs (proposal, contract, client, beneficiary account,
-- amount).
CREATE PROCEDURE JD_SP_CNAB_GALRATOR_PROPOSTAS_REMESSA()
BEGIN
    SELECT P.PRNRPROP, P.PRNROPER, P.PRDTBASE, P.PRVLRLIQ, P.PRVLRFIN, C.CLCPF, C.CLNOMECLI,
           B.PBNOMEBNF, B.PBCGC, B.PBTPCONTA, B.PBNRBCO, B.PBNRAGE, B.PBDVAGE, B.PBNRCC, B.PBDVCC,
           E.PESITPROP, E.PEDTSIT
    FROM PROPOSTA P
    JOIN VW_PROPOSTA_ULTIMA E ON E.PENRPROP = P.PRNRPROP
    LEFT JOIN CLIENTE C ON C.CLCODCLI = P.PRCODCLI
    LEFT JOIN PROPOSTA_BENEFICIARIO B ON B.PBNRPROP = P.PRNRPROP
    WHERE E.PEPROCESSO = 'ENVIACNABSTD'
    ORDER BY P.PRNRPROP;
END //


-- ---- Origin snapshot (BoCargaDados) --------------------------------------------------------

-- A row only when a load exists for the date (the caller tests for any row).
CREATE PROCEDURE JD_SP_CARGA_ORIGENS_EXISTE(IN p_dtref DATETIME)
BEGIN
    SELECT CODTREF FROM CARGA_ORIGENS WHERE CODTREF = DATE(p_dtref) LIMIT 1;
END //

CREATE PROCEDURE JD_SP_CARGA_ORIGENS_APAGAR(IN p_dtref DATETIME)
BEGIN
    DELETE FROM CARGA_ORIGENS WHERE CODTREF = DATE(p_dtref);
END //

-- Snapshot of every store registered up to the reference date (day included) with its
-- operador, gerente, promotora and matriz, and the count and financed amount of the proposals
-- the store registered from p_dtini to p_dtfim (days included).
CREATE PROCEDURE JD_SP_CARGA_ORIGENS_EXECUTAR(
    IN p_dtref DATETIME, IN p_dtini DATETIME, IN p_dtfim DATETIME, IN p_codusuario INT)
BEGIN
    INSERT INTO CARGA_ORIGENS (CODTREF, COCODLOJA, CONOMELOJA, COATIVO, COCODOPE, CONOMEOPE,
        COCODGER, CONOMEGER, COCODPROM, CONOMEPROM, COCODMAT, CONOMEMAT, COQTDPROP, COVLRPROP,
        CODTINI, CODTFIM, COCODUSU, CODTCAD)
    SELECT DATE(p_dtref), L.LOCODLOJA, L.LONOMELOJA, L.LOATIVO, O.OPCODOPE, O.OPNOMEOPE,
           G.GECODGER, G.GENOMEGER, P.PRCODPROM, P.PRNOMEPROM, M.MACODMAT, M.MANOMEMAT,
           COALESCE(Q.QTD, 0), COALESCE(Q.VLR, 0), DATE(p_dtini), DATE(p_dtfim), COALESCE(p_codusuario, 0), NOW()
    FROM LOJA L
    LEFT JOIN OPERADOR O ON O.OPCODOPE = L.LOCODOPE
    LEFT JOIN GERENTE G ON G.GECODGER = O.OPCODGER
    LEFT JOIN PROMOTORA P ON P.PRCODPROM = G.GECODPROM
    LEFT JOIN MATRIZ M ON M.MACODMAT = P.PRCODMAT
    LEFT JOIN (SELECT PRCODLOJA, COUNT(*) AS QTD, SUM(PRVLRFIN) AS VLR
               FROM PROPOSTA
               WHERE PRDTCAD >= DATE(p_dtini) AND PRDTCAD < DATE(p_dtfim) + INTERVAL 1 DAY
               GROUP BY PRCODLOJA) Q ON Q.PRCODLOJA = L.LOCODLOJA
    WHERE L.LODTCAD < DATE(p_dtref) + INTERVAL 1 DAY;
END //


-- ---- Credit cession instalments (BoCessaoVellevik) ----------------------------------------

CREATE PROCEDURE JD_SP_CESSAO_VELLEVIK_OPERACAO_INCLUIR(
    IN p_codregistro VARCHAR(50), IN p_codcliente VARCHAR(50), IN p_nrproposta INT,
    IN p_nrcontrato VARCHAR(50), IN p_nrcessao VARCHAR(50), IN p_cpf VARCHAR(14), IN p_nrparcela INT,
    IN p_dtparcela DATETIME, IN p_vlrparcela DECIMAL(18,4), IN p_somavlrparcela DECIMAL(18,4),
    IN p_dtcadastro DATETIME)
BEGIN
    INSERT INTO CESSAO_VELLEVIK_OPERACAO (CVCODREG, CVCODCLI, CVNRPROP, CVNRCONTR, CVNRCESSAO, CVCPF,
        CVNRPARC, CVDTPARC, CVVLRPARC, CVSOMAVLRPARC, CVDTCAD)
    VALUES (p_codregistro, p_codcliente, p_nrproposta, p_nrcontrato, p_nrcessao, p_cpf,
        p_nrparcela, p_dtparcela, p_vlrparcela, p_somavlrparcela, p_dtcadastro);
END //


-- ---- Home dashboard (BoDashboard) ---------------------------------------------------------

-- Scope: the proposals and stores the login sees (VW_PROPOSTA_USUARIO; stores through
-- VW_LOJA_USUARIO). A proposal's situation is that of its last PROPOSTA_ESTEIRA row
-- (VW_PROPOSTA_ULTIMA; 'CAD' when it has none); value = financed amount (PRVLRFIN);
-- DBPERCENTUAL = share of the set's proposals, in percent.
-- Set 1: proposals registered in the month of the reference date; set 2: on that day (the
-- same query run for each range).
-- Set 3 (one row): stores the login sees: total, active (LOATIVO 'S'), prospects (no proposal
-- up to the date), and those whose last proposal up to the date is 30, 60, 90 or more days
-- older than the date.
CREATE PROCEDURE JD_SP_DASHBOARD_CONSULTAR(IN p_login VARCHAR(50), IN p_dtref DATETIME)
BEGIN
    DECLARE v_dia DATE;
    DECLARE v_ini DATE;
    DECLARE v_fim DATE;
    DECLARE v_conjunto INT DEFAULT 1;
    SET v_dia = DATE(p_dtref);

    WHILE v_conjunto <= 2 DO
        SET v_ini = IF(v_conjunto = 1, v_dia - INTERVAL (DAYOFMONTH(v_dia) - 1) DAY, v_dia);
        SET v_fim = IF(v_conjunto = 1, v_ini + INTERVAL 1 MONTH, v_dia + INTERVAL 1 DAY);
        SELECT COALESCE(E.PESITPROP, 'CAD') AS DBSITPROP, COUNT(*) AS DBQTDE,
               CAST(SUM(P.PRVLRFIN) AS DOUBLE) AS DBVALOR,
               CAST(ROUND(COUNT(*) * 100 / SUM(COUNT(*)) OVER (), 4) AS DOUBLE) AS DBPERCENTUAL
        FROM PROPOSTA P
        JOIN VW_PROPOSTA_USUARIO A ON A.VPNRPROP = P.PRNRPROP AND A.VPUSLOGIN = p_login
        LEFT JOIN VW_PROPOSTA_ULTIMA E ON E.PENRPROP = P.PRNRPROP
        WHERE P.PRDTCAD >= v_ini AND P.PRDTCAD < v_fim
        GROUP BY COALESCE(E.PESITPROP, 'CAD')
        ORDER BY DBSITPROP;
        SET v_conjunto = v_conjunto + 1;
    END WHILE;

    SELECT COUNT(*) AS DBQTDTOTAL,
           COALESCE(SUM(L.LOATIVO = 'S'), 0) AS DBQTDATIVAS,
           COALESCE(SUM(L.ULTIMA IS NULL), 0) AS DBQTDPROSP,
           COALESCE(SUM(L.ULTIMA < v_dia - INTERVAL 30 DAY), 0) AS DBQTD30DIAS,
           COALESCE(SUM(L.ULTIMA < v_dia - INTERVAL 60 DAY), 0) AS DBQTD60DIAS,
           COALESCE(SUM(L.ULTIMA < v_dia - INTERVAL 90 DAY), 0) AS DBQTD90DIAS
    FROM (SELECT J.LOCODLOJA, J.LOATIVO,
                 (SELECT MAX(P.PRDTCAD) FROM PROPOSTA P
                   WHERE P.PRCODLOJA = J.LOCODLOJA AND P.PRDTCAD < v_dia + INTERVAL 1 DAY) AS ULTIMA
          FROM LOJA J
          JOIN VW_LOJA_USUARIO A ON A.VULOCODLOJA = J.LOCODLOJA AND A.VUUSLOGIN = p_login) L;
END //


-- ---- Allowed e-mail domains (BoEmailDominios) ---------------------------------------------

-- Empty/NULL: every domain; otherwise the one equal to it.
CREATE PROCEDURE JD_SP_EMAIL_DOMINIO_CONSULTAR(IN p_dominio VARCHAR(200))
BEGIN
    SELECT EDIDDOMINIO, EDDOMINIO FROM EMAIL_DOMINIO
    WHERE COALESCE(p_dominio, '') = '' OR EDDOMINIO = p_dominio
    ORDER BY EDDOMINIO;
END //

CREATE PROCEDURE JD_SP_EMAIL_DOMINIO_INCLUIR(IN p_dominio VARCHAR(200))
BEGIN
    INSERT INTO EMAIL_DOMINIO (EDDOMINIO) VALUES (p_dominio);
END //

CREATE PROCEDURE JD_SP_EMAIL_DOMINIO_EXCLUIR(IN p_dominio VARCHAR(200))
BEGIN
    DELETE FROM EMAIL_DOMINIO WHERE EDDOMINIO = p_dominio;
END //


-- ---- BRITETEC agreements (BoBritetec) -----------------------------------------------------

-- The agreement the employer points to (EMPREGADOR.EMIDCONVCIP); none: no row.
CREATE PROCEDURE JD_SP_BRITETEC_CONVENIO_CONSULTAR_EMPREGADOR(IN p_codempregador INT)
BEGIN
    SELECT C.CIIDCONVCIP, E.EMCODEMPR, C.CICODCONV, C.CIDESCCONV, C.CIATIVO
    FROM EMPREGADOR E
    JOIN BRITETEC_CONVENIO C ON C.CIIDCONVCIP = E.EMIDCONVCIP
    WHERE E.EMCODEMPR = p_codempregador;
END //

DELIMITER ;
