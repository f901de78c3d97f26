-- 85_relatorios.sql : the reports (DispatcherRelatorios / BoRelatorios). Each returns the data
-- set its procedure selects (the library reads no column by name), with readable column names.
-- Tables: 01_tabelas.sql, and GESTORA_MARGEM / VW_GESTORA_MARGEM of 30_empregador.sql.
--
-- VW_RL_PROPOSTA: one row per proposal with its client, hierarchy, employer, product, table
-- and current step (VW_PROPOSTA_ULTIMA of 60_proposta.sql). The proposals a login sees:
-- VW_PROPOSTA_USUARIO of 60_proposta.sql.
-- Parameter codes used below:
--   tipo de origem (TiposAcesso.ConverterTipoOrigem): M matriz, P promotora, G gerente,
--     L loja, E empregador, S sindicato;
--   status da origem: 0 all, 1 active origins ('S'), 2 inactive ones ('N');
--   tipo de data: 2 = the proposal's base date (PRDTBASE), otherwise its registration date;
--   valor liquido/solicitado: 1 = sums the net value (PRVLRLIQ), otherwise the requested one;
--   a code 0 or an empty text does not filter; date ranges take whole days.

CREATE VIEW VW_RL_PROPOSTA AS
SELECT P.PRNRPROP AS NumeroProposta, P.PRTPPROP AS TipoProposta, P.PRDTCAD AS DataCadastro,
       P.PRDTBASE AS DataBaseProposta, P.PRCODCLI AS CodigoCliente, C.CLCPF AS CPF, C.CLNOMECLI AS NomeCliente,
       P.PRCODMAT AS CodigoMatriz, M.MANOMEMAT AS Matriz, M.MAATIVO AS MatrizAtiva,
       P.PRCODPROM AS CodigoPromotora, PM.PRNOMEPROM AS Promotora, PM.PRATIVO AS PromotoraAtiva,
       P.PRCODGER AS CodigoGerente, G.GENOMEGER AS Gerente, G.GEATIVO AS GerenteAtivo,
       P.PRCODOPE AS CodigoOperador, O.OPNOMEOPE AS Operador,
       P.PRCODLOJA AS CodigoLoja, L.LONOMELOJA AS Loja, L.LOATIVO AS LojaAtiva,
       P.PRCODEMPR AS CodigoEmpregador, E.EMNOMEEMP AS Empregador, E.EMATIVO AS EmpregadorAtivo,
       E.EMCODCONV AS CodigoConvenio,
       P.PRCODSIND AS CodigoSindicato, S.SDNOMESIND AS Sindicato, S.SDATIVO AS SindicatoAtivo,
       P.PRCODPRD AS CodigoProduto, PD.PRNOMEPROD AS Produto, P.PRCODEST AS CodigoEsteira,
       P.PRIDTABFIN AS IdTabela, T.TFNOMETAB AS Tabela,
       P.PRVLRSOL AS ValorSolicitado, P.PRVLRLIQ AS ValorLiquido, P.PRVLRFIN AS ValorFinanciado,
       P.PRVLRPARC AS ValorParcela, P.PRQTDPARC AS QuantidadeParcelas, P.PRVLRCMSS AS ValorComissao,
       P.PRTXCLAM AS TaxaMensal, P.PRDT1VCTO AS PrimeiroVencimento, P.PRNROPER AS NumeroContrato,
       PE.PESITPROP AS Situacao, PE.PENRATIV AS Atividade, PE.PEDTSIT AS DataSituacao,
       P.PRUSUCAD AS CodigoUsuarioCadastro, U.USLOGIN AS UsuarioCadastro
FROM PROPOSTA P
LEFT JOIN CLIENTE C ON C.CLCODCLI = P.PRCODCLI
LEFT JOIN MATRIZ M ON M.MACODMAT = P.PRCODMAT
LEFT JOIN PROMOTORA PM ON PM.PRCODPROM = P.PRCODPROM
LEFT JOIN GERENTE G ON G.GECODGER = P.PRCODGER
LEFT JOIN OPERADOR O ON O.OPCODOPE = P.PRCODOPE
LEFT JOIN LOJA L ON L.LOCODLOJA = P.PRCODLOJA
LEFT JOIN EMPREGADOR E ON E.EMCODEMPR = P.PRCODEMPR
LEFT JOIN SINDICATO S ON S.SDCODSIND = P.PRCODSIND
LEFT JOIN PRODUTO PD ON PD.PRCODPROD = P.PRCODPRD
LEFT JOIN TABFIN T ON T.TFIDTAB = P.PRIDTABFIN
LEFT JOIN USUARIO U ON U.USCODUSU = P.PRUSUCAD
LEFT JOIN VW_PROPOSTA_ULTIMA PE ON PE.PENRPROP = P.PRNRPROP;

