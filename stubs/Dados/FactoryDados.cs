// Stand-in for the maker's TELVOVIO.Dados library: the factory of the data access (written from this project's callers).
using System;

namespace TELVOVIO.Dados
{
    /// <summary>
    /// Cria o acesso a dados de uma fonte de dados. O nome da fonte (ex.: "BPOCARTAO") é
    /// resolvido para a string de conexão pela variável de ambiente de mesmo nome.
    /// </summary>
    public static class FactoryDados
    {
        #region => Criação

        /// <summary>
        /// Acesso a dados da fonte pNomeUDL.
        /// </summary>
        public static IDALDados CreateDALDados(string pNomeUDL)
        {
            return new DALDadosMariaDB(ObterStringConexao(pNomeUDL, null));
        }

        /// <summary>
        /// Acesso a dados da fonte pNomeUDL para a instalação pCodInstalacao: usa a variável
        /// "NOME_CODINSTALACAO" quando existe, senão a variável "NOME".
        /// </summary>
        public static IDALDados CreateDALDados(string pNomeUDL, string pCodInstalacao)
        {
            return new DALDadosMariaDB(ObterStringConexao(pNomeUDL, pCodInstalacao));
        }

        /// <summary>
        /// Acesso a dados do sistema pNomeSistema (resolvido como o nome da fonte). Usuário e
        /// senha vêm da própria string de conexão.
        /// </summary>
        public static IDALDados CreateDALDados(string pNomeSistema, string pTipoRecuperacaoUsuarioSenha, string pCodigoBackOffice, tpBaseConexao pTpBase)
        {
            return new DALDadosMariaDB(ObterStringConexao(pNomeSistema, null));
        }

        #endregion

        #region => Apoio

        /// <summary>
        /// Lê a string de conexão da variável de ambiente com o nome da fonte de dados.
        /// </summary>
        internal static string ObterStringConexao(string pNome, string pSufixo)
        {
            if (String.IsNullOrWhiteSpace(pNome))
                throw new ArgumentException("Nome da fonte de dados não informado.", "pNome");

            string lValor = null;
            if (!String.IsNullOrWhiteSpace(pSufixo))
                lValor = Environment.GetEnvironmentVariable(pNome + "_" + pSufixo);
            if (String.IsNullOrWhiteSpace(lValor))
                lValor = Environment.GetEnvironmentVariable(pNome);
            if (String.IsNullOrWhiteSpace(lValor))
                lValor = Environment.GetEnvironmentVariable(pNome.ToUpperInvariant());
            if (String.IsNullOrWhiteSpace(lValor))
                throw new InvalidOperationException("Fonte de dados '" + pNome + "' não configurada: defina a variável de ambiente " + pNome + " com a string de conexão do banco.");

            return lValor;
        }

        #endregion
    }
}
