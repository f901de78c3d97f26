using System;
using TELVOVIO.Dados;
using Xunit;

namespace TELVOVIO.BPOCartao.Tests.Infra
{
    /// <summary>
    /// O banco de teste foi criado e a fonte de dados BPOCARTAO aponta para ele.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class BancoFixtureTests
    {
        private readonly BancoFixture fBanco;

        public BancoFixtureTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        [Fact]
        public void FonteDeDadosApontaParaOBancoDeTeste()
        {
            IDALDados lDados = FactoryDados.CreateDALDados(BancoFixture.FONTE_DADOS);

            Assert.Equal(fBanco.StringConexao, Environment.GetEnvironmentVariable(BancoFixture.FONTE_DADOS));
            Assert.Contains(fBanco.NomeBanco, ((IDadosParaLogin)lDados).StringConexao());
            Assert.Equal(fBanco.NomeBanco, Convert.ToString(fBanco.ConsultarValor("SELECT DATABASE()")));
        }
    }
}
