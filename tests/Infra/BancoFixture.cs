using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using MySqlConnector;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using Xunit;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using static TELVOVIO.BPOPadrao.DML.Tipos;
using TipoPessoa = TELVOVIO.BPOPadrao.DML.Tipos.TipoPessoa;
using TipoConta = TELVOVIO.BPOPadrao.DML.Tipos.TipoConta;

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
            fAtual = this;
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

        #region => Apoio comum dos testes

        // Os apoios estáticos abaixo gravam no banco desta execução; os testes os chamam sem
        // qualificar, com "using static TELVOVIO.BPOCartao.Tests.Infra.BancoFixture;".
        private static BancoFixture fAtual;
        private static int fContador;

        /// <summary>
        /// Texto único na execução (contador e oito dígitos hexadecimais maiúsculos), para nomes,
        /// logins e códigos.
        /// </summary>
        public static string Unico()
        {
            return Interlocked.Increment(ref fContador) + "_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        }

        /// <summary>
        /// Usuário novo limitado a um nível da hierarquia (pColuna = USCODMAT, USCODPROM, USCODGER,
        /// USCODOPE ou USCODLOJA); devolve o login.
        /// </summary>
        public static string CriarUsuario(string pColuna, int pCodigo)
        {
            string lLogin = "u" + Unico();
            fAtual.Executar("INSERT INTO USUARIO (USLOGIN, " + pColuna + ") VALUES (@l, @c)", "@l", lLogin, "@c", pCodigo);
            return lLogin;
        }

        /// <summary>
        /// Produto de cartão com nome único; ver IncluirProduto(string, Action).
        /// </summary>
        public static int IncluirProduto(Action<Produto> pAjuste = null)
        {
            return IncluirProduto("PRD K " + Unico(), pAjuste);
        }

        /// <summary>
        /// Inclui pelo BoProduto um cartão consignado, ajustado por pAjuste, e devolve o código
        /// gravado. Idade 18 a 80, operação mínima 500,00; 30% compras e 70% saque complementar
        /// (saque de 100,00 a 9000,00); faixas do cartão até 60 (fator 20, máx. 5000,00) e até 81
        /// (fator 10, máx. 2000,00); faixas do saque até 50 (máx. 2000,00) e até 70 (máx.
        /// 8000,00); saque pelo RMC, idade na data base (hoje), corte às 23:59; seguro de 15,00
        /// nas compras.
        /// </summary>
        public static int IncluirProduto(string pNome, Action<Produto> pAjuste = null)
        {
            Produto lProduto = new Produto
            {
                NomeProduto = pNome,
                TipoProduto = TiposCartao.TipoProduto.CartaoConsignado,
                IdadeMinima = 18,
                IdadeMaxima = 80,
                ValorMinimoOperacao = 500,
                TipoDeQuantidadeDeOperacoes = TiposCartao.TipoQuantidadeDeOperacoes.CPF,
                QuantidadeDeContratos = 0,
                TipoIOC = TiposCartao.TipoIOC.Isento,
                TipoCalculoSaque = TiposCartao.TipoCalculoSaque.ValorRMC,
                TipoValidacaoIdade = TiposCartao.TipoValidacaoIdade.DataBase,
                HorarioCorte = "23:59",
                TipoValorTC = TiposCartao.TipoValor.Fixo,
                TipoValorSeguro = TiposCartao.TipoValor.Fixo,
                CartaoConsignado = new ProdutoCartao
                {
                    PorcentagemCompras = 30,
                    PorcentagemSaqueComplementar = 70,
                    PorcentagemSaqueRotativo = 50,
                    ValorMinimoSaqueComplementar = 100,
                    ValorMaximoSaqueComplementar = 9000,
                    ValorMinimoSaqueRotativo = 10,
                    ValorMaximoSaqueRotativo = 900
                },
                LimitesIdadeCartao = new List<ProdutoIdade>
                {
                    new ProdutoIdade { IdadeMaxima = 60, FatorRMC = 20, ValorMaximoOperacao = 5000 },
                    new ProdutoIdade { IdadeMaxima = 81, FatorRMC = 10, ValorMaximoOperacao = 2000 }
                },
                LimitesIdadeSaque = new List<ProdutoIdade>
                {
                    new ProdutoIdade { IdadeMaxima = 50, ValorMaximoOperacao = 2000 },
                    new ProdutoIdade { IdadeMaxima = 70, ValorMaximoOperacao = 8000 }
                }
            };
            lProduto.ProdutoSeguro.ValorSeguro = 15;
            lProduto.ProdutoSeguro.Abatimento = "C";
            lProduto.ProdutoSeguro.Recorrencia = "M";
            if (pAjuste != null)
                pAjuste(lProduto);

            new BoProduto().IncluirProduto(lProduto, 1);
            return Convert.ToInt32(fAtual.ConsultarValor("SELECT MAX(PRCODPROD) FROM PRODUTO WHERE PRNOMEPROD = @n", "@n", pNome));
        }

        /// <summary>
        /// Loja nova pelo BoLoja sob o operador pOperador; devolve o código.
        /// </summary>
        public static int IncluirLoja(int pOperador, string pNome, string pCnpj, string pCidade)
        {
            return new BoLoja().IncluirLoja(pOperador.ToString("000000"), pNome, TipoPessoa.Juridica, pCnpj, "ME", "Regular", "",
                "01001000", "Rua A", "1", "", "Centro", pCidade, "SP", "11", "33334444", "11", "999998888", "loja@exemplo.com",
                pNome, pCnpj, "001", "1234", "5", "98765", "4", false, false, "teste");
        }

        /// <summary>
        /// Empregador novo pelo BoEmpregador, sem cartão, idades nem consignação; limite vencendo
        /// daqui a um mês; convênio e convênio BRITETEC opcionais.
        /// </summary>
        public static int IncluirEmpregador(string pNome, string pCodigoExterno = null, double pValorLimite = 0,
            string pCodigoConvenio = null, int pCodigoConvenioBritetec = 0)
        {
            return new BoEmpregador().IncluirEmpregador(LayoutConsignacao.Padrao, pNome, "00000000000000", 0, 0, 10, 5, 0,
                false, false, 0, pCodigoExterno, false, null, false, null, pCodigoConvenio, TipoAverbacaoEmpregador.NaoDefinido, "", 0, 0,
                TipoQuantidadeDeOperacoes.CPF, false, 1, 0, 0, pValorLimite, DateTime.Today.AddMonths(1), false, pCodigoConvenioBritetec,
                TipoCalculoConvenio.Padrao, null, false, 0);
        }

        /// <summary>
        /// Sindicato novo pelo BoSindicato; devolve o código.
        /// </summary>
        public static int IncluirSindicato(string pNome, string pCnpj)
        {
            return new BoSindicato().IncluirSindicato(pNome, pCnpj, "01001000", "Rua A", "1", "", "Centro", "Cidade", "SP",
                "11", "33334444", "11", "999998888", new List<string> { "s@x.com" }, "teste");
        }

        /// <summary>
        /// Cliente novo pelo BoCliente com nome, CPF, nascimento e benefício (o resto em branco ou
        /// fixo); devolve o código.
        /// </summary>
        public static int IncluirCliente(string pCpf, string pNome, DateTime pNascimento, string pBeneficio = "")
        {
            return new BoCliente().IncluirCliente(false, pNome, pNome, TipoPessoa.Fisica, pCpf, pNascimento, "", DateTime.MinValue,
                "", "", "", "", Sexo.Feminino, EstadoCivil.Casado, TipoResidencia.Alugada, "", false, "", "",
                NaturezaOcupacao.NaoDefinido, "", DateTime.MinValue, 0, "", "", "", 0, 0, pBeneficio, "", "", "", "", "", "", "", "",
                TipoConta.NaoDefinido, "", "", "", "", "", "", "", DateTime.MinValue, 0, "", "", TipoInstalacao.NaoDefinido,
                new Enderecos(), new Telefones(), "teste", "", "");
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