DELIMITER //

-- The statement of one proposal that the login sees; the client's acronym comes back as
-- SiglaCliente.
CREATE PROCEDURE JD_SP_RDL_DEMONSTRATIVOPROPOSTA_V12(
    IN p_nrprop INT, IN p_login VARCHAR(50), IN p_siglacliente VARCHAR(20))
BEGIN
    SELECT p_siglacliente AS SiglaCliente, V.*
    FROM VW_RL_PROPOSTA V
    JOIN VW_PROPOSTA_USUARIO A ON A.VPNRPROP = V.NumeroProposta AND A.VPUSLOGIN = p_login
    WHERE V.NumeroProposta = p_nrprop;
END //

-- Proposals registered in the range that the login sees.
CREATE PROCEDURE JD_SP_RDL_PROPOSTASCADASTRADAS_V5(
    IN p_login VARCHAR(50), IN p_dataini DATETIME, IN p_datafim DATETIME)
BEGIN
    SELECT V.NumeroProposta, V.DataCadastro, V.TipoProposta, V.CPF, V.NomeCliente, V.Promotora,
           V.Loja, V.Empregador, V.Produto, V.ValorSolicitado, V.ValorFinanciado, V.Situacao,
           V.UsuarioCadastro
    FROM VW_RL_PROPOSTA V
    JOIN VW_PROPOSTA_USUARIO A ON A.VPNRPROP = V.NumeroProposta AND A.VPUSLOGIN = p_login
    WHERE V.DataCadastro >= p_dataini AND V.DataCadastro < DATE_ADD(DATE(p_datafim), INTERVAL 1 DAY)
    ORDER BY V.NumeroProposta;
END //

-- The registered origins of one type that the login sees (code 0 = all of the type).
-- Employers and unions are seen through the login's promotora (PROMOTORA_EMPREGADOR; a
-- union through the employers it serves); a login without a promotora sees them all.
CREATE PROCEDURE JD_SP_RL_ORIGENSCADASTRADAS(
    IN p_login VARCHAR(50), IN p_tipoorigem CHAR(1), IN p_codorigem INT)
