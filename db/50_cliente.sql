-- =====================================================================================
-- 50_cliente.sql : clients (BoCliente / DispatcherCliente) and professions (BoUtil /
-- DispatcherUtil). Core tables used: CLIENTE and PROPOSTA (01_tabelas.sql); the view
-- VW_LOJA_USUARIO (10_loja.sql) gives the stores a login sees.
--
-- Own tables:
--   CLIENTE_ENDERECO / CLIENTE_TELEFONE          client addresses (CE*) and phones (CT*)
--   CLIENTE_HISTORICO                            snapshot of a client (CH*), key CHCODHCLI
--   CLIENTE_HISTORICO_ENDERECO / _TELEFONE       the snapshot's addresses (CEH*) and phones (CTH*)
--   CLIENTE_ATUALIZACAO                          registration-update requests (CA*)
--   CLIENTE_VALIDACAO                            registration validated for a proposal (CV*)
--   CLIENTE_DOCUMENTOS                           document records of a CPF (CD*)
--   PROFISSAO                                    professions by occupation nature (PF*)
--
-- Enum slots: the full insert/alter/snapshot procedures receive Sexo, EstadoCivil,
-- TipoResidencia and TipoConta as raw enums. MySqlConnector converts an enum to the declared
-- parameter type: an INT parameter gets the member's number, a VARCHAR one its name. The
-- numeric ones are stored as they are (the mappers read them with Convert.ToInt32). Sexo is
-- stored as its code ('M'/'F', the form JD_SP_CLIENTE_ATUALIZAR_DADOSBASICOS_V2 receives):
-- FN_CLIENTE_SEXO turns 'Masculino'/'Feminino' (or 1/2) into 'M'/'F' and NaoDefinido into ''.
-- Address and phone type 0 in the *EXCLUIR_V2 procedures means "all types".
-- =====================================================================================

