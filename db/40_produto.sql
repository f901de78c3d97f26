-- =====================================================================================
-- 40_produto.sql : products and financing tables (MariaDB).
--   DispatcherProdutos (BoProduto), DispatcherTabFin (BoTabFin), DispatcherTabelaFinanciamento
--   (BoTabelaFinanciamento, the legacy per-term lines) and DispatcherFatorPrice (BoFatorPrice).
-- PRODUTO, TABFIN, TABFIN_PROMOTORA, TABFIN_EMPREGADOR are in 01_tabelas.sql; the audit entry
-- (EXTRATO_TRANSACAO) in 05_comum.sql; JD_SP_TABFIN_PROMOTORAS_INCLUIR and
-- JD_SP_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS_V2 in 20_promotora.sql.
--
-- Rules used by the lookups:
--   * a financing table is usable on a date when TFATIVO = 'S' and the date (day) lies in
--     [TFDTVIGINI, TFDTVIGFIM]; a promoter/employer filter goes through TABFIN_PROMOTORA /
--     TABFIN_EMPREGADOR, a proposal type through TABFIN_PRODUTO.TPTPPROP and a product type
--     through PRODUTO.PRTPPROD of the table's products; an empty filter ('' / 0) does not filter;
--   * the product types a promoter may sell are those of the products of the usable tables
--     linked to it;
--   * status codes (TiposCartao.TipoSituacao): S ativo, N inativo, P pendente, T todos;
--   * link lookups (JD_SP_TABFIN_PROMOTORAS_CONSULTAR_V5 / _EMPREGADORES_CONSULTAR): type 'T' =
--     the code is a table ID; 'P' (promoters) / 'E' (employers) = the code is that entity's;
--   * JD_SP_TABELAFINANC_CONSULTA_DESCRICAO answers for both BoTabFin and the obsolete
--     BoTabelaFinanciamento with the name of the TABFIN table of that ID;
--   * JD_SP_TABFIN_SINCRONIZAR_V3 rewrites the legacy lines (TABELA_FINANCIAMENTO) of a table
--     code from the TABFIN table: one line per promoter x employer x product x term of its rate
--     bands, with the Price coefficient of the band's monthly rate.
-- =====================================================================================