BEGIN
    IF p_tipoorigem = 'M' THEN
        SELECT 'M' AS TipoOrigem, M.MACODMAT AS Codigo, M.MANOMEMAT AS Nome, M.MACNPJ AS Documento,
               M.MACIDCOM AS Cidade, M.MAUFCOM AS UF, M.MAATIVO AS Ativo, M.MADTCAD AS DataCadastro
        FROM MATRIZ M JOIN USUARIO U ON U.USLOGIN = p_login
        WHERE (U.USCODMAT IS NULL OR U.USCODMAT = M.MACODMAT)
          AND U.USCODPROM IS NULL AND U.USCODGER IS NULL AND U.USCODOPE IS NULL AND U.USCODLOJA IS NULL
          AND (IFNULL(p_codorigem, 0) = 0 OR M.MACODMAT = p_codorigem)
        ORDER BY M.MACODMAT;
    ELSEIF p_tipoorigem = 'P' THEN
        SELECT 'P' AS TipoOrigem, P.PRCODPROM AS Codigo, P.PRNOMEPROM AS Nome, P.PRCNPJ AS Documento,
               P.PRCIDCOM AS Cidade, P.PRUFCOM AS UF, P.PRATIVO AS Ativo, P.PRDTCAD AS DataCadastro
        FROM PROMOTORA P JOIN USUARIO U ON U.USLOGIN = p_login
        WHERE (U.USCODMAT IS NULL OR U.USCODMAT = P.PRCODMAT)
          AND (U.USCODPROM IS NULL OR U.USCODPROM = P.PRCODPROM)
          AND U.USCODGER IS NULL AND U.USCODOPE IS NULL AND U.USCODLOJA IS NULL
          AND (IFNULL(p_codorigem, 0) = 0 OR P.PRCODPROM = p_codorigem)
        ORDER BY P.PRCODPROM;
    ELSEIF p_tipoorigem = 'G' THEN
        SELECT 'G' AS TipoOrigem, G.GECODGER AS Codigo, G.GENOMEGER AS Nome, G.GECPF AS Documento,
               G.GECIDCOM AS Cidade, G.GEUFCOM AS UF, G.GEATIVO AS Ativo, G.GEDTCAD AS DataCadastro
        FROM GERENTE G JOIN PROMOTORA P ON P.PRCODPROM = G.GECODPROM
        JOIN USUARIO U ON U.USLOGIN = p_login
        WHERE (U.USCODMAT IS NULL OR U.USCODMAT = P.PRCODMAT)
          AND (U.USCODPROM IS NULL OR U.USCODPROM = P.PRCODPROM)
          AND (U.USCODGER IS NULL OR U.USCODGER = G.GECODGER)
          AND U.USCODOPE IS NULL AND U.USCODLOJA IS NULL
          AND (IFNULL(p_codorigem, 0) = 0 OR G.GECODGER = p_codorigem)
        ORDER BY G.GECODGER;
    ELSEIF p_tipoorigem = 'L' THEN
        SELECT 'L' AS TipoOrigem, L.LOCODLOJA AS Codigo, L.LONOMELOJA AS Nome, L.LOCNPJ AS Documento,
               L.LOCIDCOM AS Cidade, L.LOUFCOM AS UF, L.LOATIVO AS Ativo, L.LODTCAD AS DataCadastro
        FROM LOJA L JOIN VW_LOJA_USUARIO A ON A.VULOCODLOJA = L.LOCODLOJA AND A.VUUSLOGIN = p_login
        WHERE (IFNULL(p_codorigem, 0) = 0 OR L.LOCODLOJA = p_codorigem)
        ORDER BY L.LOCODLOJA;
    ELSEIF p_tipoorigem = 'E' THEN
        SELECT 'E' AS TipoOrigem, E.EMCODEMPR AS Codigo, E.EMNOMEEMP AS Nome, E.EMCNPJ AS Documento,
               NULL AS Cidade, NULL AS UF, E.EMATIVO AS Ativo, E.EMDTCAD AS DataCadastro
        FROM EMPREGADOR E JOIN USUARIO U ON U.USLOGIN = p_login
        WHERE (U.USCODPROM IS NULL OR EXISTS (SELECT 1 FROM PROMOTORA_EMPREGADOR PE
                   WHERE PE.EPCODEMPR = E.EMCODEMPR AND PE.EPCODPROM = U.USCODPROM))
          AND (IFNULL(p_codorigem, 0) = 0 OR E.EMCODEMPR = p_codorigem)
        ORDER BY E.EMCODEMPR;
    ELSEIF p_tipoorigem = 'S' THEN
        SELECT 'S' AS TipoOrigem, S.SDCODSIND AS Codigo, S.SDNOMESIND AS Nome, S.SDCNPJ AS Documento,
               S.SDCIDCOM AS Cidade, S.SDUFCOM AS UF, S.SDATIVO AS Ativo, S.SDDTCAD AS DataCadastro
        FROM SINDICATO S JOIN USUARIO U ON U.USLOGIN = p_login
        WHERE (U.USCODPROM IS NULL OR EXISTS (SELECT 1 FROM SINDICATO_EMPREGADOR SE
                   JOIN PROMOTORA_EMPREGADOR PE ON PE.EPCODEMPR = SE.SECODEMPR
                   WHERE SE.SECODSIND = S.SDCODSIND AND PE.EPCODPROM = U.USCODPROM))
          AND (IFNULL(p_codorigem, 0) = 0 OR S.SDCODSIND = p_codorigem)
        ORDER BY S.SDCODSIND;
    END IF;
END //

-- Clients whose registration changed (CLDTALT) in the range, among the clients of the
-- proposals the login sees.
CREATE PROCEDURE JD_SP_RL_ATUALIZACAOCADASTRAL_CSV(
    IN p_login VARCHAR(50), IN p_dataini DATETIME, IN p_datafim DATETIME)