CREATE TABLE CLIENTE_ENDERECO (
    CECODCLI        INT          NOT NULL,
    CETPEND         INT          NOT NULL DEFAULT 0,
    CECEP           VARCHAR(10)  NULL,
    CEEND           VARCHAR(200) NULL,
    CENREND         VARCHAR(20)  NULL,
    CECMPLTO        VARCHAR(100) NULL,
    CEBAIRRO        VARCHAR(100) NULL,
    CECIDADE        VARCHAR(100) NULL,
    CEUF            CHAR(2)      NULL,
    CELATITUDE      VARCHAR(30)  NULL,
    CELONGITUDE     VARCHAR(30)  NULL,
    CEIDBMP         VARCHAR(100) NULL,   -- JD_SP_CLIENTE_ENDERECO_ATUALIZAR_ID_BMP_V1
    KEY IX_CLIENTE_ENDERECO (CECODCLI, CETPEND)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE CLIENTE_TELEFONE (
    CTCODCLI        INT          NOT NULL,
    CTTPTEL         INT          NOT NULL DEFAULT 0,
    CTDDD           VARCHAR(5)   NULL,
    CTFONE          VARCHAR(20)  NULL,
    CTOPERADORA     INT          NOT NULL DEFAULT 0,
    KEY IX_CLIENTE_TELEFONE (CTCODCLI, CTTPTEL)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A snapshot has the client's columns with the CH prefix; CHCODHCLI is the snapshot's own code,
-- CHCODCLI the client with that CPF (0 when the person is not a client yet).
CREATE TABLE CLIENTE_HISTORICO (
    CHCODHCLI       INT NOT NULL AUTO_INCREMENT,
    CHCODCLI        INT          NOT NULL DEFAULT 0,
    CHIDEXT         VARCHAR(100) NULL,
    CHCHAVEEXT      VARCHAR(100) NULL,
    CHNOMECLI       VARCHAR(200) NOT NULL,
    CHNOMECARTAO    VARCHAR(100) NULL,
    CHTPFJ          CHAR(1)      NOT NULL DEFAULT 'F',
    CHCPF           VARCHAR(14)  NOT NULL,
    CHDTNASC        DATETIME     NOT NULL,
    CHRG            VARCHAR(30)  NULL,
    CHDTEMISS       DATETIME     NOT NULL DEFAULT '1900-01-01 00:00:00',
    CHRGLOCEMI      VARCHAR(50)  NULL,
    CHRGUFEMI       CHAR(2)      NULL,
    CHNATUCID       VARCHAR(100) NULL,
    CHNATUUF        CHAR(2)      NULL,
    CHSEXO          VARCHAR(10)  NULL,
    CHESTCIV        INT          NOT NULL DEFAULT 0,
    CHTPRESID       INT          NOT NULL DEFAULT 0,
    CHTEMPRESID     VARCHAR(10)  NULL,
    CHNOMEPAI       VARCHAR(200) NULL,
    CHNOMEMAE       VARCHAR(200) NULL,
    CHCNH           CHAR(1)      NOT NULL DEFAULT 'N',
    CHNATOCUP       INT          NOT NULL DEFAULT 0,
    CHEMPRESA       VARCHAR(200) NULL,
    CHDTADMIS       DATETIME     NOT NULL DEFAULT '1900-01-01 00:00:00',
    CHCODPROF       INT          NOT NULL DEFAULT 0,
    CHCARGO         VARCHAR(100) NULL,
    CHCNPJEMP       VARCHAR(20)  NULL,
    CHRENDA         DECIMAL(18,4) NOT NULL DEFAULT 0,
    CHRENDAOUT      DECIMAL(18,4) NOT NULL DEFAULT 0,
    CHNRBENEF       VARCHAR(30)  NULL,
    CHIDENTMARG     VARCHAR(50)  NULL,
    CHMESANOCC      VARCHAR(10)  NULL,
    CHREF1          VARCHAR(200) NULL,
    CHDDDREF1       VARCHAR(5)   NULL,
    CHFONEREF1      VARCHAR(20)  NULL,
    CHREF2          VARCHAR(200) NULL,
    CHDDDREF2       VARCHAR(5)   NULL,
    CHFONEREF2      VARCHAR(20)  NULL,
    CHTPCONTA       INT          NOT NULL DEFAULT 0,
    CHBCONR         VARCHAR(10)  NULL,
    CHAGNR          VARCHAR(10)  NULL,
    CHCONTA         VARCHAR(20)  NULL,
    CHCONTADV       VARCHAR(5)   NULL,
    CHCONJNOME      VARCHAR(200) NULL,
    CHCONJCPF       VARCHAR(14)  NULL,
    CHCONJRG        VARCHAR(30)  NULL,
    CHCONJDTNASC    DATETIME     NOT NULL DEFAULT '1900-01-01 00:00:00',
    CHCONJRENDA     DECIMAL(18,4) NOT NULL DEFAULT 0,
    CHEMAIL         VARCHAR(200) NULL,
    CHRAMOATIV      VARCHAR(100) NULL,
    CHTIPOINST      INT          NOT NULL DEFAULT 0,
    CHCPFREPR       VARCHAR(14)  NULL,
    CHNOMEREPR      VARCHAR(200) NULL,
    CHDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    CHUSUCAD        VARCHAR(50)  NULL,
    CHDTALT         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    CHUSUALT        VARCHAR(50)  NULL,
    PRIMARY KEY (CHCODHCLI)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE CLIENTE_HISTORICO_ENDERECO (
    CEHCODCLI       INT          NOT NULL,   -- CLIENTE_HISTORICO.CHCODHCLI
    CEHTPEND        INT          NOT NULL DEFAULT 0,
    CEHCEP          VARCHAR(10)  NULL,
    CEHEND          VARCHAR(200) NULL,
    CEHNREND        VARCHAR(20)  NULL,
    CEHCMPLTO       VARCHAR(100) NULL,
    CEHBAIRRO       VARCHAR(100) NULL,
    CEHCIDADE       VARCHAR(100) NULL,
    CEHUF           CHAR(2)      NULL,
    CEHLATITUDE     VARCHAR(30)  NULL,
    CEHLONGITUDE    VARCHAR(30)  NULL,
    KEY IX_CLIENTE_HIST_END (CEHCODCLI)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE CLIENTE_HISTORICO_TELEFONE (
    CTHCODCLI       INT          NOT NULL,   -- CLIENTE_HISTORICO.CHCODHCLI
    CTHTPTEL        INT          NOT NULL DEFAULT 0,
    CTHDDD          VARCHAR(5)   NULL,
    CTHFONE         VARCHAR(20)  NULL,
    CTHOPERADORA    INT          NOT NULL DEFAULT 0,
    KEY IX_CLIENTE_HIST_TEL (CTHCODCLI)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Update request: client CACODCLI (0 = not yet a client) asks to take the data of snapshot
-- CACODHCLI. CASITCAD holds a TipoSituacaoProposta code (CAD, PEN, APR, REP...). Approval
-- fills CACODCLINOVO with the client that received the data.
CREATE TABLE CLIENTE_ATUALIZACAO (
    CAID            INT NOT NULL AUTO_INCREMENT,
    CACODCLI        INT          NOT NULL DEFAULT 0,
    CACODHCLI       INT          NOT NULL DEFAULT 0,
    CANOMECLI       VARCHAR(200) NULL,
    CACPF           VARCHAR(14)  NULL,
    CASITCAD        VARCHAR(5)   NOT NULL DEFAULT '',
    CACODCLINOVO    INT          NOT NULL DEFAULT 0,
    CADTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    CAUSUCAD        VARCHAR(50)  NULL,
    CADTALT         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    CAUSUALT        VARCHAR(50)  NULL,
    PRIMARY KEY (CAID),
    KEY IX_CLIENTE_ATUALIZACAO_CPF (CACPF, CASITCAD)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- One row per client and proposal whose registration was validated (last validation wins).
CREATE TABLE CLIENTE_VALIDACAO (
    CVCODCLI        INT          NOT NULL,
    CVNRPROP        INT          NOT NULL,
    CVCODUSU        INT          NOT NULL DEFAULT 0,
    CVDTVALID       DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (CVCODCLI, CVNRPROP)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Document records (file name, type, size) of a CPF. Deleting marks CDEXCLUIDO = 'S' and
-- records who and when; deleted records are not listed.
CREATE TABLE CLIENTE_DOCUMENTOS (
    CDIDARQ         INT NOT NULL AUTO_INCREMENT,
    CDCPF           VARCHAR(14)  NOT NULL,
    CDNOMEARQ       VARCHAR(260) NOT NULL,
    CDEXTENSAO      VARCHAR(10)  NOT NULL DEFAULT '',
    CDTAMANHO       INT          NOT NULL DEFAULT 0,
    CDTIPODOC       INT          NOT NULL DEFAULT 0,
    CDEXCLUIDO      CHAR(1)      NOT NULL DEFAULT 'N',
    CDUSUCAD        INT          NULL,
    CDDTCAD         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    CDUSUALT        INT          NULL,
    CDDTALT         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (CDIDARQ),
    KEY IX_CLIENTE_DOCUMENTOS_CPF (CDCPF, CDTIPODOC)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Profession; PFCODCLASSE is the NaturezaOcupacao number.
CREATE TABLE PROFISSAO (
    PFCODPROF       INT NOT NULL AUTO_INCREMENT,
    PFCODCLASSE     INT          NOT NULL DEFAULT 0,
    PFDESCRICAO     VARCHAR(100) NOT NULL,
    PRIMARY KEY (PFCODPROF),
    KEY IX_PROFISSAO_CLASSE (PFCODCLASSE)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DELIMITER //

-- Sexo as stored: the raw enum (the data layer hands a VARCHAR parameter the member name,
-- 'Feminino'; a number 1/2 also counts) becomes 'M'/'F', NaoDefinido/0 becomes '';
-- a code already given ('M'/'F') stays.
CREATE FUNCTION FN_CLIENTE_SEXO(p_sexo VARCHAR(10)) RETURNS VARCHAR(10) DETERMINISTIC
BEGIN
    RETURN CASE TRIM(p_sexo) WHEN '1' THEN 'M' WHEN 'Masculino' THEN 'M' WHEN '2' THEN 'F'
        WHEN 'Feminino' THEN 'F' WHEN '0' THEN '' WHEN 'NaoDefinido' THEN '' ELSE p_sexo END;
END //

-- =========================================================================================
-- Lookups (result: CLIENTE's columns, set CL; addresses CE, phones CT)
-- =========================================================================================

-- Clients with a proposal in a store the login sees (VW_LOJA_USUARIO).
CREATE PROCEDURE JD_SP_LISTACLIENTES_LOGIN_V3(IN p_login VARCHAR(50))
BEGIN
    SELECT C.* FROM CLIENTE C
    WHERE EXISTS (SELECT 1 FROM PROPOSTA P
                  JOIN VW_LOJA_USUARIO A ON A.VULOCODLOJA = P.PRCODLOJA AND A.VUUSLOGIN = p_login
                  WHERE P.PRCODCLI = C.CLCODCLI)
    ORDER BY C.CLNOMECLI, C.CLCODCLI;
END //

CREATE PROCEDURE JD_SP_CLIENTECONSULTA_CPF_V3(IN p_cpf VARCHAR(14))
BEGIN
    SELECT C.* FROM CLIENTE C WHERE C.CLCPF = p_cpf ORDER BY C.CLCODCLI;
END //

CREATE PROCEDURE JD_SP_CLIENTECONSULTA_BENEFICIO_V3(IN p_nrbeneficio VARCHAR(30))
BEGIN
    SELECT C.* FROM CLIENTE C WHERE C.CLNRBENEF = p_nrbeneficio ORDER BY C.CLCODCLI;
END //

CREATE PROCEDURE JD_SP_CLIENTECONSULTA_CODIGO_V3(IN p_codcliente INT)
BEGIN
    SELECT C.* FROM CLIENTE C WHERE C.CLCODCLI = p_codcliente;
END //

CREATE PROCEDURE JD_SP_CLIENTECONSULTA_PROPOSTA_V3(IN p_nrproposta INT)
BEGIN
    SELECT C.* FROM PROPOSTA P JOIN CLIENTE C ON C.CLCODCLI = P.PRCODCLI
    WHERE P.PRNRPROP = p_nrproposta;
END //

CREATE PROCEDURE JD_SP_CLIENTE_ENDERECOCONSULTA_CODIGO(IN p_codcliente INT)
BEGIN
    SELECT CETPEND, CECEP, CEEND, CENREND, CECMPLTO, CEBAIRRO, CECIDADE, CEUF, CELATITUDE, CELONGITUDE
    FROM CLIENTE_ENDERECO WHERE CECODCLI = p_codcliente ORDER BY CETPEND;
END //

CREATE PROCEDURE JD_SP_CLIENTE_TELEFONECONSULTA_CODIGO(IN p_codcliente INT)
BEGIN
    SELECT CTTPTEL, CTDDD, CTFONE, CTOPERADORA
    FROM CLIENTE_TELEFONE WHERE CTCODCLI = p_codcliente ORDER BY CTTPTEL;
END //

-- =========================================================================================
-- Register / replace
-- =========================================================================================

-- 53 args, [52] out = new client code.
CREATE PROCEDURE JD_SP_CLIENTEINCLUIR_V4(
    IN p_nome VARCHAR(200), IN p_nomecartao VARCHAR(100), IN p_tipopessoa CHAR(1), IN p_cpf VARCHAR(14),
    IN p_dtnasc DATETIME, IN p_rg VARCHAR(30), IN p_dtemissao DATETIME, IN p_localemissao VARCHAR(50),
    IN p_ufemissao CHAR(2), IN p_cidadenatal VARCHAR(100), IN p_ufnatal CHAR(2), IN p_sexo VARCHAR(10),
    IN p_estadocivil INT, IN p_tiporesidencia INT, IN p_temporesidencia VARCHAR(10), IN p_nomepai VARCHAR(200),
    IN p_nomemae VARCHAR(200), IN p_cnh CHAR(1), IN p_naturezaocupacao INT, IN p_empresa VARCHAR(200),
    IN p_dtadmissao DATETIME, IN p_codprofissao INT, IN p_cargo VARCHAR(100), IN p_cnpjempresa VARCHAR(20),
    IN p_renda DECIMAL(18,4), IN p_outrasrendas DECIMAL(18,4), IN p_nrbeneficio VARCHAR(30),
    IN p_nomeref1 VARCHAR(200), IN p_dddref1 VARCHAR(5), IN p_foneref1 VARCHAR(20),
    IN p_nomeref2 VARCHAR(200), IN p_dddref2 VARCHAR(5), IN p_foneref2 VARCHAR(20),
    IN p_tipoconta INT, IN p_banco VARCHAR(10), IN p_agencia VARCHAR(10), IN p_conta VARCHAR(20),
    IN p_contadv VARCHAR(5), IN p_conjnome VARCHAR(200), IN p_conjcpf VARCHAR(14), IN p_conjrg VARCHAR(30),
    IN p_conjdtnasc DATETIME, IN p_conjrenda DECIMAL(18,4), IN p_email VARCHAR(200), IN p_ramoatividade VARCHAR(100),
    IN p_tipoinstalacao INT, IN p_identmargem VARCHAR(50), IN p_mesanocc VARCHAR(10), IN p_usuario VARCHAR(50),
    IN p_data DATETIME, IN p_cpfrepresentante VARCHAR(14), IN p_nomerepresentante VARCHAR(200),
    OUT p_codcliente INT)
BEGIN
    INSERT INTO CLIENTE (CLNOMECLI, CLNOMECARTAO, CLTPFJ, CLCPF, CLDTNASC, CLRG, CLDTEMISS, CLRGLOCEMI,
        CLRGUFEMI, CLNATUCID, CLNATUUF, CLSEXO, CLESTCIV, CLTPRESID, CLTEMPRESID, CLNOMEPAI, CLNOMEMAE,
        CLCNH, CLNATOCUP, CLEMPRESA, CLDTADMIS, CLCODPROF, CLCARGO, CLCNPJEMP, CLRENDA, CLRENDAOUT,
        CLNRBENEF, CLREF1, CLDDDREF1, CLFONEREF1, CLREF2, CLDDDREF2, CLFONEREF2, CLTPCONTA, CLBCONR,
        CLAGNR, CLCONTA, CLCONTADV, CLCONJNOME, CLCONJCPF, CLCONJRG, CLCONJDTNASC, CLCONJRENDA, CLEMAIL,
        CLRAMOATIV, CLTIPOINST, CLIDENTMARG, CLMESANOCC, CLUSUCAD, CLDTCAD, CLDTALT, CLCPFREPR, CLNOMEREPR)
    VALUES (p_nome, p_nomecartao, p_tipopessoa, p_cpf, p_dtnasc, p_rg, p_dtemissao, p_localemissao,
        p_ufemissao, p_cidadenatal, p_ufnatal, FN_CLIENTE_SEXO(p_sexo), p_estadocivil, p_tiporesidencia,
        p_temporesidencia, p_nomepai, p_nomemae, p_cnh, p_naturezaocupacao, p_empresa, p_dtadmissao,
        p_codprofissao, p_cargo, p_cnpjempresa, p_renda, p_outrasrendas, p_nrbeneficio, p_nomeref1,
        p_dddref1, p_foneref1, p_nomeref2, p_dddref2, p_foneref2, p_tipoconta, p_banco, p_agencia, p_conta,
        p_contadv, p_conjnome, p_conjcpf, p_conjrg, p_conjdtnasc, p_conjrenda, p_email, p_ramoatividade,
        p_tipoinstalacao, p_identmargem, p_mesanocc, p_usuario, p_data, p_data, p_cpfrepresentante,
        p_nomerepresentante);
    SET p_codcliente = LAST_INSERT_ID();
END //

CREATE PROCEDURE JD_SP_CLIENTE_ENDERECOINCLUIR(
    IN p_codcliente INT, IN p_tipoendereco INT, IN p_cep VARCHAR(10), IN p_logradouro VARCHAR(200),
    IN p_numero VARCHAR(20), IN p_complemento VARCHAR(100), IN p_bairro VARCHAR(100), IN p_cidade VARCHAR(100),
    IN p_uf CHAR(2), IN p_latitude VARCHAR(30), IN p_longitude VARCHAR(30))
BEGIN
    INSERT INTO CLIENTE_ENDERECO (CECODCLI, CETPEND, CECEP, CEEND, CENREND, CECMPLTO, CEBAIRRO, CECIDADE,
        CEUF, CELATITUDE, CELONGITUDE)
    VALUES (p_codcliente, p_tipoendereco, p_cep, p_logradouro, p_numero, p_complemento, p_bairro, p_cidade,
        p_uf, p_latitude, p_longitude);
END //

CREATE PROCEDURE JD_SP_CLIENTE_TELEFONEINCLUIR_V2(
    IN p_codcliente INT, IN p_tipotelefone INT, IN p_ddd VARCHAR(5), IN p_fone VARCHAR(20), IN p_operadora INT)
BEGIN
    INSERT INTO CLIENTE_TELEFONE (CTCODCLI, CTTPTEL, CTDDD, CTFONE, CTOPERADORA)
    VALUES (p_codcliente, p_tipotelefone, p_ddd, p_fone, p_operadora);
END //

-- 55 args: the insert's layout with the external id and key after the pay-slip month/year;
-- [54] out = new snapshot code.
CREATE PROCEDURE JD_SP_CLIENTE_HISTORICO_INCLUIR_V4(
    IN p_nome VARCHAR(200), IN p_nomecartao VARCHAR(100), IN p_tipopessoa CHAR(1), IN p_cpf VARCHAR(14),
    IN p_dtnasc DATETIME, IN p_rg VARCHAR(30), IN p_dtemissao DATETIME, IN p_localemissao VARCHAR(50),
    IN p_ufemissao CHAR(2), IN p_cidadenatal VARCHAR(100), IN p_ufnatal CHAR(2), IN p_sexo VARCHAR(10),
    IN p_estadocivil INT, IN p_tiporesidencia INT, IN p_temporesidencia VARCHAR(10), IN p_nomepai VARCHAR(200),
    IN p_nomemae VARCHAR(200), IN p_cnh CHAR(1), IN p_naturezaocupacao INT, IN p_empresa VARCHAR(200),
    IN p_dtadmissao DATETIME, IN p_codprofissao INT, IN p_cargo VARCHAR(100), IN p_cnpjempresa VARCHAR(20),
    IN p_renda DECIMAL(18,4), IN p_outrasrendas DECIMAL(18,4), IN p_nrbeneficio VARCHAR(30),
    IN p_nomeref1 VARCHAR(200), IN p_dddref1 VARCHAR(5), IN p_foneref1 VARCHAR(20),
    IN p_nomeref2 VARCHAR(200), IN p_dddref2 VARCHAR(5), IN p_foneref2 VARCHAR(20),
    IN p_tipoconta INT, IN p_banco VARCHAR(10), IN p_agencia VARCHAR(10), IN p_conta VARCHAR(20),
    IN p_contadv VARCHAR(5), IN p_conjnome VARCHAR(200), IN p_conjcpf VARCHAR(14), IN p_conjrg VARCHAR(30),
    IN p_conjdtnasc DATETIME, IN p_conjrenda DECIMAL(18,4), IN p_email VARCHAR(200), IN p_ramoatividade VARCHAR(100),
    IN p_tipoinstalacao INT, IN p_identmargem VARCHAR(50), IN p_mesanocc VARCHAR(10), IN p_idexterno VARCHAR(100),
    IN p_chaveexterna VARCHAR(100), IN p_usuario VARCHAR(50), IN p_data DATETIME,
    IN p_cpfrepresentante VARCHAR(14), IN p_nomerepresentante VARCHAR(200), OUT p_codhistorico INT)
BEGIN
    INSERT INTO CLIENTE_HISTORICO (CHCODCLI, CHNOMECLI, CHNOMECARTAO, CHTPFJ, CHCPF, CHDTNASC, CHRG, CHDTEMISS, CHRGLOCEMI,
        CHRGUFEMI, CHNATUCID, CHNATUUF, CHSEXO, CHESTCIV, CHTPRESID, CHTEMPRESID, CHNOMEPAI, CHNOMEMAE,
        CHCNH, CHNATOCUP, CHEMPRESA, CHDTADMIS, CHCODPROF, CHCARGO, CHCNPJEMP, CHRENDA, CHRENDAOUT,
        CHNRBENEF, CHREF1, CHDDDREF1, CHFONEREF1, CHREF2, CHDDDREF2, CHFONEREF2, CHTPCONTA, CHBCONR,
        CHAGNR, CHCONTA, CHCONTADV, CHCONJNOME, CHCONJCPF, CHCONJRG, CHCONJDTNASC, CHCONJRENDA, CHEMAIL,
        CHRAMOATIV, CHTIPOINST, CHIDENTMARG, CHMESANOCC, CHIDEXT, CHCHAVEEXT, CHUSUCAD, CHDTCAD, CHDTALT,
        CHCPFREPR, CHNOMEREPR)
    VALUES (COALESCE((SELECT MAX(CLCODCLI) FROM CLIENTE WHERE CLCPF = p_cpf), 0),
        p_nome, p_nomecartao, p_tipopessoa, p_cpf, p_dtnasc, p_rg, p_dtemissao, p_localemissao,
        p_ufemissao, p_cidadenatal, p_ufnatal, FN_CLIENTE_SEXO(p_sexo), p_estadocivil, p_tiporesidencia,
        p_temporesidencia, p_nomepai, p_nomemae, p_cnh, p_naturezaocupacao, p_empresa, p_dtadmissao,
        p_codprofissao, p_cargo, p_cnpjempresa, p_renda, p_outrasrendas, p_nrbeneficio, p_nomeref1,
        p_dddref1, p_foneref1, p_nomeref2, p_dddref2, p_foneref2, p_tipoconta, p_banco, p_agencia, p_conta,
        p_contadv, p_conjnome, p_conjcpf, p_conjrg, p_conjdtnasc, p_conjrenda, p_email, p_ramoatividade,
        p_tipoinstalacao, p_identmargem, p_mesanocc, p_idexterno, p_chaveexterna, p_usuario, p_data, p_data,
        p_cpfrepresentante, p_nomerepresentante);
    SET p_codhistorico = LAST_INSERT_ID();
END //

CREATE PROCEDURE JD_SP_CLIENTE_HISTORICO_ENDERECOINCLUIR(
    IN p_codhistorico INT, IN p_tipoendereco INT, IN p_cep VARCHAR(10), IN p_logradouro VARCHAR(200),
    IN p_numero VARCHAR(20), IN p_complemento VARCHAR(100), IN p_bairro VARCHAR(100), IN p_cidade VARCHAR(100),
    IN p_uf CHAR(2), IN p_latitude VARCHAR(30), IN p_longitude VARCHAR(30))
BEGIN
    INSERT INTO CLIENTE_HISTORICO_ENDERECO (CEHCODCLI, CEHTPEND, CEHCEP, CEHEND, CEHNREND, CEHCMPLTO,
        CEHBAIRRO, CEHCIDADE, CEHUF, CEHLATITUDE, CEHLONGITUDE)
    VALUES (p_codhistorico, p_tipoendereco, p_cep, p_logradouro, p_numero, p_complemento, p_bairro,
        p_cidade, p_uf, p_latitude, p_longitude);
END //

CREATE PROCEDURE JD_SP_CLIENTE_HISTORICO_TELEFONEINCLUIR(
    IN p_codhistorico INT, IN p_tipotelefone INT, IN p_ddd VARCHAR(5), IN p_fone VARCHAR(20), IN p_operadora INT)
BEGIN
    INSERT INTO CLIENTE_HISTORICO_TELEFONE (CTHCODCLI, CTHTPTEL, CTHDDD, CTHFONE, CTHOPERADORA)
    VALUES (p_codhistorico, p_tipotelefone, p_ddd, p_fone, p_operadora);
END //

-- 50 args: code first, no person type or CPF, the changing user last but the representative.
CREATE PROCEDURE JD_SP_CLIENTEALTERAR_V5(
    IN p_codcliente INT, IN p_nome VARCHAR(200), IN p_nomecartao VARCHAR(100), IN p_dtnasc DATETIME,
    IN p_rg VARCHAR(30), IN p_dtemissao DATETIME, IN p_localemissao VARCHAR(50), IN p_ufemissao CHAR(2),
    IN p_cidadenatal VARCHAR(100), IN p_ufnatal CHAR(2), IN p_sexo VARCHAR(10), IN p_estadocivil INT,
    IN p_tiporesidencia INT, IN p_temporesidencia VARCHAR(10), IN p_nomepai VARCHAR(200), IN p_nomemae VARCHAR(200),
    IN p_cnh CHAR(1), IN p_naturezaocupacao INT, IN p_empresa VARCHAR(200), IN p_dtadmissao DATETIME,
    IN p_codprofissao INT, IN p_cargo VARCHAR(100), IN p_cnpjempresa VARCHAR(20), IN p_renda DECIMAL(18,4),
    IN p_outrasrendas DECIMAL(18,4), IN p_nrbeneficio VARCHAR(30), IN p_nomeref1 VARCHAR(200),
    IN p_dddref1 VARCHAR(5), IN p_foneref1 VARCHAR(20), IN p_nomeref2 VARCHAR(200), IN p_dddref2 VARCHAR(5),
    IN p_foneref2 VARCHAR(20), IN p_tipoconta INT, IN p_banco VARCHAR(10), IN p_agencia VARCHAR(10),
    IN p_conta VARCHAR(20), IN p_contadv VARCHAR(5), IN p_conjnome VARCHAR(200), IN p_conjcpf VARCHAR(14),
    IN p_conjrg VARCHAR(30), IN p_conjdtnasc DATETIME, IN p_conjrenda DECIMAL(18,4), IN p_email VARCHAR(200),
    IN p_ramoatividade VARCHAR(100), IN p_tipoinstalacao INT, IN p_identmargem VARCHAR(50),
    IN p_mesanocc VARCHAR(10), IN p_usuario VARCHAR(50), IN p_cpfrepresentante VARCHAR(14),
    IN p_nomerepresentante VARCHAR(200))
BEGIN
    UPDATE CLIENTE SET CLNOMECLI = p_nome, CLNOMECARTAO = p_nomecartao, CLDTNASC = p_dtnasc, CLRG = p_rg,
        CLDTEMISS = p_dtemissao, CLRGLOCEMI = p_localemissao, CLRGUFEMI = p_ufemissao,
        CLNATUCID = p_cidadenatal, CLNATUUF = p_ufnatal, CLSEXO = FN_CLIENTE_SEXO(p_sexo),
        CLESTCIV = p_estadocivil, CLTPRESID = p_tiporesidencia, CLTEMPRESID = p_temporesidencia,
        CLNOMEPAI = p_nomepai, CLNOMEMAE = p_nomemae, CLCNH = p_cnh, CLNATOCUP = p_naturezaocupacao,
        CLEMPRESA = p_empresa, CLDTADMIS = p_dtadmissao, CLCODPROF = p_codprofissao, CLCARGO = p_cargo,
        CLCNPJEMP = p_cnpjempresa, CLRENDA = p_renda, CLRENDAOUT = p_outrasrendas, CLNRBENEF = p_nrbeneficio,
        CLREF1 = p_nomeref1, CLDDDREF1 = p_dddref1, CLFONEREF1 = p_foneref1, CLREF2 = p_nomeref2,
        CLDDDREF2 = p_dddref2, CLFONEREF2 = p_foneref2, CLTPCONTA = p_tipoconta, CLBCONR = p_banco,
        CLAGNR = p_agencia, CLCONTA = p_conta, CLCONTADV = p_contadv, CLCONJNOME = p_conjnome,
        CLCONJCPF = p_conjcpf, CLCONJRG = p_conjrg, CLCONJDTNASC = p_conjdtnasc, CLCONJRENDA = p_conjrenda,
        CLEMAIL = p_email, CLRAMOATIV = p_ramoatividade, CLTIPOINST = p_tipoinstalacao,
        CLIDENTMARG = p_identmargem, CLMESANOCC = p_mesanocc, CLUSUALT = p_usuario, CLDTALT = NOW(),
        CLCPFREPR = p_cpfrepresentante, CLNOMEREPR = p_nomerepresentante
    WHERE CLCODCLI = p_codcliente;
END //

-- Address type 0 = all of the client's addresses.
CREATE PROCEDURE JD_SP_CLIENTE_ENDERECOEXCLUIR_V2(IN p_codcliente INT, IN p_tipoendereco INT)
BEGIN
    DELETE FROM CLIENTE_ENDERECO
    WHERE CECODCLI = p_codcliente AND (p_tipoendereco = 0 OR CETPEND = p_tipoendereco);
END //

-- Phone type 0 = all of the client's phones.
CREATE PROCEDURE JD_SP_CLIENTE_TELEFONEEXCLUIR_V2(IN p_codcliente INT, IN p_tipotelefone INT)
BEGIN
    DELETE FROM CLIENTE_TELEFONE
    WHERE CTCODCLI = p_codcliente AND (p_tipotelefone = 0 OR CTTPTEL = p_tipotelefone);
END //

-- =========================================================================================
-- Partial updates
-- =========================================================================================

CREATE PROCEDURE JD_SP_CLIENTE_ATUALIZAR_DADOSBASICOS_V2(
    IN p_codcliente INT, IN p_nome VARCHAR(200), IN p_dtnasc DATETIME, IN p_sexo VARCHAR(10),
    IN p_nomepai VARCHAR(200), IN p_nomemae VARCHAR(200), IN p_usuario VARCHAR(50), IN p_data DATETIME)
BEGIN
    UPDATE CLIENTE SET CLNOMECLI = p_nome, CLDTNASC = p_dtnasc, CLSEXO = FN_CLIENTE_SEXO(p_sexo),
        CLNOMEPAI = p_nomepai, CLNOMEMAE = p_nomemae, CLUSUALT = p_usuario, CLDTALT = p_data
    WHERE CLCODCLI = p_codcliente;
END //

CREATE PROCEDURE JD_SP_CLIENTE_ATUALIZAR_DADOSBANCARIOS(
    IN p_codcliente INT, IN p_tipoconta INT, IN p_banco VARCHAR(10), IN p_agencia VARCHAR(10),
    IN p_conta VARCHAR(20), IN p_contadv VARCHAR(5), IN p_usuario VARCHAR(50), IN p_data DATETIME)
BEGIN
    UPDATE CLIENTE SET CLTPCONTA = p_tipoconta, CLBCONR = p_banco, CLAGNR = p_agencia, CLCONTA = p_conta,
        CLCONTADV = p_contadv, CLUSUALT = p_usuario, CLDTALT = p_data
    WHERE CLCODCLI = p_codcliente;
END //

-- =========================================================================================
-- Integration identifiers and geolocation
-- =========================================================================================

CREATE PROCEDURE JD_SP_CLIENTE_ATUALIZAR_IDEXT(IN p_codcliente INT, IN p_idexterno VARCHAR(100))
BEGIN
    UPDATE CLIENTE SET CLIDEXT = p_idexterno WHERE CLCODCLI = p_codcliente;
END //

CREATE PROCEDURE JD_SP_CLIENTE_ATUALIZAR_CHAVEEXT(IN p_codcliente INT, IN p_chaveexterna VARCHAR(100))
BEGIN
    UPDATE CLIENTE SET CLCHAVEEXT = p_chaveexterna WHERE CLCODCLI = p_codcliente;
END //

-- The address is the client's one with that CEP and number.
CREATE PROCEDURE JD_SP_CLIENTE_ENDERECO_ALTERAR_LATLGN(
    IN p_codcliente INT, IN p_cep VARCHAR(10), IN p_numero VARCHAR(20), IN p_latitude VARCHAR(30),
    IN p_longitude VARCHAR(30))
BEGIN
    UPDATE CLIENTE_ENDERECO SET CELATITUDE = p_latitude, CELONGITUDE = p_longitude
    WHERE CECODCLI = p_codcliente AND CECEP = p_cep AND CENREND = p_numero;
END //

-- The id the bank partner gave the client's address (all of the client's address rows).
CREATE PROCEDURE JD_SP_CLIENTE_ENDERECO_ATUALIZAR_ID_BMP_V1(IN p_codcliente INT, IN p_idendereco VARCHAR(100))
BEGIN
    UPDATE CLIENTE_ENDERECO SET CEIDBMP = p_idendereco WHERE CECODCLI = p_codcliente;
END //

-- =========================================================================================
-- Professions
-- =========================================================================================

CREATE PROCEDURE JD_SP_PROFISSAO_INCLUIR(IN p_codclasse INT, IN p_descricao VARCHAR(100), OUT p_codprofissao INT)
BEGIN
    INSERT INTO PROFISSAO (PFCODCLASSE, PFDESCRICAO) VALUES (p_codclasse, p_descricao);
    SET p_codprofissao = LAST_INSERT_ID();
END //

CREATE PROCEDURE JD_SP_PROFISSAO_CONSULTAR(IN p_codprofissao INT)
BEGIN
    SELECT PFCODPROF, PFDESCRICAO FROM PROFISSAO WHERE PFCODPROF = p_codprofissao;
END //

CREATE PROCEDURE JD_SP_PROFISSOES_LISTA(IN p_codclasse INT)
BEGIN
    SELECT PFCODPROF, PFDESCRICAO FROM PROFISSAO WHERE PFCODCLASSE = p_codclasse
    ORDER BY PFDESCRICAO, PFCODPROF;
END //

-- =========================================================================================
-- Registration validated for a proposal (only a proposal of that client)
-- =========================================================================================

CREATE PROCEDURE JD_SP_CLIENTE_VALIDAR_CADASTRO_V3(
    IN p_codcliente INT, IN p_nrproposta INT, IN p_codusuario INT, IN p_data DATETIME)
BEGIN
    INSERT INTO CLIENTE_VALIDACAO (CVCODCLI, CVNRPROP, CVCODUSU, CVDTVALID)
    SELECT P.PRCODCLI, P.PRNRPROP, p_codusuario, p_data FROM PROPOSTA P
    WHERE P.PRNRPROP = p_nrproposta AND P.PRCODCLI = p_codcliente
    ON DUPLICATE KEY UPDATE CVCODUSU = p_codusuario, CVDTVALID = p_data;
END //

-- =========================================================================================
-- Registration-update requests and the snapshot they point to
-- =========================================================================================

-- 8 args, [7] out = new request id.
CREATE PROCEDURE JD_SP_CLIENTE_ATUALIZACAO_INCLUIR(
    IN p_codcliente INT, IN p_codhistorico INT, IN p_nome VARCHAR(200), IN p_cpf VARCHAR(14),
    IN p_situacao VARCHAR(5), IN p_usuario VARCHAR(50), IN p_data DATETIME, OUT p_id INT)
BEGIN
    INSERT INTO CLIENTE_ATUALIZACAO (CACODCLI, CACODHCLI, CANOMECLI, CACPF, CASITCAD, CADTCAD, CAUSUCAD, CADTALT)
    VALUES (p_codcliente, p_codhistorico, p_nome, p_cpf, p_situacao, p_data, p_usuario, p_data);
    SET p_id = LAST_INSERT_ID();
END //

CREATE PROCEDURE JD_SP_CLIENTE_ATUALIZACAO_CONSULTAR(IN p_cpf VARCHAR(14), IN p_situacao VARCHAR(5))
BEGIN
    SELECT CAID, CACODCLI, CACODHCLI, CANOMECLI, CACPF, CADTCAD, CAUSUCAD, CADTALT, CAUSUALT, CASITCAD,
           CACODCLINOVO
    FROM CLIENTE_ATUALIZACAO WHERE CACPF = p_cpf AND CASITCAD = p_situacao
    ORDER BY CAID;
END //

CREATE PROCEDURE JD_SP_CLIENTE_ATUALIZACAO_STATUS(
    IN p_id INT, IN p_situacao VARCHAR(5), IN p_usuario VARCHAR(50), IN p_data DATETIME)
BEGIN
    UPDATE CLIENTE_ATUALIZACAO SET CASITCAD = p_situacao, CAUSUALT = p_usuario, CADTALT = p_data
    WHERE CAID = p_id;
END //

-- Copies the request's snapshot into the client (a new client when CACODCLI is 0), replaces
-- the client's addresses and phones with the snapshot's, and marks the request approved
-- ('APR') with the client that received the data in CACODCLINOVO.
CREATE PROCEDURE JD_SP_CLIENTE_ATUALIZACAO_APROVAR_V2(IN p_id INT, IN p_usuario VARCHAR(50), IN p_data DATETIME)
BEGIN
    DECLARE v_codcli INT;
    DECLARE v_codhist INT;

    SELECT CACODCLI, CACODHCLI INTO v_codcli, v_codhist FROM CLIENTE_ATUALIZACAO WHERE CAID = p_id;

    IF v_codhist IS NOT NULL THEN
        IF v_codcli IS NULL OR v_codcli = 0 THEN
            INSERT INTO CLIENTE (CLNOMECLI, CLTPFJ, CLCPF, CLDTNASC, CLUSUCAD, CLDTCAD)
            SELECT CHNOMECLI, CHTPFJ, CHCPF, CHDTNASC, p_usuario, p_data FROM CLIENTE_HISTORICO
            WHERE CHCODHCLI = v_codhist;
            SET v_codcli = LAST_INSERT_ID();
        END IF;

        UPDATE CLIENTE C JOIN CLIENTE_HISTORICO H ON H.CHCODHCLI = v_codhist
        SET C.CLNOMECLI = H.CHNOMECLI, C.CLNOMECARTAO = H.CHNOMECARTAO, C.CLTPFJ = H.CHTPFJ,
            C.CLCPF = H.CHCPF, C.CLDTNASC = H.CHDTNASC, C.CLRG = H.CHRG, C.CLDTEMISS = H.CHDTEMISS,
            C.CLRGLOCEMI = H.CHRGLOCEMI, C.CLRGUFEMI = H.CHRGUFEMI, C.CLNATUCID = H.CHNATUCID,
            C.CLNATUUF = H.CHNATUUF, C.CLSEXO = H.CHSEXO, C.CLESTCIV = H.CHESTCIV, C.CLTPRESID = H.CHTPRESID,
            C.CLTEMPRESID = H.CHTEMPRESID, C.CLNOMEPAI = H.CHNOMEPAI, C.CLNOMEMAE = H.CHNOMEMAE,
            C.CLCNH = H.CHCNH, C.CLNATOCUP = H.CHNATOCUP, C.CLEMPRESA = H.CHEMPRESA,
            C.CLDTADMIS = H.CHDTADMIS, C.CLCODPROF = H.CHCODPROF, C.CLCARGO = H.CHCARGO,
            C.CLCNPJEMP = H.CHCNPJEMP, C.CLRENDA = H.CHRENDA, C.CLRENDAOUT = H.CHRENDAOUT,
            C.CLNRBENEF = H.CHNRBENEF, C.CLIDENTMARG = H.CHIDENTMARG, C.CLMESANOCC = H.CHMESANOCC,
            C.CLREF1 = H.CHREF1, C.CLDDDREF1 = H.CHDDDREF1, C.CLFONEREF1 = H.CHFONEREF1,
            C.CLREF2 = H.CHREF2, C.CLDDDREF2 = H.CHDDDREF2, C.CLFONEREF2 = H.CHFONEREF2,
            C.CLTPCONTA = H.CHTPCONTA, C.CLBCONR = H.CHBCONR, C.CLAGNR = H.CHAGNR, C.CLCONTA = H.CHCONTA,
            C.CLCONTADV = H.CHCONTADV, C.CLCONJNOME = H.CHCONJNOME, C.CLCONJCPF = H.CHCONJCPF,
            C.CLCONJRG = H.CHCONJRG, C.CLCONJDTNASC = H.CHCONJDTNASC, C.CLCONJRENDA = H.CHCONJRENDA,
            C.CLEMAIL = H.CHEMAIL, C.CLRAMOATIV = H.CHRAMOATIV, C.CLTIPOINST = H.CHTIPOINST,
            C.CLCPFREPR = H.CHCPFREPR, C.CLNOMEREPR = H.CHNOMEREPR, C.CLUSUALT = p_usuario, C.CLDTALT = p_data
        WHERE C.CLCODCLI = v_codcli;

        DELETE FROM CLIENTE_ENDERECO WHERE CECODCLI = v_codcli;
        INSERT INTO CLIENTE_ENDERECO (CECODCLI, CETPEND, CECEP, CEEND, CENREND, CECMPLTO, CEBAIRRO, CECIDADE,
            CEUF, CELATITUDE, CELONGITUDE)
        SELECT v_codcli, CEHTPEND, CEHCEP, CEHEND, CEHNREND, CEHCMPLTO, CEHBAIRRO, CEHCIDADE, CEHUF,
            CEHLATITUDE, CEHLONGITUDE
        FROM CLIENTE_HISTORICO_ENDERECO WHERE CEHCODCLI = v_codhist;

        DELETE FROM CLIENTE_TELEFONE WHERE CTCODCLI = v_codcli;
        INSERT INTO CLIENTE_TELEFONE (CTCODCLI, CTTPTEL, CTDDD, CTFONE, CTOPERADORA)
        SELECT v_codcli, CTHTPTEL, CTHDDD, CTHFONE, CTHOPERADORA
        FROM CLIENTE_HISTORICO_TELEFONE WHERE CTHCODCLI = v_codhist;

        UPDATE CLIENTE_ATUALIZACAO SET CASITCAD = 'APR', CACODCLINOVO = v_codcli, CAUSUALT = p_usuario,
            CADTALT = p_data
        WHERE CAID = p_id;
    END IF;
END //

CREATE PROCEDURE JD_SP_CLIENTE_HISTORICO_CONSULTA_V3(IN p_codhistorico INT)
BEGIN
    SELECT H.* FROM CLIENTE_HISTORICO H WHERE H.CHCODHCLI = p_codhistorico;
END //

CREATE PROCEDURE JD_SP_CLIENTE_HISTORICO_ENDERECOCONSULTA(IN p_codhistorico INT)
BEGIN
    SELECT CEHTPEND, CEHCEP, CEHEND, CEHNREND, CEHCMPLTO, CEHBAIRRO, CEHCIDADE, CEHUF, CEHLATITUDE, CEHLONGITUDE
    FROM CLIENTE_HISTORICO_ENDERECO WHERE CEHCODCLI = p_codhistorico ORDER BY CEHTPEND;
END //

CREATE PROCEDURE JD_SP_CLIENTE_HISTORICO_TELEFONECONSULTA(IN p_codhistorico INT)
BEGIN
    SELECT CTHTPTEL, CTHDDD, CTHFONE, CTHOPERADORA
    FROM CLIENTE_HISTORICO_TELEFONE WHERE CTHCODCLI = p_codhistorico ORDER BY CTHTPTEL;
END //

-- =========================================================================================
-- Document records
-- =========================================================================================

CREATE PROCEDURE JD_SP_CLIENTE_DOCUMENTOS_CONSULTAR(IN p_cpf VARCHAR(14))
BEGIN
    SELECT CDIDARQ, CDCPF, CDNOMEARQ, CDEXTENSAO, CDTAMANHO, CDTIPODOC, CDUSUCAD, CDDTCAD, CDUSUALT, CDDTALT
    FROM CLIENTE_DOCUMENTOS WHERE CDCPF = p_cpf AND CDEXCLUIDO = 'N' ORDER BY CDIDARQ;
END //

CREATE PROCEDURE JD_SP_CLIENTE_DOCUMENTOS_CONSULTAR_TIPO(IN p_cpf VARCHAR(14), IN p_tipodocumento INT)
BEGIN
    SELECT CDIDARQ, CDCPF, CDNOMEARQ, CDEXTENSAO, CDTAMANHO, CDTIPODOC, CDUSUCAD, CDDTCAD, CDUSUALT, CDDTALT
    FROM CLIENTE_DOCUMENTOS WHERE CDCPF = p_cpf AND CDTIPODOC = p_tipodocumento AND CDEXCLUIDO = 'N'
    ORDER BY CDIDARQ;
END //

CREATE PROCEDURE JD_SP_CLIENTE_DOCUMENTOS_INCLUIR(
    IN p_cpf VARCHAR(14), IN p_nomearquivo VARCHAR(260), IN p_tipodocumento INT, IN p_extensao VARCHAR(10),
    IN p_tamanho INT, IN p_codusuario INT, IN p_data DATETIME)
BEGIN
    INSERT INTO CLIENTE_DOCUMENTOS (CDCPF, CDNOMEARQ, CDTIPODOC, CDEXTENSAO, CDTAMANHO, CDUSUCAD, CDDTCAD, CDDTALT)
    VALUES (p_cpf, p_nomearquivo, p_tipodocumento, p_extensao, p_tamanho, p_codusuario, p_data, p_data);
END //

CREATE PROCEDURE JD_SP_CLIENTE_DOCUMENTOS_EXCLUIR(IN p_idarquivo INT, IN p_codusuario INT, IN p_data DATETIME)
BEGIN
    UPDATE CLIENTE_DOCUMENTOS SET CDEXCLUIDO = 'S', CDUSUALT = p_codusuario, CDDTALT = p_data
    WHERE CDIDARQ = p_idarquivo;
END //

DELIMITER ;
