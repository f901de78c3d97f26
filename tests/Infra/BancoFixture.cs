using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using MySqlConnector;
using Xunit;

namespace TELVOVIO.BPOCartao.Tests.Infra
{
    /// <summary>
    /// Coleção dos testes que usam o banco: a fixture roda uma vez por execução e os testes
    /// da coleção rodam um de cada vez.
    /// </summary>
    [CollectionDefinition(BancoFixture.COLECAO)]
    public class BancoCollection : ICollectionFixture<BancoFixture>
    {
    }

    /// <summary>
    /// Cria um banco novo no MariaDB, carrega db/*.sql em ordem de nome (pelo cliente
    /// "mariadb") e aponta a fonte de dados BPOCARTAO para ele.
    /// Variáveis de ambiente (com os padrões desta máquina): BPOCARTAO_DB_HOST (127.0.0.1),
    /// BPOCARTAO_DB_PORT (3306), BPOCARTAO_DB_USER (bpo), BPOCARTAO_DB_PASSWORD (bpo),
    /// BPOCARTAO_DB (bpocartao_test), BPOCARTAO_DB_DIR (a pasta db/ do repositório),
    /// MARIADB_CLIENT (mariadb, ou mysql quando não houver).
    /// </summary>
    public class BancoFixture
    {
        public const string COLECAO = "Banco";

        /// <summary>
        /// Nome da fonte de dados que o FactoryDados resolve pela variável de ambiente.
        /// </summary>
        public const string FONTE_DADOS = "BPOCARTAO";

        public string Host { get; private set; }
        public int Porta { get; private set; }
        public string Usuario { get; private set; }
        public string Senha { get; private set; }
        public string NomeBanco { get; private set; }
        public string PastaDb { get; private set; }

        /// <summary>
        /// String de conexão do banco de teste (também posta em BPOCARTAO).
        /// </summary>
        public string StringConexao { get; private set; }

        public BancoFixture()
        {
            Host = Variavel("BPOCARTAO_DB_HOST", "127.0.0.1");
            Porta = Convert.ToInt32(Variavel("BPOCARTAO_DB_PORT", "3306"));
            Usuario = Variavel("BPOCARTAO_DB_USER", "bpo");
            Senha = Variavel("BPOCARTAO_DB_PASSWORD", "bpo");
            NomeBanco = Variavel("BPOCARTAO_DB", "bpocartao_test");
            PastaDb = Variavel("BPOCARTAO_DB_DIR", null) ?? LocalizarPastaDb();

            if (!System.Text.RegularExpressions.Regex.IsMatch(NomeBanco, "^[A-Za-z0-9_]+$"))
                throw new InvalidOperationException("BPOCARTAO_DB deve ter só letras, dígitos e '_': " + NomeBanco);

            MySqlConnectionStringBuilder lBuilder = new MySqlConnectionStringBuilder();
            lBuilder.Server = Host;
            lBuilder.Port = (uint)Porta;
            lBuilder.UserID = Usuario;
            lBuilder.Password = Senha;
            lBuilder.ConvertZeroDateTime = true;
            lBuilder.CharacterSet = "utf8mb4";

            using (MySqlConnection lConexao = new MySqlConnection(lBuilder.ConnectionString))
            {
                lConexao.Open();
                using (MySqlCommand lCmd = lConexao.CreateCommand())
                {
                    lCmd.CommandText = "DROP DATABASE IF EXISTS `" + NomeBanco + "`; " +
                                       "CREATE DATABASE `" + NomeBanco + "` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;";
                    lCmd.ExecuteNonQuery();
                }
            }

            foreach (string lArquivo in Directory.GetFiles(PastaDb, "*.sql").OrderBy(a => Path.GetFileName(a), StringComparer.Ordinal))
                CarregarArquivo(lArquivo);

            lBuilder.Database = NomeBanco;
            StringConexao = lBuilder.ConnectionString;
            Environment.SetEnvironmentVariable(FONTE_DADOS, StringConexao);
        }

        #region => Apoio para os testes