BEGIN
    SELECT C.CLCODCLI AS CodigoCliente, C.CLCPF AS CPF, C.CLNOMECLI AS NomeCliente,
           C.CLNRBENEF AS Matricula, C.CLEMAIL AS Email, C.CLDTALT AS DataAlteracao,
           C.CLUSUALT AS UsuarioAlteracao
    FROM CLIENTE C
    WHERE C.CLDTALT >= p_dataini AND C.CLDTALT < DATE_ADD(DATE(p_datafim), INTERVAL 1 DAY)
      AND EXISTS (SELECT 1 FROM PROPOSTA P
                  JOIN VW_PROPOSTA_USUARIO A ON A.VPNRPROP = P.PRNRPROP AND A.VPUSLOGIN = p_login
                  WHERE P.PRCODCLI = C.CLCODCLI)
    ORDER BY C.CLDTALT, C.CLCODCLI;
END //

-- Production per origin of the type asked (count and sum of the chosen value).
CREATE PROCEDURE JD_SP_RL_PRODUCAO_V13(
    IN p_login VARCHAR(50), IN p_tipoorigem CHAR(1), IN p_codorigem INT, IN p_statusorigem INT,
    IN p_dataini DATETIME, IN p_datafim DATETIME, IN p_tpdata INT, IN p_vlrliqsol INT)
BEGIN
    SELECT X.CodigoOrigem, X.NomeOrigem, COUNT(*) AS Quantidade, SUM(X.Valor) AS ValorTotal
    FROM (
        SELECT CASE p_tipoorigem WHEN 'M' THEN V.CodigoMatriz WHEN 'P' THEN V.CodigoPromotora
                   WHEN 'G' THEN V.CodigoGerente WHEN 'L' THEN V.CodigoLoja
                   WHEN 'E' THEN V.CodigoEmpregador WHEN 'S' THEN V.CodigoSindicato END AS CodigoOrigem,
               CASE p_tipoorigem WHEN 'M' THEN V.Matriz WHEN 'P' THEN V.Promotora
                   WHEN 'G' THEN V.Gerente WHEN 'L' THEN V.Loja
                   WHEN 'E' THEN V.Empregador WHEN 'S' THEN V.Sindicato END AS NomeOrigem,
               CASE p_tipoorigem WHEN 'M' THEN V.MatrizAtiva WHEN 'P' THEN V.PromotoraAtiva
                   WHEN 'G' THEN V.GerenteAtivo WHEN 'L' THEN V.LojaAtiva
                   WHEN 'E' THEN V.EmpregadorAtivo WHEN 'S' THEN V.SindicatoAtivo END AS AtivoOrigem,
               IF(p_tpdata = 2, V.DataBaseProposta, V.DataCadastro) AS DataFiltro,
               IF(p_vlrliqsol = 1, V.ValorLiquido, V.ValorSolicitado) AS Valor
        FROM VW_RL_PROPOSTA V
        JOIN VW_PROPOSTA_USUARIO A ON A.VPNRPROP = V.NumeroProposta AND A.VPUSLOGIN = p_login
    ) X
    WHERE X.DataFiltro >= p_dataini AND X.DataFiltro < DATE_ADD(DATE(p_datafim), INTERVAL 1 DAY)
      AND (IFNULL(p_codorigem, 0) = 0 OR X.CodigoOrigem = p_codorigem)
      AND (IFNULL(p_statusorigem, 0) = 0 OR X.AtivoOrigem = IF(p_statusorigem = 1, 'S', 'N'))
    GROUP BY X.CodigoOrigem, X.NomeOrigem
    ORDER BY X.NomeOrigem, X.CodigoOrigem;
END //

-- The proposals behind the production report, one row each, with an employer filter.
CREATE PROCEDURE JD_SP_RL_PRODUCAOANALITICO_V22(
    IN p_login VARCHAR(50), IN p_tipoorigem CHAR(1), IN p_codorigem INT, IN p_statusorigem INT,
    IN p_codempr INT, IN p_dataini DATETIME, IN p_datafim DATETIME, IN p_tpdata INT)
