/*
 * Checks BoCartaoConsignado's age and insurance calculations against fixed dates and products,
 * with no database or shared state between tests.
 */
using System;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using Xunit;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// BoCartaoConsignado's figures that need no database: the client's age and the proposal's
    /// insurance.
    /// </summary>
    public class CartaoConsignadoCalculoTests
    {
        [Fact]
        public void IdadeDoClienteContaOAniversario()
        {
            DateTime nascimento = new DateTime(1990, 6, 15);
            // The day before the 36th birthday still counts 35; the next assert moves one day
            // forward to reach 36.
            Assert.Equal(35, BoCartaoConsignado.CalcularIdadeCliente(nascimento, new DateTime(2026, 6, 14)));
            Assert.Equal(36, BoCartaoConsignado.CalcularIdadeCliente(nascimento, new DateTime(2026, 6, 15)));
            // A idade de hoje tem a sua própria conta: quem faz 36 amanhã tem 35.
            Assert.Equal(35, BoCartaoConsignado.CalcularIdadeCliente(DateTime.Today.AddDays(1).AddYears(-36)));
        }

        [Fact]
        public void SeguroPercentualLimitadoAoMaximoSegurado()
        {
            Produto produto = new Produto { ValorRegraSeguro = 2, ValorMaximoSegurado = 5000, TipoValorSeguro = TiposCartao.TipoValor.Percentual };

            // Percentage rule: 8000 is capped to the 5000 insured maximum, and 2% of 5000 gives
            // the 100 premium.
            PropostaSeguro seguro = BoCartaoConsignado.CalcularSeguroProposta(produto, 8000);

            Assert.Equal(5000, seguro.ValorSegurado);
            Assert.Equal(100, seguro.ValorSeguro);
            // The expected IOF on 100 is 0.38, the same ratio the fixed case expects (0.19 on 50).
            Assert.Equal(0.38, seguro.ValorIOFSeguro);
        }

        [Fact]
        public void SeguroFixoESemRegra()
        {
            Produto produto = new Produto { ValorRegraSeguro = 50, ValorMaximoSegurado = 5000, TipoValorSeguro = TiposCartao.TipoValor.Fixo };
            // Fixed rule: 1000 is under the 5000 cap, so it stays insured in full and the premium
            // is the rule value, 50.
            PropostaSeguro seguro = BoCartaoConsignado.CalcularSeguroProposta(produto, 1000);
            Assert.Equal(1000, seguro.ValorSegurado);
            Assert.Equal(50, seguro.ValorSeguro);
            Assert.Equal(0.19, seguro.ValorIOFSeguro);

            // Reuses the same product, so a zero rule value must give no premium.
            produto.ValorRegraSeguro = 0;
            Assert.Equal(0, BoCartaoConsignado.CalcularSeguroProposta(produto, 1000).ValorSeguro);
        }
    }
}