        /// <summary>
        /// Executa um comando SQL no banco de teste (parâmetros @nome = valor, aos pares).
        /// </summary>
        public int Executar(string pSql, params object[] pNomesValores)
        {
            using (MySqlConnection lConexao = new MySqlConnection(StringConexao))
            using (MySqlCommand lCmd = CriarComando(lConexao, pSql, pNomesValores))
            {
                lConexao.Open();
                return lCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Primeira coluna da primeira linha de uma consulta no banco de teste.
        /// </summary>
        public object ConsultarValor(string pSql, params object[] pNomesValores)
        {
            using (MySqlConnection lConexao = new MySqlConnection(StringConexao))
            using (MySqlCommand lCmd = CriarComando(lConexao, pSql, pNomesValores))
            {
                lConexao.Open();
                return lCmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Executa um INSERT no banco de teste e devolve o código gerado (LAST_INSERT_ID).
        /// </summary>
        public int Inserir(string pSql, params object[] pNomesValores)
        {
            return Convert.ToInt32(ConsultarValor(pSql + "; SELECT LAST_INSERT_ID();", pNomesValores));
        }

        /// <summary>
        /// Resultado de uma consulta no banco de teste.
        /// </summary>
        public DataTable Consultar(string pSql, params object[] pNomesValores)
        {
            using (MySqlConnection lConexao = new MySqlConnection(StringConexao))
            using (MySqlCommand lCmd = CriarComando(lConexao, pSql, pNomesValores))
            {
                lConexao.Open();
                DataTable lTabela = new DataTable();
                using (MySqlDataReader lDr = lCmd.ExecuteReader())
                    lTabela.Load(lDr);
                return lTabela;
            }
        }

        private static MySqlCommand CriarComando(MySqlConnection pConexao, string pSql, object[] pNomesValores)
        {
            MySqlCommand lCmd = new MySqlCommand(pSql, pConexao);
            object[] lPares = pNomesValores ?? new object[0];
            if (lPares.Length % 2 != 0)
                throw new ArgumentException("Parâmetros vão aos pares: nome, valor.");
            for (int i = 0; i < lPares.Length; i += 2)
                lCmd.Parameters.AddWithValue(Convert.ToString(lPares[i]), lPares[i + 1] ?? DBNull.Value);
            return lCmd;
        }

        #endregion

        #region => Carga do banco

        /// <summary>
        /// Passa o arquivo ao cliente de linha de comando (aceita os blocos DELIMITER).
        /// </summary>
        private void CarregarArquivo(string pArquivo)
        {
            ProcessStartInfo lInfo = new ProcessStartInfo(LocalizarCliente());
            foreach (string lArg in new[] {
                "--protocol=TCP", "--host=" + Host, "--port=" + Porta, "--user=" + Usuario,
                "--default-character-set=utf8mb4", "--batch", "--database=" + NomeBanco })
                lInfo.ArgumentList.Add(lArg);
            lInfo.Environment["MYSQL_PWD"] = Senha;
            lInfo.RedirectStandardInput = true;
            lInfo.RedirectStandardOutput = true;
            lInfo.RedirectStandardError = true;
            lInfo.UseShellExecute = false;

            using (Process lProcesso = Process.Start(lInfo))
            {
                System.Threading.Tasks.Task<string> lSaida = lProcesso.StandardOutput.ReadToEndAsync();
                System.Threading.Tasks.Task<string> lErro = lProcesso.StandardError.ReadToEndAsync();
                lProcesso.StandardInput.Write(File.ReadAllText(pArquivo));
                lProcesso.StandardInput.Close();
                lProcesso.WaitForExit();
                if (lProcesso.ExitCode != 0)
                    throw new InvalidOperationException("Falha ao carregar " + pArquivo + " (código " + lProcesso.ExitCode + "): " + lErro.Result + lSaida.Result);
            }
        }

        private static string LocalizarCliente()
        {
            string lCliente = Variavel("MARIADB_CLIENT", null);
            if (lCliente != null)
                return lCliente;

            string[] lPastas = (Environment.GetEnvironmentVariable("PATH") ?? String.Empty).Split(Path.PathSeparator);
            foreach (string lNome in new[] { "mariadb", "mysql" })
                foreach (string lPasta in lPastas)
                    if (lPasta.Length > 0 && File.Exists(Path.Combine(lPasta, lNome)))
                        return Path.Combine(lPasta, lNome);

            throw new InvalidOperationException("Cliente 'mariadb' não encontrado no PATH (instale mariadb-client ou defina MARIADB_CLIENT).");
        }

        /// <summary>
        /// Sobe a partir da pasta dos binários do teste até a raiz do repositório (a que tem
        /// src/TELVOVIO.BPOCartao.csproj) e devolve a pasta db/ dela.
        /// </summary>
        private static string LocalizarPastaDb()
        {
            DirectoryInfo lPasta = new DirectoryInfo(AppContext.BaseDirectory);
            while (lPasta != null)
            {
                if (File.Exists(Path.Combine(lPasta.FullName, "src", "TELVOVIO.BPOCartao.csproj")))
                {
                    string lDb = Path.Combine(lPasta.FullName, "db");
                    if (Directory.Exists(lDb))
                        return lDb;
                    break;
                }
                lPasta = lPasta.Parent;
            }
            throw new InvalidOperationException("Pasta db/ do repositório não encontrada a partir de " + AppContext.BaseDirectory + " (defina BPOCARTAO_DB_DIR).");
        }

        private static string Variavel(string pNome, string pPadrao)
        {
            string lValor = Environment.GetEnvironmentVariable(pNome);
            return String.IsNullOrEmpty(lValor) ? pPadrao : lValor;
        }

        #endregion
    }
}