BEGIN
    SELECT V.NumeroProposta, V.DataCadastro, V.DataBaseProposta, V.TipoProposta, V.CPF, V.NomeCliente,
           V.Matriz, V.Promotora, V.Gerente, V.Loja, V.Empregador, V.Produto, V.Tabela,
           V.ValorSolicitado, V.ValorLiquido, V.ValorFinanciado, V.ValorParcela,
           V.QuantidadeParcelas, V.Situacao, V.UsuarioCadastro
    FROM VW_RL_PROPOSTA V
    JOIN VW_PROPOSTA_USUARIO A ON A.VPNRPROP = V.NumeroProposta AND A.VPUSLOGIN = p_login
    WHERE IF(p_tpdata = 2, V.DataBaseProposta, V.DataCadastro) >= p_dataini
      AND IF(p_tpdata = 2, V.DataBaseProposta, V.DataCadastro) < DATE_ADD(DATE(p_datafim), INTERVAL 1 DAY)
      AND (IFNULL(p_codorigem, 0) = 0 OR p_codorigem =
            CASE p_tipoorigem WHEN 'M' THEN V.CodigoMatriz WHEN 'P' THEN V.CodigoPromotora
                WHEN 'G' THEN V.CodigoGerente WHEN 'L' THEN V.CodigoLoja
                WHEN 'E' THEN V.CodigoEmpregador WHEN 'S' THEN V.CodigoSindicato END)
      AND (IFNULL(p_statusorigem, 0) = 0 OR IF(p_statusorigem = 1, 'S', 'N') =
            CASE p_tipoorigem WHEN 'M' THEN V.MatrizAtiva WHEN 'P' THEN V.PromotoraAtiva
                WHEN 'G' THEN V.GerenteAtivo WHEN 'L' THEN V.LojaAtiva
                WHEN 'E' THEN V.EmpregadorAtivo WHEN 'S' THEN V.SindicatoAtivo END)
      AND (IFNULL(p_codempr, 0) = 0 OR V.CodigoEmpregador = p_codempr)
    ORDER BY V.NumeroProposta;
END //

-- The analytic rows for CSV, by matriz (its status is the origin status).
CREATE PROCEDURE JD_SP_RL_PRODUCAOANALITICO_CSV_V24(
    IN p_login VARCHAR(50), IN p_codmatriz INT, IN p_statusorigem INT, IN p_codempr INT,
    IN p_dataini DATETIME, IN p_datafim DATETIME, IN p_tpdata INT)
BEGIN
    SELECT V.NumeroProposta, V.DataCadastro, V.DataBaseProposta, V.TipoProposta, V.CPF, V.NomeCliente,
           V.Matriz, V.Promotora, V.Gerente, V.Operador, V.Loja, V.Empregador, V.CodigoConvenio,
           V.Produto, V.Tabela, V.ValorSolicitado, V.ValorLiquido, V.ValorFinanciado,
           V.ValorParcela, V.QuantidadeParcelas, V.TaxaMensal, V.NumeroContrato, V.Situacao,
           V.DataSituacao, V.UsuarioCadastro
    FROM VW_RL_PROPOSTA V
    JOIN VW_PROPOSTA_USUARIO A ON A.VPNRPROP = V.NumeroProposta AND A.VPUSLOGIN = p_login
    WHERE IF(p_tpdata = 2, V.DataBaseProposta, V.DataCadastro) >= p_dataini
      AND IF(p_tpdata = 2, V.DataBaseProposta, V.DataCadastro) < DATE_ADD(DATE(p_datafim), INTERVAL 1 DAY)
      AND (IFNULL(p_codmatriz, 0) = 0 OR V.CodigoMatriz = p_codmatriz)
      AND (IFNULL(p_statusorigem, 0) = 0 OR V.MatrizAtiva = IF(p_statusorigem = 1, 'S', 'N'))
      AND (IFNULL(p_codempr, 0) = 0 OR V.CodigoEmpregador = p_codempr)
    ORDER BY V.NumeroProposta;
END //