-- Card percentages and limits of a product (JD_SP_PRODUTOS_CARTAO_INCLUIR / _ALTERAR), 1:1.
CREATE TABLE PRODUTO_CARTAO (
    PCCODPRD        INT          NOT NULL,
    PCPRCCOMPRAS    DECIMAL(18,8) NOT NULL DEFAULT 0,
    PCPRCSAQCOMP    DECIMAL(18,8) NOT NULL DEFAULT 0,
    PCPRCSAQROT     DECIMAL(18,8) NOT NULL DEFAULT 0,
    PCVLRMINSAQCOMP DECIMAL(18,4) NOT NULL DEFAULT 0,
    PCVLRMAXSAQCOMP DECIMAL(18,4) NOT NULL DEFAULT 0,
    PCVLRMINSAQROT  DECIMAL(18,4) NOT NULL DEFAULT 0,
    PCVLRMAXSAQROT  DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (PCCODPRD)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Card age bands of a product (up to PIIDADEMAX years: RMC factor and maximum amount).
CREATE TABLE PRODUTO_IDADE (
    PIID            INT NOT NULL AUTO_INCREMENT,
    PICODPRD        INT          NOT NULL,
    PIIDADEMAX      INT          NOT NULL,
    PIFATORRMC      DECIMAL(18,8) NOT NULL DEFAULT 0,
    PIVLROPERMAX    DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (PIID),
    KEY IX_PRODIDADE_PRD (PICODPRD, PIIDADEMAX)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Withdrawal age bands of a product.
CREATE TABLE PRODUTO_IDADE_SAQUE (
    PSID            INT NOT NULL AUTO_INCREMENT,
    PSCODPRD        INT          NOT NULL,
    PSIDADEMAX      INT          NOT NULL,
    PSVLROPERMAX    DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (PSID),
    KEY IX_PRODIDADESAQ_PRD (PSCODPRD, PSIDADEMAX)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Rate bands of a financing table (terms TTPRZINI..TTPRZFIM at TTTAXA % a month).
CREATE TABLE TABFIN_TAXA (
    TTID            INT NOT NULL AUTO_INCREMENT,
    TTIDTAB         INT          NOT NULL,
    TTPRZINI        INT          NOT NULL,
    TTPRZFIM        INT          NOT NULL,
    TTTAXA          DECIMAL(18,8) NOT NULL DEFAULT 0,
    TTPERCCMSS      DECIMAL(18,8) NOT NULL DEFAULT 0,
    TTTXCESS        DECIMAL(18,8) NOT NULL DEFAULT 0,
    TTTXCESS2       DECIMAL(18,8) NOT NULL DEFAULT 0,
    PRIMARY KEY (TTID),
    KEY IX_TABFINTAXA_TAB (TTIDTAB, TTPRZINI)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Products of a financing table, per proposal type (TPPAGBOLETO: P promotora, M matriz, '').
CREATE TABLE TABFIN_PRODUTO (
    TPID            INT NOT NULL AUTO_INCREMENT,
    TPIDTAB         INT          NOT NULL,
    TPTPPROP        INT          NOT NULL,
    TPCODPROD       INT          NOT NULL,
    TPTPFORMALIZ    VARCHAR(5)   NOT NULL DEFAULT '',
    TPPERCMINLIB    DECIMAL(18,8) NOT NULL DEFAULT 0,
    TPVLRMINLIB     DECIMAL(18,4) NOT NULL DEFAULT 0,
    TPPAGBOLETO     VARCHAR(1)   NOT NULL DEFAULT '',
    TPQTDPARCPG     INT          NOT NULL DEFAULT 0,
    PRIMARY KEY (TPID),
    KEY IX_TABFINPROD_TAB (TPIDTAB),
    KEY IX_TABFINPROD_PROD (TPCODPROD)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Status changes of a financing table (JD_SP_TABFIN_ALTERAR_STATUS_V5), each with its audit
-- entry (EXTRATO_TRANSACAO.ETCODEXT).
CREATE TABLE TABFIN_STATUS (
    TSID            INT NOT NULL AUTO_INCREMENT,
    TSIDTAB         INT          NOT NULL,
    TSSTATUS        CHAR(1)      NOT NULL,
    TSUSUALT        VARCHAR(50)  NULL,
    TSDTALT         DATETIME     NOT NULL,
    TSOBSERVACAO    VARCHAR(4000) NULL,
    TSCODEXT        INT          NOT NULL DEFAULT 0,
    PRIMARY KEY (TSID),
    KEY IX_TABFINSTATUS_TAB (TSIDTAB)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Table <-> employer links removed by JD_SP_TABFIN_EMPREGADORES_EXCLUIR_EMPREGADORES_V2, each
-- with the audit entry of the change that removed it.
CREATE TABLE TABFIN_EMPREGADOR_EXCLUIDA (
    TEXIDTAB        INT          NOT NULL,
    TEXCODEMPR      INT          NOT NULL,
    TEXCODEXT       INT          NOT NULL,
    TEXDTEXC        DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_TABFINEMPREXC_TAB (TEXIDTAB)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Legacy per-term financing lines (DispatcherTabelaFinanciamento, set TFL): one row per
-- promoter, employer, proposal type (TFCODCAT), product and term.
CREATE TABLE TABELA_FINANCIAMENTO (
    TFID            INT NOT NULL AUTO_INCREMENT,
    TFCODPROM       INT          NOT NULL DEFAULT 0,
    TFCODEMPR       INT          NOT NULL DEFAULT 0,
    TFCODCAT        INT          NOT NULL DEFAULT 0,     -- TipoProposta
    TFCODTAB        VARCHAR(20)  NOT NULL DEFAULT '',
    TFNOMETAB       VARCHAR(200) NOT NULL DEFAULT '',
    TFPRAZO         INT          NOT NULL DEFAULT 0,
    TFCOEFICIENTE   DECIMAL(18,8) NOT NULL DEFAULT 0,
    TFTAXA          DECIMAL(18,8) NOT NULL DEFAULT 0,
    TFVLRTC         DECIMAL(18,4) NOT NULL DEFAULT 0,
    TFVLRDESP       DECIMAL(18,4) NOT NULL DEFAULT 0,
    TFCARENCIA      INT          NOT NULL DEFAULT 0,
    TFPERCCMSS      DECIMAL(18,8) NOT NULL DEFAULT 0,
    TFONLINE        CHAR(1)      NOT NULL DEFAULT 'N',
    TFCODPROD       INT          NOT NULL DEFAULT 0,
    TFTPFORMALIZ    VARCHAR(5)   NOT NULL DEFAULT '',
    TFATIVO         CHAR(1)      NOT NULL DEFAULT 'S',
    TFDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    TFUSUCAD        VARCHAR(50)  NULL,
    TFDTALT         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    TFUSUALT        VARCHAR(50)  NULL,
    PRIMARY KEY (TFID),
    KEY IX_TABFINANC_CHAVE (TFCODCAT, TFCODPROM, TFCODEMPR),
    KEY IX_TABFINANC_COD (TFCODTAB)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Price factors by financing table (FPID = TABFIN.TFIDTAB), base date, term and rate.
CREATE TABLE FATOR_PRICE (
    FPID            INT          NOT NULL,
    FPDTBASE        DATE         NOT NULL,
    FPPRAZO         INT          NOT NULL,
    FPTAXA          DECIMAL(18,8) NOT NULL,
    FPFATOR         DECIMAL(24,12) NOT NULL,
    PRIMARY KEY (FPID, FPDTBASE, FPPRAZO, FPTAXA)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- The product row of PreencherDataSetProduto (set PR: PRODUTO with EMNOMEEST of its workflow).
CREATE VIEW VW_PRODUTO AS
SELECT P.*, E.EMNOMEEST
FROM PRODUTO P
LEFT JOIN ESTEIRA E ON E.EMCODEST = P.PRCODEST;

-- Financing table header with each of its products (one row per table x product), so that a
-- proposal type / product type filter is a WHERE.
CREATE VIEW VW_TABFIN_PRODUTO AS
SELECT T.TFIDTAB, T.TFCODTAB, T.TFNOMETAB, T.TFATIVO, T.TFDTCAD, T.TFUSUCAD, T.TFDTVIGINI,
       T.TFDTVIGFIM, T.TFNRCESS, T.TFOBSERVACAO,
       TP.TPTPPROP, TP.TPCODPROD, PR.PRNOMEPROD, PR.PRTPPROD, TP.TPTPFORMALIZ, TP.TPPERCMINLIB,
       TP.TPVLRMINLIB, TP.TPQTDPARCPG, TP.TPPAGBOLETO
FROM TABFIN T
JOIN TABFIN_PRODUTO TP ON TP.TPIDTAB = T.TFIDTAB
LEFT JOIN PRODUTO PR ON PR.PRCODPROD = TP.TPCODPROD;

DELIMITER //

-- -------------------------------------------------------------------------------------
-- Produtos (DispatcherProdutos)
-- -------------------------------------------------------------------------------------

-- Code and name of every product.
CREATE PROCEDURE JD_SP_PRODUTO_LISTA()
BEGIN
    SELECT PRCODPROD, PRNOMEPROD FROM PRODUTO ORDER BY PRNOMEPROD, PRCODPROD;
END //

-- The product (set PR), its card row, its card age bands and its withdrawal age bands
-- (always four result sets).
CREATE PROCEDURE JD_SP_PRODUTOS_CONSULTAR_V14(IN p_codproduto INT)
BEGIN
    SELECT * FROM VW_PRODUTO WHERE PRCODPROD = p_codproduto;
    SELECT PCCODPRD, PCPRCCOMPRAS, PCPRCSAQCOMP, PCPRCSAQROT, PCVLRMINSAQCOMP, PCVLRMAXSAQCOMP,
           PCVLRMINSAQROT, PCVLRMAXSAQROT
    FROM PRODUTO_CARTAO WHERE PCCODPRD = p_codproduto;
    SELECT PICODPRD, PIIDADEMAX, PIFATORRMC, PIVLROPERMAX
    FROM PRODUTO_IDADE WHERE PICODPRD = p_codproduto ORDER BY PIIDADEMAX, PIID;
    SELECT PSCODPRD, PSIDADEMAX, PSVLROPERMAX
    FROM PRODUTO_IDADE_SAQUE WHERE PSCODPRD = p_codproduto ORDER BY PSIDADEMAX, PSID;
END //

-- The product of a proposal (PROPOSTA.PRCODPRD).
CREATE PROCEDURE JD_SP_PRODUTOS_CONSULTAR_PROPOSTA_V12(IN p_nrproposta INT)
BEGIN
    SELECT V.* FROM PROPOSTA X
    JOIN VW_PRODUTO V ON V.PRCODPROD = X.PRCODPRD
    WHERE X.PRNRPROP = p_nrproposta;
END //

-- [1] out = the product's name (NULL when there is none).
CREATE PROCEDURE JD_SP_PRODUTOS_CONSULTAR_DESCRICAO_V2(IN p_codproduto INT, OUT p_descricao VARCHAR(200))
BEGIN
    SET p_descricao = (SELECT PRNOMEPROD FROM PRODUTO WHERE PRCODPROD = p_codproduto);
END //

-- The product types of the products of the tables linked to the promoter that are usable
-- on p_data.
CREATE PROCEDURE JD_SP_PRODUTOS_CONSULTAR_PROMOTORA_V3(IN p_codpromotora INT, IN p_data DATETIME)
BEGIN
    SELECT DISTINCT V.PRTPPROD
    FROM VW_TABFIN_PRODUTO V
    JOIN TABFIN_PROMOTORA L ON L.TPRIDTAB = V.TFIDTAB AND L.TPRCODPROM = p_codpromotora
    WHERE V.TFATIVO = 'S' AND DATE(p_data) BETWEEN DATE(V.TFDTVIGINI) AND DATE(V.TFDTVIGFIM)
      AND V.PRTPPROD IS NOT NULL
    ORDER BY V.PRTPPROD;
END //

-- Args 41, [40] out = new product code. The name is stored in capitals.
CREATE PROCEDURE JD_SP_PRODUTOS_INCLUIR_V14(
    IN p_nome VARCHAR(200), IN p_idexterno VARCHAR(50), IN p_tipoproduto INT, IN p_idademin INT,
    IN p_idademax INT, IN p_vlropermin DECIMAL(18,4), IN p_codesteira INT, IN p_tpqtdoper INT,
    IN p_qtdoper INT, IN p_tpcalcsimu VARCHAR(10), IN p_tpioc INT, IN p_finioc CHAR(1),
    IN p_prefixoper VARCHAR(10), IN p_pictoper VARCHAR(30), IN p_calcdvoper CHAR(1),
    IN p_codmodalidade INT, IN p_tpcalcsaque VARCHAR(10), IN p_tpidade VARCHAR(10),
    IN p_hrcorte VARCHAR(5), IN p_valbcodig CHAR(1), IN p_tpvlrtc VARCHAR(10),
    IN p_vlrtc DECIMAL(18,4), IN p_idcmpobrig INT, IN p_idform INT, IN p_tpvlrseg VARCHAR(10),
    IN p_vlrseg DECIMAL(18,4), IN p_vlrlimseg DECIMAL(18,4), IN p_isentaseg CHAR(1),
    IN p_vlrpremio DECIMAL(18,4), IN p_segurovalor DECIMAL(18,4),
    IN p_segurorecorrencia VARCHAR(1), IN p_seguroabatimento VARCHAR(1), IN p_seguroisenta TINYINT,
    IN p_codusuario INT, IN p_seguroqtdparc SMALLINT, IN p_iddocobrig INT,
    IN p_tipocalculoconvenio INT, IN p_codconvenio VARCHAR(20), IN p_codmdsegprest INT,
    IN p_codmdseg INT, OUT p_codproduto INT)
BEGIN
    INSERT INTO PRODUTO (PRNOMEPROD, PRIDEXT, PRTPPROD, PRIDADEMIN, PRIDADEMAX, PRVLROPERMIN,
        PRCODEST, PRTPQTDOPER, PRQTDOPER, PRTPCALCSIMU, PRTPIOC, PRFINIOC, PRPREFIXOPER, PRPICTOPER,
        PRCALCDVOPER, PRCODMD, PRTPCALCSAQ, PRTPIDADE, PRHRCORTE, PRVALBCODIG, PRTPVLRTC, PRVLRTC,
        PRIDCMPOBRIG, PRIDFORM, PRTPVLRSEG, PRVLRSEG, PRVLRLIMSEG, PRISENTASEG, PRVLRPREMIO,
        PRSEGUROVALOR, PRSEGURORECORRENCIA, PRSEGUROABATIMENTO, PRSEGUROISENTA, PRCODUSERCAD,
        PRSEGUROQTDPARC, PRIDDOCOBRIG, PRTIPOCALCULOCONVENIO, PRCODCONV, PRCODMDSEGPREST,
        PRCODMDSEG, PRDTCAD)
    VALUES (UPPER(p_nome), p_idexterno, IFNULL(p_tipoproduto, 0), IFNULL(p_idademin, 0),
        IFNULL(p_idademax, 0), IFNULL(p_vlropermin, 0), IFNULL(p_codesteira, 0),
        IFNULL(p_tpqtdoper, 0), IFNULL(p_qtdoper, 0), p_tpcalcsimu, IFNULL(p_tpioc, 0),
        IFNULL(p_finioc, 'N'), p_prefixoper, p_pictoper, IFNULL(p_calcdvoper, 'N'),
        IFNULL(p_codmodalidade, 0), p_tpcalcsaque, p_tpidade, p_hrcorte, IFNULL(p_valbcodig, 'N'),
        p_tpvlrtc, IFNULL(p_vlrtc, 0), IFNULL(p_idcmpobrig, 0), IFNULL(p_idform, 0), p_tpvlrseg,
        IFNULL(p_vlrseg, 0), IFNULL(p_vlrlimseg, 0), IFNULL(p_isentaseg, 'N'),
        IFNULL(p_vlrpremio, 0), IFNULL(p_segurovalor, 0),
        IF(IFNULL(p_segurorecorrencia, '') = '', 'M', p_segurorecorrencia),
        IF(IFNULL(p_seguroabatimento, '') = '', 'S', p_seguroabatimento),
        IFNULL(p_seguroisenta, 0), p_codusuario, IFNULL(p_seguroqtdparc, 0),
        IFNULL(p_iddocobrig, 0), p_tipocalculoconvenio, p_codconvenio, IFNULL(p_codmdsegprest, 0),
        IFNULL(p_codmdseg, 0), NOW());
    SET p_codproduto = LAST_INSERT_ID();
END //

-- Args 41 (code first; the user and the insurance modality codes sit elsewhere than in
-- the insert).
CREATE PROCEDURE JD_SP_PRODUTOS_ALTERAR_V15(
    IN p_codproduto INT, IN p_nome VARCHAR(200), IN p_idexterno VARCHAR(50), IN p_tipoproduto INT,
    IN p_idademin INT, IN p_idademax INT, IN p_vlropermin DECIMAL(18,4), IN p_codesteira INT,
    IN p_tpqtdoper INT, IN p_qtdoper INT, IN p_tpcalcsimu VARCHAR(10), IN p_tpioc INT,
    IN p_finioc CHAR(1), IN p_prefixoper VARCHAR(10), IN p_pictoper VARCHAR(30),
    IN p_calcdvoper CHAR(1), IN p_codmodalidade INT, IN p_tpcalcsaque VARCHAR(10),
    IN p_tpidade VARCHAR(10), IN p_hrcorte VARCHAR(5), IN p_valbcodig CHAR(1),
    IN p_tpvlrtc VARCHAR(10), IN p_vlrtc DECIMAL(18,4), IN p_idcmpobrig INT, IN p_idform INT,
    IN p_tpvlrseg VARCHAR(10), IN p_vlrseg DECIMAL(18,4), IN p_vlrlimseg DECIMAL(18,4),
    IN p_codmdsegprest INT, IN p_isentaseg CHAR(1), IN p_vlrpremio DECIMAL(18,4),
    IN p_segurovalor DECIMAL(18,4), IN p_segurorecorrencia VARCHAR(1),
    IN p_seguroabatimento VARCHAR(1), IN p_seguroisenta TINYINT, IN p_seguroqtdparc SMALLINT,
    IN p_codmdseg INT, IN p_codusuario INT, IN p_iddocobrig INT, IN p_tipocalculoconvenio INT,
    IN p_codconvenio VARCHAR(20))
BEGIN
    UPDATE PRODUTO SET
        PRNOMEPROD = UPPER(p_nome), PRIDEXT = p_idexterno, PRTPPROD = IFNULL(p_tipoproduto, 0),
        PRIDADEMIN = IFNULL(p_idademin, 0), PRIDADEMAX = IFNULL(p_idademax, 0),
        PRVLROPERMIN = IFNULL(p_vlropermin, 0), PRCODEST = IFNULL(p_codesteira, 0),
        PRTPQTDOPER = IFNULL(p_tpqtdoper, 0), PRQTDOPER = IFNULL(p_qtdoper, 0),
        PRTPCALCSIMU = p_tpcalcsimu, PRTPIOC = IFNULL(p_tpioc, 0), PRFINIOC = IFNULL(p_finioc, 'N'),
        PRPREFIXOPER = p_prefixoper, PRPICTOPER = p_pictoper,
        PRCALCDVOPER = IFNULL(p_calcdvoper, 'N'), PRCODMD = IFNULL(p_codmodalidade, 0),
        PRTPCALCSAQ = p_tpcalcsaque, PRTPIDADE = p_tpidade, PRHRCORTE = p_hrcorte,
        PRVALBCODIG = IFNULL(p_valbcodig, 'N'), PRTPVLRTC = p_tpvlrtc, PRVLRTC = IFNULL(p_vlrtc, 0),
        PRIDCMPOBRIG = IFNULL(p_idcmpobrig, 0), PRIDFORM = IFNULL(p_idform, 0),
        PRTPVLRSEG = p_tpvlrseg, PRVLRSEG = IFNULL(p_vlrseg, 0), PRVLRLIMSEG = IFNULL(p_vlrlimseg, 0),
        PRCODMDSEGPREST = IFNULL(p_codmdsegprest, 0), PRISENTASEG = IFNULL(p_isentaseg, 'N'),
        PRVLRPREMIO = IFNULL(p_vlrpremio, 0), PRSEGUROVALOR = IFNULL(p_segurovalor, 0),
        PRSEGURORECORRENCIA = IF(IFNULL(p_segurorecorrencia, '') = '', 'M', p_segurorecorrencia),
        PRSEGUROABATIMENTO = IF(IFNULL(p_seguroabatimento, '') = '', 'S', p_seguroabatimento),
        PRSEGUROISENTA = IFNULL(p_seguroisenta, 0), PRSEGUROQTDPARC = IFNULL(p_seguroqtdparc, 0),
        PRCODMDSEG = IFNULL(p_codmdseg, 0), PRCODUSERALT = p_codusuario, PRDTALT = NOW(),
        PRIDDOCOBRIG = IFNULL(p_iddocobrig, 0), PRTIPOCALCULOCONVENIO = p_tipocalculoconvenio,
        PRCODCONV = p_codconvenio
    WHERE PRCODPROD = p_codproduto;
END //

-- Card row (8 args; the rotating limits come before the complementary ones).
CREATE PROCEDURE JD_SP_PRODUTOS_CARTAO_INCLUIR(
    IN p_codproduto INT, IN p_prccompras DECIMAL(18,8), IN p_prcsaqcomp DECIMAL(18,8),
    IN p_prcsaqrot DECIMAL(18,8), IN p_vlrminsaqrot DECIMAL(18,4), IN p_vlrmaxsaqrot DECIMAL(18,4),
    IN p_vlrminsaqcomp DECIMAL(18,4), IN p_vlrmaxsaqcomp DECIMAL(18,4))
BEGIN
    INSERT INTO PRODUTO_CARTAO (PCCODPRD, PCPRCCOMPRAS, PCPRCSAQCOMP, PCPRCSAQROT, PCVLRMINSAQROT,
        PCVLRMAXSAQROT, PCVLRMINSAQCOMP, PCVLRMAXSAQCOMP)
    VALUES (p_codproduto, p_prccompras, p_prcsaqcomp, p_prcsaqrot, p_vlrminsaqrot, p_vlrmaxsaqrot,
        p_vlrminsaqcomp, p_vlrmaxsaqcomp);
END //

-- Same arguments; a product that had no card row gets one.
CREATE PROCEDURE JD_SP_PRODUTOS_CARTAO_ALTERAR(
    IN p_codproduto INT, IN p_prccompras DECIMAL(18,8), IN p_prcsaqcomp DECIMAL(18,8),
    IN p_prcsaqrot DECIMAL(18,8), IN p_vlrminsaqrot DECIMAL(18,4), IN p_vlrmaxsaqrot DECIMAL(18,4),
    IN p_vlrminsaqcomp DECIMAL(18,4), IN p_vlrmaxsaqcomp DECIMAL(18,4))
BEGIN
    INSERT INTO PRODUTO_CARTAO (PCCODPRD, PCPRCCOMPRAS, PCPRCSAQCOMP, PCPRCSAQROT, PCVLRMINSAQROT,
        PCVLRMAXSAQROT, PCVLRMINSAQCOMP, PCVLRMAXSAQCOMP)
    VALUES (p_codproduto, p_prccompras, p_prcsaqcomp, p_prcsaqrot, p_vlrminsaqrot, p_vlrmaxsaqrot,
        p_vlrminsaqcomp, p_vlrmaxsaqcomp)
    ON DUPLICATE KEY UPDATE PCPRCCOMPRAS = p_prccompras, PCPRCSAQCOMP = p_prcsaqcomp,
        PCPRCSAQROT = p_prcsaqrot, PCVLRMINSAQROT = p_vlrminsaqrot, PCVLRMAXSAQROT = p_vlrmaxsaqrot,
        PCVLRMINSAQCOMP = p_vlrminsaqcomp, PCVLRMAXSAQCOMP = p_vlrmaxsaqcomp;
END //

CREATE PROCEDURE JD_SP_PRODUTOS_IDADE_INCLUIR(
    IN p_codproduto INT, IN p_idademax INT, IN p_fatorrmc DECIMAL(18,8), IN p_vlropermax DECIMAL(18,4))
BEGIN
    INSERT INTO PRODUTO_IDADE (PICODPRD, PIIDADEMAX, PIFATORRMC, PIVLROPERMAX)
    VALUES (p_codproduto, p_idademax, p_fatorrmc, p_vlropermax);
END //

CREATE PROCEDURE JD_SP_PRODUTOS_IDADE_EXCLUIR(IN p_codproduto INT)
BEGIN
    DELETE FROM PRODUTO_IDADE WHERE PICODPRD = p_codproduto;
END //

CREATE PROCEDURE JD_SP_PRODUTOS_IDADE_SAQUE_INCLUIR(IN p_codproduto INT, IN p_idademax INT, IN p_vlropermax DECIMAL(18,4))
BEGIN
    INSERT INTO PRODUTO_IDADE_SAQUE (PSCODPRD, PSIDADEMAX, PSVLROPERMAX)
    VALUES (p_codproduto, p_idademax, p_vlropermax);
END //

CREATE PROCEDURE JD_SP_PRODUTOS_IDADE_SAQUE_EXCLUIR(IN p_codproduto INT)
BEGIN
    DELETE FROM PRODUTO_IDADE_SAQUE WHERE PSCODPRD = p_codproduto;
END //

-- Args 8. Empty filters (NULL, '' or 0) do not filter; the name matches by part.
-- Flag 'N': rows [p_startrow, p_startrow + p_maxrows) by name (p_maxrows 0 = all);
-- 'S': [7] out = count.
CREATE PROCEDURE JD_SP_PRODUTO_LISTA_PAG_V11(
    IN p_codproduto INT, IN p_nome VARCHAR(200), IN p_tipoproduto INT, IN p_codesteira INT,
    IN p_contar CHAR(1), IN p_startrow INT, IN p_maxrows INT, OUT p_total INT)
BEGIN
    DECLARE v_qtd BIGINT UNSIGNED DEFAULT IF(p_maxrows > 0, p_maxrows, 18446744073709551615);
    DROP TEMPORARY TABLE IF EXISTS TMP_PRODUTO_PAG;
    CREATE TEMPORARY TABLE TMP_PRODUTO_PAG AS
    SELECT * FROM VW_PRODUTO
    WHERE (IFNULL(p_codproduto, 0) = 0 OR PRCODPROD = p_codproduto)
      AND (IFNULL(p_nome, '') = '' OR PRNOMEPROD LIKE CONCAT('%', p_nome, '%'))
      AND (IFNULL(p_tipoproduto, 0) = 0 OR PRTPPROD = p_tipoproduto)
      AND (IFNULL(p_codesteira, 0) = 0 OR PRCODEST = p_codesteira);

    SET p_total = (SELECT COUNT(*) FROM TMP_PRODUTO_PAG);
    IF IFNULL(p_contar, 'N') <> 'S' THEN
        SELECT * FROM TMP_PRODUTO_PAG ORDER BY PRNOMEPROD, PRCODPROD
        LIMIT p_startrow, v_qtd;
    END IF;
    DROP TEMPORARY TABLE TMP_PRODUTO_PAG;
END //

-- CSV export of the products, for a known login.
CREATE PROCEDURE JD_SP_PRODUTOS_DATASET_CSV_V1(IN p_login VARCHAR(50))
BEGIN
    SELECT V.PRCODPROD AS Codigo, V.PRNOMEPROD AS Nome, V.PRTPPROD AS TipoProduto,
           V.PRIDADEMIN AS IdadeMinima, V.PRIDADEMAX AS IdadeMaxima,
           V.PRVLROPERMIN AS ValorMinimoOperacao, V.PRCODEST AS CodigoEsteira,
           V.EMNOMEEST AS Esteira, V.PRHRCORTE AS HorarioCorte, V.PRDTCAD AS DataCadastro
    FROM VW_PRODUTO V
    WHERE EXISTS (SELECT 1 FROM USUARIO U WHERE U.USLOGIN = p_login)
    ORDER BY V.PRNOMEPROD, V.PRCODPROD;
END //

-- -------------------------------------------------------------------------------------
-- Tabelas de financiamento (DispatcherTabFin)
-- -------------------------------------------------------------------------------------

-- Header, rate bands, products, promoters, employers (always five result sets).
CREATE PROCEDURE JD_SP_TABFIN_CONSULTAR_ID_V5(IN p_idtabela INT)
BEGIN
    SELECT * FROM TABFIN WHERE TFIDTAB = p_idtabela;
    SELECT TTPRZINI, TTPRZFIM, TTTAXA, TTTXCESS, TTTXCESS2, TTPERCCMSS
    FROM TABFIN_TAXA WHERE TTIDTAB = p_idtabela ORDER BY TTPRZINI, TTID;
    SELECT TP.TPTPPROP, TP.TPCODPROD, PR.PRNOMEPROD, TP.TPTPFORMALIZ, TP.TPPERCMINLIB,
           TP.TPVLRMINLIB, TP.TPQTDPARCPG, TP.TPPAGBOLETO
    FROM TABFIN_PRODUTO TP
    LEFT JOIN PRODUTO PR ON PR.PRCODPROD = TP.TPCODPROD
    WHERE TP.TPIDTAB = p_idtabela ORDER BY TP.TPID;
    SELECT TPRIDTAB, TPRCODPROM FROM TABFIN_PROMOTORA WHERE TPRIDTAB = p_idtabela ORDER BY TPRCODPROM;
    SELECT TEIDTAB, TECODEMPR FROM TABFIN_EMPREGADOR WHERE TEIDTAB = p_idtabela ORDER BY TECODEMPR;
END //

-- The header of the newest table with that bank code.
CREATE PROCEDURE JD_SP_TABFIN_CONSULTAR_CODIGO_V3(IN p_codtabela VARCHAR(20))
BEGIN
    SELECT * FROM TABFIN WHERE TFCODTAB = p_codtabela ORDER BY TFIDTAB DESC LIMIT 1;
END //

-- [1] out = the name of the TABFIN table (NULL when there is none).
CREATE PROCEDURE JD_SP_TABELAFINANC_CONSULTA_DESCRICAO(IN p_idtabela INT, OUT p_descricao VARCHAR(200))
BEGIN
    SET p_descricao = (SELECT TFNOMETAB FROM TABFIN WHERE TFIDTAB = p_idtabela);
END //

-- Args 11, [10] out = new table ID. Slot [3] is always 0 and not stored.
CREATE PROCEDURE JD_SP_TABFIN_INCLUIR_V4(
    IN p_idtaborig INT, IN p_codtabela VARCHAR(20), IN p_nometabela VARCHAR(200), IN p_reservado INT,
    IN p_dtvigini DATETIME, IN p_dtvigfim DATETIME, IN p_observacao VARCHAR(4000),
    IN p_nrcessao VARCHAR(50), IN p_login VARCHAR(50), IN p_data DATETIME, OUT p_idtabela INT)
BEGIN
    INSERT INTO TABFIN (TFIDTABORIG, TFCODTAB, TFNOMETAB, TFDTVIGINI, TFDTVIGFIM, TFOBSERVACAO,
        TFNRCESS, TFUSUCAD, TFDTCAD)
    VALUES (NULLIF(p_idtaborig, 0), p_codtabela, p_nometabela, p_dtvigini, p_dtvigfim,
        p_observacao, p_nrcessao, p_login, IFNULL(p_data, NOW()));
    SET p_idtabela = LAST_INSERT_ID();
END //

CREATE PROCEDURE JD_SP_TABFIN_TAXAS_EXCLUIR(IN p_idtabela INT)
BEGIN
    DELETE FROM TABFIN_TAXA WHERE TTIDTAB = p_idtabela;
END //

CREATE PROCEDURE JD_SP_TABFIN_TAXAS_INCLUIR_V3(
    IN p_idtabela INT, IN p_prazoini INT, IN p_prazofim INT, IN p_taxa DECIMAL(18,8),
    IN p_perccomissao DECIMAL(18,8), IN p_taxacessao DECIMAL(18,8), IN p_taxacessao2 DECIMAL(18,8))
BEGIN
    INSERT INTO TABFIN_TAXA (TTIDTAB, TTPRZINI, TTPRZFIM, TTTAXA, TTPERCCMSS, TTTXCESS, TTTXCESS2)
    VALUES (p_idtabela, p_prazoini, p_prazofim, p_taxa, p_perccomissao, p_taxacessao, p_taxacessao2);
END //

CREATE PROCEDURE JD_SP_TABFIN_PRODUTOS_EXCLUIR(IN p_idtabela INT)
BEGIN
    DELETE FROM TABFIN_PRODUTO WHERE TPIDTAB = p_idtabela;
END //

CREATE PROCEDURE JD_SP_TABFIN_PRODUTOS_INCLUIR_V3(
    IN p_idtabela INT, IN p_tipoproposta INT, IN p_codproduto INT, IN p_tipoformalizacao VARCHAR(5),
    IN p_percminlib DECIMAL(18,8), IN p_vlrminlib DECIMAL(18,4), IN p_pagboleto VARCHAR(1),
    IN p_qtdparcpagas INT)
BEGIN
    INSERT INTO TABFIN_PRODUTO (TPIDTAB, TPTPPROP, TPCODPROD, TPTPFORMALIZ, TPPERCMINLIB,
        TPVLRMINLIB, TPPAGBOLETO, TPQTDPARCPG)
    VALUES (p_idtabela, p_tipoproposta, p_codproduto, IFNULL(p_tipoformalizacao, ''),
        IFNULL(p_percminlib, 0), IFNULL(p_vlrminlib, 0), IFNULL(p_pagboleto, ''),
        IFNULL(p_qtdparcpagas, 0));
END //

-- New status of the table, and a TABFIN_STATUS row with the reason and the audit entry.
CREATE PROCEDURE JD_SP_TABFIN_ALTERAR_STATUS_V5(
    IN p_idtabela INT, IN p_status CHAR(1), IN p_login VARCHAR(50), IN p_data DATETIME,
    IN p_observacao VARCHAR(4000), IN p_idextrato INT)
BEGIN
    UPDATE TABFIN SET TFATIVO = p_status, TFUSUALT = p_login, TFDTALT = IFNULL(p_data, NOW())
    WHERE TFIDTAB = p_idtabela;
    IF ROW_COUNT() > 0 THEN
        INSERT INTO TABFIN_STATUS (TSIDTAB, TSSTATUS, TSUSUALT, TSDTALT, TSOBSERVACAO, TSCODEXT)
        VALUES (p_idtabela, p_status, p_login, IFNULL(p_data, NOW()), p_observacao, IFNULL(p_idextrato, 0));
    END IF;
END //

-- Args 12. Empty filters do not filter (code exact, name by part, status 'T', proposal
-- type 0). Flag 'N': rows [p_startrow, p_startrow + p_maxrows) (p_maxrows 0 = all) ordered by
-- p_campo (a TABFIN column; else TFIDTAB) and p_direcao ('DESC' or ascending); 'S': [11] out =
-- count.
CREATE PROCEDURE JD_SP_TABFIN_LISTA_PAG_V8(
    IN p_codtabela VARCHAR(20), IN p_nometabela VARCHAR(200), IN p_codpromotora INT,
    IN p_codempregador INT, IN p_status VARCHAR(1), IN p_tipoproposta INT, IN p_contar CHAR(1),
    IN p_startrow INT, IN p_maxrows INT, IN p_campo VARCHAR(50), IN p_direcao VARCHAR(10),
    OUT p_total INT)
BEGIN
    DECLARE v_qtd BIGINT UNSIGNED DEFAULT IF(p_maxrows > 0, p_maxrows, 18446744073709551615);
    DECLARE v_campo VARCHAR(50) DEFAULT UPPER(TRIM(IFNULL(p_campo, '')));
    DROP TEMPORARY TABLE IF EXISTS TMP_TABFIN_PAG;
    CREATE TEMPORARY TABLE TMP_TABFIN_PAG AS
    SELECT T.* FROM TABFIN T
    WHERE (IFNULL(p_codtabela, '') = '' OR T.TFCODTAB = p_codtabela)
      AND (IFNULL(p_nometabela, '') = '' OR T.TFNOMETAB LIKE CONCAT('%', p_nometabela, '%'))
      AND (IFNULL(p_codpromotora, 0) = 0 OR EXISTS (SELECT 1 FROM TABFIN_PROMOTORA L
               WHERE L.TPRIDTAB = T.TFIDTAB AND L.TPRCODPROM = p_codpromotora))
      AND (IFNULL(p_codempregador, 0) = 0 OR EXISTS (SELECT 1 FROM TABFIN_EMPREGADOR L
               WHERE L.TEIDTAB = T.TFIDTAB AND L.TECODEMPR = p_codempregador))
      AND (IFNULL(p_status, '') IN ('', 'T') OR T.TFATIVO = p_status)
      AND (IFNULL(p_tipoproposta, 0) = 0 OR EXISTS (SELECT 1 FROM TABFIN_PRODUTO L
               WHERE L.TPIDTAB = T.TFIDTAB AND L.TPTPPROP = p_tipoproposta));

    SET p_total = (SELECT COUNT(*) FROM TMP_TABFIN_PAG);
    IF IFNULL(p_contar, 'N') <> 'S' THEN
        IF v_campo NOT IN ('TFIDTAB', 'TFCODTAB', 'TFNOMETAB', 'TFATIVO', 'TFDTCAD', 'TFUSUCAD',
                           'TFDTVIGINI', 'TFDTVIGFIM', 'TFNRCESS') THEN
            SET v_campo = 'TFIDTAB';
        END IF;
        SET @TMP_TABFIN_SQL = CONCAT('SELECT * FROM TMP_TABFIN_PAG ORDER BY ', v_campo,
            IF(UPPER(TRIM(IFNULL(p_direcao, ''))) = 'DESC', ' DESC', ' ASC'), ', TFIDTAB LIMIT ?, ?');
        PREPARE lComando FROM @TMP_TABFIN_SQL;
        EXECUTE lComando USING IFNULL(p_startrow, 0), v_qtd;
        DEALLOCATE PREPARE lComando;
    END IF;
    DROP TEMPORARY TABLE TMP_TABFIN_PAG;
END //

-- Every table header.
CREATE PROCEDURE JD_SP_TABFIN_LISTA_SEMFILTRO_V3()
BEGIN
    SELECT * FROM TABFIN ORDER BY TFNOMETAB, TFIDTAB;
END //

-- Links by table ('T': p_codigo = table ID) or by promoter ('P': p_codigo = promoter).
CREATE PROCEDURE JD_SP_TABFIN_PROMOTORAS_CONSULTAR_V5(IN p_tipoconsulta VARCHAR(10), IN p_codigo INT)
BEGIN
    SELECT L.TPRIDTAB, L.TPRCODPROM, T.TFCODTAB, T.TFNOMETAB, P.PRNOMEPROM
    FROM TABFIN_PROMOTORA L
    JOIN TABFIN T ON T.TFIDTAB = L.TPRIDTAB
    LEFT JOIN PROMOTORA P ON P.PRCODPROM = L.TPRCODPROM
    WHERE (UPPER(LEFT(p_tipoconsulta, 1)) = 'T' AND L.TPRIDTAB = p_codigo)
       OR (UPPER(LEFT(p_tipoconsulta, 1)) = 'P' AND L.TPRCODPROM = p_codigo)
    ORDER BY L.TPRIDTAB, L.TPRCODPROM;
END //

-- Links by table ('T': p_codigo = table ID) or by employer ('E': p_codigo = employer).
CREATE PROCEDURE JD_SP_TABFIN_EMPREGADORES_CONSULTAR(IN p_tipoconsulta VARCHAR(10), IN p_codigo INT)
BEGIN
    SELECT L.TEIDTAB, L.TECODEMPR, T.TFNOMETAB, E.EMNOMEEMP
    FROM TABFIN_EMPREGADOR L
    JOIN TABFIN T ON T.TFIDTAB = L.TEIDTAB
    LEFT JOIN EMPREGADOR E ON E.EMCODEMPR = L.TECODEMPR
    WHERE (UPPER(LEFT(p_tipoconsulta, 1)) = 'T' AND L.TEIDTAB = p_codigo)
       OR (UPPER(LEFT(p_tipoconsulta, 1)) = 'E' AND L.TECODEMPR = p_codigo)
    ORDER BY L.TEIDTAB, L.TECODEMPR;
END //

-- Removes the table's employer links (an employer code of 0 = all of them), keeping them in
-- TABFIN_EMPREGADOR_EXCLUIDA with the audit entry.
CREATE PROCEDURE JD_SP_TABFIN_EMPREGADORES_EXCLUIR_EMPREGADORES_V2(IN p_idtabela INT, IN p_codempregador INT, IN p_idtrans INT)
BEGIN
    INSERT INTO TABFIN_EMPREGADOR_EXCLUIDA (TEXIDTAB, TEXCODEMPR, TEXCODEXT, TEXDTEXC)
    SELECT TEIDTAB, TECODEMPR, IFNULL(p_idtrans, 0), NOW()
    FROM TABFIN_EMPREGADOR
    WHERE TEIDTAB = p_idtabela AND (IFNULL(p_codempregador, 0) = 0 OR TECODEMPR = p_codempregador);

    DELETE FROM TABFIN_EMPREGADOR
    WHERE TEIDTAB = p_idtabela AND (IFNULL(p_codempregador, 0) = 0 OR TECODEMPR = p_codempregador);
END //

-- Links a table to an employer (a link already there keeps its date).
CREATE PROCEDURE JD_SP_TABFIN_EMPREGADORES_INCLUIR(IN p_idtabela INT, IN p_codempregador INT, IN p_data DATETIME)
BEGIN
    INSERT IGNORE INTO TABFIN_EMPREGADOR (TEIDTAB, TECODEMPR, TEDTCAD)
    VALUES (p_idtabela, p_codempregador, IFNULL(p_data, NOW()));
END //

-- Tables usable on p_data for the proposal type, promoter and employer.
CREATE PROCEDURE JD_SP_TABFIN_CONSULTA_V2(
    IN p_tipoproposta INT, IN p_codpromotora VARCHAR(20), IN p_codempregador INT, IN p_data DATETIME)
BEGIN
    SELECT T.* FROM TABFIN T
    WHERE T.TFATIVO = 'S' AND DATE(p_data) BETWEEN DATE(T.TFDTVIGINI) AND DATE(T.TFDTVIGFIM)
      AND EXISTS (SELECT 1 FROM TABFIN_PRODUTO L WHERE L.TPIDTAB = T.TFIDTAB AND L.TPTPPROP = p_tipoproposta)
      AND (IFNULL(p_codpromotora, '') IN ('', '0') OR EXISTS (SELECT 1 FROM TABFIN_PROMOTORA L
               WHERE L.TPRIDTAB = T.TFIDTAB AND L.TPRCODPROM = CAST(p_codpromotora AS INT)))
      AND (IFNULL(p_codempregador, 0) = 0 OR EXISTS (SELECT 1 FROM TABFIN_EMPREGADOR L
               WHERE L.TEIDTAB = T.TFIDTAB AND L.TECODEMPR = p_codempregador))
    ORDER BY T.TFNOMETAB, T.TFIDTAB;
END //

-- The same, also by the product type of the table's products for that proposal type.
CREATE PROCEDURE JD_SP_TABFIN_SIMULACAO_CONSIGNADO_V2(
    IN p_codpromotora VARCHAR(20), IN p_codempregador INT, IN p_tipoproposta INT,
    IN p_tipoproduto INT, IN p_data DATETIME)
BEGIN
    SELECT T.* FROM TABFIN T
    WHERE T.TFATIVO = 'S' AND DATE(p_data) BETWEEN DATE(T.TFDTVIGINI) AND DATE(T.TFDTVIGFIM)
      AND EXISTS (SELECT 1 FROM VW_TABFIN_PRODUTO V WHERE V.TFIDTAB = T.TFIDTAB
               AND V.TPTPPROP = p_tipoproposta
               AND (IFNULL(p_tipoproduto, 0) = 0 OR V.PRTPPROD = p_tipoproduto))
      AND (IFNULL(p_codpromotora, '') IN ('', '0') OR EXISTS (SELECT 1 FROM TABFIN_PROMOTORA L
               WHERE L.TPRIDTAB = T.TFIDTAB AND L.TPRCODPROM = CAST(p_codpromotora AS INT)))
      AND (IFNULL(p_codempregador, 0) = 0 OR EXISTS (SELECT 1 FROM TABFIN_EMPREGADOR L
               WHERE L.TEIDTAB = T.TFIDTAB AND L.TECODEMPR = p_codempregador))
    ORDER BY T.TFNOMETAB, T.TFIDTAB;
END //

-- One row per usable table x rate band holding the term x product of that proposal and
-- product type (header + TT + TP columns).
CREATE PROCEDURE JD_SP_TABFIN_SIMULACAO_CONSULTA_V5(
    IN p_codpromotora VARCHAR(20), IN p_codempregador INT, IN p_tipoproposta INT,
    IN p_tipoproduto INT, IN p_prazo INT, IN p_data DATETIME)
BEGIN
    SELECT V.TFIDTAB, V.TFCODTAB, V.TFNOMETAB, V.TFATIVO, V.TFDTCAD, V.TFUSUCAD, V.TFDTVIGINI,
           V.TFDTVIGFIM, V.TFNRCESS, V.TFOBSERVACAO,
           X.TTPRZINI, X.TTPRZFIM, X.TTTAXA, X.TTTXCESS, X.TTTXCESS2, X.TTPERCCMSS,
           V.TPTPPROP, V.TPCODPROD, V.PRNOMEPROD, V.TPTPFORMALIZ, V.TPPERCMINLIB, V.TPVLRMINLIB,
           V.TPQTDPARCPG, V.TPPAGBOLETO
    FROM VW_TABFIN_PRODUTO V
    JOIN TABFIN_TAXA X ON X.TTIDTAB = V.TFIDTAB AND p_prazo BETWEEN X.TTPRZINI AND X.TTPRZFIM
    WHERE V.TFATIVO = 'S' AND DATE(p_data) BETWEEN DATE(V.TFDTVIGINI) AND DATE(V.TFDTVIGFIM)
      AND V.TPTPPROP = p_tipoproposta
      AND (IFNULL(p_tipoproduto, 0) = 0 OR V.PRTPPROD = p_tipoproduto)
      AND (IFNULL(p_codpromotora, '') IN ('', '0') OR EXISTS (SELECT 1 FROM TABFIN_PROMOTORA L
               WHERE L.TPRIDTAB = V.TFIDTAB AND L.TPRCODPROM = CAST(p_codpromotora AS INT)))
      AND (IFNULL(p_codempregador, 0) = 0 OR EXISTS (SELECT 1 FROM TABFIN_EMPREGADOR L
               WHERE L.TEIDTAB = V.TFIDTAB AND L.TECODEMPR = p_codempregador))
    ORDER BY X.TTTAXA, V.TFNOMETAB, V.TFIDTAB, V.TPCODPROD;
END //

-- Rewrites the legacy lines of the table's code from the table (see the header).
CREATE PROCEDURE JD_SP_TABFIN_SINCRONIZAR_V3(IN p_idtabela INT, IN p_login VARCHAR(50), IN p_data DATETIME)
BEGIN
    DECLARE v_codtab VARCHAR(20);
    SET v_codtab = (SELECT TFCODTAB FROM TABFIN WHERE TFIDTAB = p_idtabela);
    IF v_codtab IS NOT NULL THEN
        DELETE FROM TABELA_FINANCIAMENTO WHERE TFCODTAB = v_codtab;

        INSERT INTO TABELA_FINANCIAMENTO (TFCODPROM, TFCODEMPR, TFCODCAT, TFCODTAB, TFNOMETAB,
            TFPRAZO, TFCOEFICIENTE, TFTAXA, TFPERCCMSS, TFCODPROD, TFTPFORMALIZ, TFATIVO,
            TFDTCAD, TFUSUCAD, TFDTALT, TFUSUALT)
        WITH RECURSIVE PRAZOS (TTIDTAB, TTPRAZO, TTPRZFIM, TTTAXA, TTPERCCMSS) AS (
            SELECT TTIDTAB, TTPRZINI, TTPRZFIM, TTTAXA, TTPERCCMSS FROM TABFIN_TAXA
            WHERE TTIDTAB = p_idtabela AND TTPRZINI >= 1 AND TTPRZINI <= TTPRZFIM
            UNION ALL
            SELECT TTIDTAB, TTPRAZO + 1, TTPRZFIM, TTTAXA, TTPERCCMSS FROM PRAZOS
            WHERE TTPRAZO < TTPRZFIM)
        SELECT LP.TPRCODPROM, LE.TECODEMPR, TP.TPTPPROP, T.TFCODTAB, T.TFNOMETAB, Z.TTPRAZO,
               IF(Z.TTTAXA = 0, 1 / Z.TTPRAZO,
                  (Z.TTTAXA / 100) / (1 - POW(1 + Z.TTTAXA / 100, -Z.TTPRAZO))),
               Z.TTTAXA, Z.TTPERCCMSS, TP.TPCODPROD, TP.TPTPFORMALIZ, T.TFATIVO,
               IFNULL(p_data, NOW()), p_login, IFNULL(p_data, NOW()), p_login
        FROM TABFIN T
        JOIN TABFIN_PROMOTORA LP ON LP.TPRIDTAB = T.TFIDTAB
        JOIN TABFIN_EMPREGADOR LE ON LE.TEIDTAB = T.TFIDTAB
        JOIN TABFIN_PRODUTO TP ON TP.TPIDTAB = T.TFIDTAB
        JOIN PRAZOS Z ON Z.TTIDTAB = T.TFIDTAB
        WHERE T.TFIDTAB = p_idtabela;

        UPDATE TABFIN SET TFUSUALT = p_login, TFDTALT = IFNULL(p_data, NOW()) WHERE TFIDTAB = p_idtabela;
    END IF;
END //

-- CSV export of the tables the login sees (a login limited to a promoter sees the tables
-- linked to it).
CREATE PROCEDURE JD_SP_TABFIN_DATASET_CSV_V3(IN p_login VARCHAR(50))
BEGIN
    SELECT T.TFIDTAB AS ID, T.TFCODTAB AS Codigo, T.TFNOMETAB AS Nome, T.TFATIVO AS Situacao,
           T.TFDTVIGINI AS InicioVigencia, T.TFDTVIGFIM AS FimVigencia, T.TFNRCESS AS Cessao,
           T.TFDTCAD AS DataCadastro, T.TFUSUCAD AS UsuarioCadastro
    FROM TABFIN T
    JOIN USUARIO U ON U.USLOGIN = p_login
    WHERE U.USCODPROM IS NULL
       OR EXISTS (SELECT 1 FROM TABFIN_PROMOTORA L WHERE L.TPRIDTAB = T.TFIDTAB AND L.TPRCODPROM = U.USCODPROM)
    ORDER BY T.TFNOMETAB, T.TFIDTAB;
END //

-- -------------------------------------------------------------------------------------
-- Linhas de tabela por prazo, legado (DispatcherTabelaFinanciamento)
-- -------------------------------------------------------------------------------------

-- Distinct table codes/names of a proposal type, promoter and employer.
CREATE PROCEDURE JD_SP_TABELAFINANC_CONSULTA_LISTA(IN p_tipoproposta INT, IN p_codpromotora VARCHAR(20), IN p_codempregador INT)
BEGIN
    SELECT TFCODTAB, MIN(TFNOMETAB) AS TFNOMETAB
    FROM TABELA_FINANCIAMENTO
    WHERE TFCODCAT = p_tipoproposta AND TFCODPROM = CAST(IFNULL(p_codpromotora, '0') AS INT)
      AND TFCODEMPR = p_codempregador
    GROUP BY TFCODTAB
    ORDER BY TFCODTAB;
END //

-- The lines of a proposal type, promoter and employer.
CREATE PROCEDURE JD_SP_TABELAFINANC_CONSULTA(IN p_tipoproposta INT, IN p_codpromotora VARCHAR(20), IN p_codempregador INT)
BEGIN
    SELECT * FROM TABELA_FINANCIAMENTO
    WHERE TFCODCAT = p_tipoproposta AND TFCODPROM = CAST(IFNULL(p_codpromotora, '0') AS INT)
      AND TFCODEMPR = p_codempregador
    ORDER BY TFCODTAB, TFPRAZO, TFID;
END //

CREATE PROCEDURE JD_SP_TABELAFINANC_ID_CONSULTA(IN p_id INT)
BEGIN
    SELECT * FROM TABELA_FINANCIAMENTO WHERE TFID = p_id;
END //

-- The lines of a promoter, employer, proposal type, product type (PRODUTO.PRTPPROD of
-- the line's product) and term.
CREATE PROCEDURE JD_SP_TABELAFINANC_SIMULACAO_CONSULTA_V4(
    IN p_codpromotora VARCHAR(20), IN p_codempregador INT, IN p_tipoproposta INT,
    IN p_tipoproduto INT, IN p_prazo INT)
BEGIN
    SELECT F.* FROM TABELA_FINANCIAMENTO F
    JOIN PRODUTO P ON P.PRCODPROD = F.TFCODPROD
    WHERE F.TFCODPROM = CAST(IFNULL(p_codpromotora, '0') AS INT) AND F.TFCODEMPR = p_codempregador
      AND F.TFCODCAT = p_tipoproposta AND P.PRTPPROD = p_tipoproduto AND F.TFPRAZO = p_prazo
    ORDER BY F.TFTAXA, F.TFCODTAB, F.TFID;
END //

-- The distinct terms of a promoter, employer and proposal type.
CREATE PROCEDURE JD_SP_TABELAFINANC_SIMULACAO_CONSIGNADO_PRAZO_CONSULTA_V2(
    IN p_codpromotora VARCHAR(20), IN p_codempregador INT, IN p_tipoproposta INT)
BEGIN
    SELECT DISTINCT TFPRAZO FROM TABELA_FINANCIAMENTO
    WHERE TFCODPROM = CAST(IFNULL(p_codpromotora, '0') AS INT) AND TFCODEMPR = p_codempregador
      AND TFCODCAT = p_tipoproposta
    ORDER BY TFPRAZO;
END //

-- ID, rate and term of the lines of one table code (array order: promoter, employer,
-- proposal type, product type, table code).
CREATE PROCEDURE JD_SP_TABELAFINANC_SIMULACAO_CONSIGNADO_PRAZO_TABELA_V5(
    IN p_codpromotora VARCHAR(20), IN p_codempregador INT, IN p_tipoproposta INT,
    IN p_tipoproduto INT, IN p_codtabela VARCHAR(20))
BEGIN
    SELECT F.TFID, F.TFTAXA, F.TFPRAZO FROM TABELA_FINANCIAMENTO F
    JOIN PRODUTO P ON P.PRCODPROD = F.TFCODPROD
    WHERE F.TFCODPROM = CAST(IFNULL(p_codpromotora, '0') AS INT) AND F.TFCODEMPR = p_codempregador
      AND F.TFCODCAT = p_tipoproposta AND P.PRTPPROD = p_tipoproduto AND F.TFCODTAB = p_codtabela
    ORDER BY F.TFPRAZO, F.TFID;
END //

-- The lines of a promoter, employer, proposal type and product type.
CREATE PROCEDURE JD_SP_TABELAFINANC_SIMULACAO_CONSIGNADO_V2(
    IN p_codpromotora VARCHAR(20), IN p_codempregador INT, IN p_tipoproposta INT, IN p_tipoproduto INT)
BEGIN
    SELECT F.* FROM TABELA_FINANCIAMENTO F
    JOIN PRODUTO P ON P.PRCODPROD = F.TFCODPROD
    WHERE F.TFCODPROM = CAST(IFNULL(p_codpromotora, '0') AS INT) AND F.TFCODEMPR = p_codempregador
      AND F.TFCODCAT = p_tipoproposta AND P.PRTPPROD = p_tipoproduto
    ORDER BY F.TFCODTAB, F.TFPRAZO, F.TFID;
END //

-- Removes the lines of a proposal type, promoter and employer.
CREATE PROCEDURE JD_SP_TABELAFINANC_EXCLUIR(IN p_tipoproposta INT, IN p_codpromotora INT, IN p_codempregador INT, IN p_login VARCHAR(50))
BEGIN
    DELETE FROM TABELA_FINANCIAMENTO
    WHERE TFCODCAT = p_tipoproposta AND TFCODPROM = p_codpromotora AND TFCODEMPR = p_codempregador;
END //

CREATE PROCEDURE JD_SP_TABELAFINANC_ID_EXCLUIR(IN p_id INT, IN p_login VARCHAR(50))
BEGIN
    DELETE FROM TABELA_FINANCIAMENTO WHERE TFID = p_id;
END //

-- Args 16.
CREATE PROCEDURE JD_SP_TABELAFINANC_INCLUIR(
    IN p_codproduto INT, IN p_tipoproposta INT, IN p_codpromotora INT, IN p_codempregador INT,
    IN p_codtabela VARCHAR(20), IN p_nometabela VARCHAR(200), IN p_prazo INT,
    IN p_coeficiente DECIMAL(18,8), IN p_taxa DECIMAL(18,8), IN p_valortc DECIMAL(18,4),
    IN p_valordespesa DECIMAL(18,4), IN p_carencia INT, IN p_perccomissao DECIMAL(18,8),
    IN p_online CHAR(1), IN p_tipoformalizacao VARCHAR(5), IN p_login VARCHAR(50))
BEGIN
    INSERT INTO TABELA_FINANCIAMENTO (TFCODPROD, TFCODCAT, TFCODPROM, TFCODEMPR, TFCODTAB,
        TFNOMETAB, TFPRAZO, TFCOEFICIENTE, TFTAXA, TFVLRTC, TFVLRDESP, TFCARENCIA, TFPERCCMSS,
        TFONLINE, TFTPFORMALIZ, TFDTCAD, TFUSUCAD, TFDTALT, TFUSUALT)
    VALUES (p_codproduto, p_tipoproposta, p_codpromotora, p_codempregador, p_codtabela,
        p_nometabela, p_prazo, p_coeficiente, p_taxa, p_valortc, p_valordespesa, p_carencia,
        p_perccomissao, IFNULL(p_online, 'N'), IFNULL(p_tipoformalizacao, ''), NOW(), p_login,
        NOW(), p_login);
END //

-- Args 14 (the proposal type, promoter and employer of a line do not change).
CREATE PROCEDURE JD_SP_TABELAFINANC_ALTERAR(
    IN p_id INT, IN p_codtabela VARCHAR(20), IN p_nometabela VARCHAR(200), IN p_codproduto INT,
    IN p_prazo INT, IN p_coeficiente DECIMAL(18,8), IN p_taxa DECIMAL(18,8),
    IN p_valortc DECIMAL(18,4), IN p_valordespesa DECIMAL(18,4), IN p_carencia INT,
    IN p_perccomissao DECIMAL(18,8), IN p_online CHAR(1), IN p_tipoformalizacao VARCHAR(5),
    IN p_login VARCHAR(50))
BEGIN
    UPDATE TABELA_FINANCIAMENTO SET TFCODTAB = p_codtabela, TFNOMETAB = p_nometabela,
        TFCODPROD = p_codproduto, TFPRAZO = p_prazo, TFCOEFICIENTE = p_coeficiente,
        TFTAXA = p_taxa, TFVLRTC = p_valortc, TFVLRDESP = p_valordespesa, TFCARENCIA = p_carencia,
        TFPERCCMSS = p_perccomissao, TFONLINE = IFNULL(p_online, 'N'),
        TFTPFORMALIZ = IFNULL(p_tipoformalizacao, ''), TFDTALT = NOW(), TFUSUALT = p_login
    WHERE TFID = p_id;
END //

-- -------------------------------------------------------------------------------------
-- Fator Price (DispatcherFatorPrice)
-- -------------------------------------------------------------------------------------

-- Stores the factor of (table, base day, term, rate); a factor already there is replaced.
CREATE PROCEDURE JD_SP_FATOR_PRICE_INCLUIR_V2(
    IN p_idtabela INT, IN p_database DATETIME, IN p_prazo INT, IN p_taxa DECIMAL(18,8), IN p_fator DECIMAL(24,12))
BEGIN
    INSERT INTO FATOR_PRICE (FPID, FPDTBASE, FPPRAZO, FPTAXA, FPFATOR)
    VALUES (p_idtabela, DATE(p_database), p_prazo, p_taxa, p_fator)
    ON DUPLICATE KEY UPDATE FPFATOR = p_fator;
END //

CREATE PROCEDURE JD_SP_FATOR_PRICE_CONSULTAR_V2(
    IN p_idtabela INT, IN p_database DATETIME, IN p_prazo INT, IN p_taxa DECIMAL(18,8))
BEGIN
    SELECT FPID, FPDTBASE, FPFATOR, FPPRAZO, FPTAXA FROM FATOR_PRICE
    WHERE FPID = p_idtabela AND FPDTBASE = DATE(p_database) AND FPPRAZO = p_prazo AND FPTAXA = p_taxa;
END //

DELIMITER ;