-- Production per workflow activity (the proposals' current step). p_atividade is a
-- comma list of activity numbers ('' = all).
CREATE PROCEDURE JD_SP_RL_PRODUCAOATIVIDADE_V5(
    IN p_login VARCHAR(50), IN p_codempr INT, IN p_codpromotora INT, IN p_esteira INT,
    IN p_atividade VARCHAR(500), IN p_dataini DATETIME, IN p_datafim DATETIME, IN p_vlrliqsol INT)
BEGIN
    SELECT V.CodigoEsteira, ES.EMNOMEEST AS Esteira, V.Atividade, EA.ETDESCRICAO AS DescricaoAtividade,
           COUNT(*) AS Quantidade, SUM(IF(p_vlrliqsol = 1, V.ValorLiquido, V.ValorSolicitado)) AS ValorTotal
    FROM VW_RL_PROPOSTA V
    JOIN VW_PROPOSTA_USUARIO A ON A.VPNRPROP = V.NumeroProposta AND A.VPUSLOGIN = p_login
    LEFT JOIN ESTEIRA ES ON ES.EMCODEST = V.CodigoEsteira
    LEFT JOIN ESTEIRA_ATIVIDADE EA ON EA.ETCODEST = V.CodigoEsteira AND EA.ETNRATIV = V.Atividade
    WHERE V.DataCadastro >= p_dataini AND V.DataCadastro < DATE_ADD(DATE(p_datafim), INTERVAL 1 DAY)
      AND V.Atividade IS NOT NULL
      AND (IFNULL(p_codempr, 0) = 0 OR V.CodigoEmpregador = p_codempr)
      AND (IFNULL(p_codpromotora, 0) = 0 OR V.CodigoPromotora = p_codpromotora)
      AND (IFNULL(p_esteira, 0) = 0 OR V.CodigoEsteira = p_esteira)
      AND (IFNULL(p_atividade, '') = '' OR FIND_IN_SET(V.Atividade, REPLACE(p_atividade, ' ', '')) > 0)
    GROUP BY V.CodigoEsteira, ES.EMNOMEEST, V.Atividade, EA.ETDESCRICAO
    ORDER BY V.CodigoEsteira, V.Atividade;
END //

-- Commissions of the proposals registered in the range that the login sees. User 0 = all
-- (else PRUSUCAD); employers: a comma list of codes, NULL = all. Report type 'S' gives one
-- row per promotora, any other one row per proposal.
CREATE PROCEDURE JD_SP_RL_COMISSOES_V16(
    IN p_login VARCHAR(50), IN p_dataini DATETIME, IN p_datafim DATETIME, IN p_codmatriz INT,
    IN p_codpromotora INT, IN p_usucad INT, IN p_tiporelatorio VARCHAR(10), IN p_empregadores VARCHAR(4000))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS TMP_RL_COMISSOES;
    CREATE TEMPORARY TABLE TMP_RL_COMISSOES AS
    SELECT V.NumeroProposta, V.DataCadastro, V.CPF, V.NomeCliente, V.CodigoMatriz, V.Matriz,
           V.CodigoPromotora, V.Promotora, V.Loja, V.CodigoEmpregador, V.Empregador, V.Produto,
           V.ValorSolicitado, V.ValorFinanciado, V.ValorComissao, V.Situacao, V.UsuarioCadastro
    FROM VW_RL_PROPOSTA V
    JOIN VW_PROPOSTA_USUARIO A ON A.VPNRPROP = V.NumeroProposta AND A.VPUSLOGIN = p_login
    WHERE V.DataCadastro >= p_dataini AND V.DataCadastro < DATE_ADD(DATE(p_datafim), INTERVAL 1 DAY)
      AND (IFNULL(p_codmatriz, 0) = 0 OR V.CodigoMatriz = p_codmatriz)
      AND (IFNULL(p_codpromotora, 0) = 0 OR V.CodigoPromotora = p_codpromotora)
      AND (IFNULL(p_usucad, 0) = 0 OR V.CodigoUsuarioCadastro = p_usucad)
      AND (p_empregadores IS NULL OR FIND_IN_SET(V.CodigoEmpregador, REPLACE(p_empregadores, ' ', '')) > 0);

    IF p_tiporelatorio = 'S' THEN
        SELECT CodigoPromotora, Promotora, COUNT(*) AS Quantidade,
               SUM(ValorFinanciado) AS ValorFinanciado, SUM(ValorComissao) AS ValorComissao
        FROM TMP_RL_COMISSOES GROUP BY CodigoPromotora, Promotora ORDER BY Promotora, CodigoPromotora;
    ELSE
        SELECT * FROM TMP_RL_COMISSOES ORDER BY NumeroProposta;
    END IF;
    DROP TEMPORARY TABLE TMP_RL_COMISSOES;
END //

-- Active financing tables in force on the date, offered to the promotora and to the
-- employer (TABFIN_PROMOTORA / TABFIN_EMPREGADOR).
CREATE PROCEDURE JD_SP_RL_TABELA_FINANCIAMENTO_V5(
    IN p_datareferencia DATETIME, IN p_codpromotora INT, IN p_codempr INT)
BEGIN
    SELECT T.TFIDTAB AS IdTabela, T.TFCODTAB AS CodigoTabela, T.TFNOMETAB AS NomeTabela,
           T.TFDTVIGINI AS VigenciaInicio, T.TFDTVIGFIM AS VigenciaFim, T.TFNRCESS AS NumeroCessao,
           T.TFOBSERVACAO AS Observacao
    FROM TABFIN T
    WHERE T.TFATIVO = 'S'
      AND DATE(T.TFDTVIGINI) <= DATE(p_datareferencia) AND DATE(T.TFDTVIGFIM) >= DATE(p_datareferencia)
      AND (IFNULL(p_codpromotora, 0) = 0 OR EXISTS (SELECT 1 FROM TABFIN_PROMOTORA TP
               WHERE TP.TPRIDTAB = T.TFIDTAB AND TP.TPRCODPROM = p_codpromotora))
      AND (IFNULL(p_codempr, 0) = 0 OR EXISTS (SELECT 1 FROM TABFIN_EMPREGADOR TE
               WHERE TE.TEIDTAB = T.TFIDTAB AND TE.TECODEMPR = p_codempr))
    ORDER BY T.TFNOMETAB, T.TFIDTAB;
END //

-- Proposals registered up to the reference date, in a current status ('' = all), of
-- the employers with the agreement code ('' = all).
CREATE PROCEDURE JD_SP_RL_LESTE_ANALITICO_V19(
    IN p_datareferencia DATETIME, IN p_sitprop VARCHAR(10), IN p_codconv VARCHAR(20))
BEGIN
    SELECT V.NumeroProposta, V.DataCadastro, V.CPF, V.NomeCliente, V.CodigoConvenio, V.Empregador,
           V.Produto, V.NumeroContrato, V.ValorSolicitado, V.ValorFinanciado, V.ValorParcela,
           V.QuantidadeParcelas, V.PrimeiroVencimento, V.Situacao, V.DataSituacao
    FROM VW_RL_PROPOSTA V
    WHERE V.DataCadastro < DATE_ADD(DATE(p_datareferencia), INTERVAL 1 DAY)
      AND (IFNULL(p_sitprop, '') = '' OR V.Situacao = p_sitprop)
      AND (IFNULL(p_codconv, '') = '' OR V.CodigoConvenio = p_codconv)
    ORDER BY V.NumeroProposta;
END //

-- Margin-processor requests in the range; processor and service type NULL = all (they
-- arrive as the enums' numbers), promotora 0 = all.
CREATE PROCEDURE JD_SP_RL_GESTORA_MARGEM_CONSULTAR_V2(
    IN p_dataini DATETIME, IN p_datafim DATETIME, IN p_gestora INT, IN p_codpromotora INT,
    IN p_tiposervico INT)
BEGIN
    SELECT G.GMID AS Id, G.GMDTREQ AS DataRequisicao, G.GMLOGIN AS Login, G.GMSERVCPF AS CPF,
           G.GMSERVMATRI AS Matricula, V.GMGESTORA AS Gestora, V.GMTIPOSERVICO AS TipoServico,
           G.GMMARGEM AS Margem, G.GMTIPOMARGEM AS TipoMargem, G.GMCODPROM AS CodigoPromotora,
           P.PRNOMEPROM AS Promotora, G.GMCODEMPR AS CodigoEmpregador, E.EMNOMEEMP AS Empregador,
           G.GMSTATUSREQ AS Sucesso, G.GMIDERRO AS IdErro, G.GMSTATUSMARGEM AS StatusMargem
    FROM GESTORA_MARGEM G
    JOIN VW_GESTORA_MARGEM V ON V.GMID = G.GMID
    LEFT JOIN PROMOTORA P ON P.PRCODPROM = G.GMCODPROM
    LEFT JOIN EMPREGADOR E ON E.EMCODEMPR = G.GMCODEMPR
    WHERE G.GMDTREQ >= p_dataini AND G.GMDTREQ < DATE_ADD(DATE(p_datafim), INTERVAL 1 DAY)
      AND (p_gestora IS NULL OR G.GMGESTORA = p_gestora)
      AND (IFNULL(p_codpromotora, 0) = 0 OR G.GMCODPROM = p_codpromotora)
      AND (p_tiposervico IS NULL OR G.GMTIPOSERVICO = p_tiposervico)
    ORDER BY G.GMDTREQ, G.GMID;
END //

DELIMITER ;
