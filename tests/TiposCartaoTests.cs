/*
 * Checks the conversions in TiposCartao between stored codes and enum members, their fallbacks for
 * unknown input, and how partner message types keep values through JSON round trips with
 * Newtonsoft.Json and DataContractJsonSerializer.
 */
using TELVOVIO.BPOCartao.DML;
using Xunit;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// The DML job: stored codes converted to and from the enums through TiposCartao, and the
    /// partners' messages read and written through their DML types.
    /// </summary>
    public class TiposCartaoTests
    {
        [Fact]
        public void CodigoGravadoViraMembroEVolta()
        {
            Assert.Equal(TiposCartao.TipoSituacaoProposta.Pendente, TiposCartao.ConverterTipoSituacaoProposta("PEN"));
            Assert.Equal("APR", TiposCartao.ConverterTipoSituacaoProposta(TiposCartao.TipoSituacaoProposta.Aprovado));
            // Converting a member to its code and back must return the same member.
            Assert.Equal(TiposCartao.TipoSituacao.Inativo, TiposCartao.ConverterTipoSituacao(TiposCartao.ConverterTipoSituacao(TiposCartao.TipoSituacao.Inativo)));
            Assert.Equal("Pendentes", TiposCartao.ConverterDescricaoTipoSituacaoProposta(TiposCartao.TipoSituacaoProposta.Pendente));
            Assert.Equal("Saque Refin", TiposCartao.ConverterDescricaoTipoProposta(TiposCartao.TipoProposta.CartaoSaqueRefin));
        }

        /// <summary>
        /// Unknown codes and null fall back to a default member instead of throwing.
        /// </summary>
        [Fact]
        public void CodigoDesconhecidoUsaOPadraoDocumentado()
        {
            Assert.Equal(TiposCartao.TipoSituacaoProposta.Cadastro, TiposCartao.ConverterTipoSituacaoProposta("XYZ"));
            Assert.Equal(TiposCartao.TipoSituacaoProposta.Cadastro, TiposCartao.ConverterTipoSituacaoProposta(null));
            Assert.Equal(TiposCartao.LayoutConsignacao.Padrao, TiposCartao.ConverterLayoutConsignacao("NAOEXISTE"));
            Assert.Equal(TiposCartao.ProcessoEsteira.NaoDefinido, TiposCartao.ConverterProcessoEsteira("NAOEXISTE"));
        }

        [Fact]
        public void LayoutComIntegradorConsigFacilRoteiaParaConsigFacil()
        {
            // Both layouts must map to the ConsigFacil processor.
            Assert.Equal(TiposCartao.ProcessadoraMargem.ConsigFacil, TiposCartao.ObterProcessadoraMargem(TiposCartao.LayoutConsignacao.Prefeitura_PortoVelho_RO));
            Assert.Equal(TiposCartao.ProcessadoraMargem.ConsigFacil, TiposCartao.ObterProcessadoraMargem(TiposCartao.LayoutConsignacao.Prefeitura_Piaui_PI));
        }

        [Fact]
        public void CodigoDeRetornoSerproTemDescricao()
        {
            // CodigosErro is keyed by the code as a string, so leading zeros are part of the key.
            Assert.Equal("Órgão inexistente.", Serpro.CodigosErro["0002"]);
        }

        [Fact]
        public void SenhaEMatriculaGuardamOsZerosAEsquerda()
        {
            // Senha and matricula must stay strings after a round trip, since as numbers the
            // leading zeros would be lost.
            Assert.Contains("\"Senha\":\"0123\"", IdaEVolta<NeoConsigRefinanciamentoContrato>("{\"Senha\":\"0123\"}"));
            Assert.Contains("\"Senha\":\"0123\"", IdaEVolta<NeoConsigReservaContrato>("{\"Senha\":\"0123\"}"));
            Assert.Contains("\"Senha\":\"0123\"", IdaEVolta<NeoConsigAutorizacaoAcesso>("{\"Senha\":\"0123\"}"));
            Assert.Contains("\"matricula\":\"00123\"", IdaEVolta<NeoConsigValidarSenhaRequest>("{\"matricula\":\"00123\"}"));
        }

        /// <summary>
        /// Deserializes into T and serializes again, so any field T drops or retypes shows up in
        /// the output.
        /// </summary>
        private static string IdaEVolta<T>(string pJson)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(Newtonsoft.Json.JsonConvert.DeserializeObject<T>(pJson));
        }

        [Fact]
        public void AnexosDaGarantiaSaoLidosComoLista()
        {
            var lSerializador = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(MonBankCollaterals));
            using var lJson = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes("{\"collateralAttachmentIDs\":[\"a1\",\"a2\"]}"));
            MonBankCollaterals lGarantia = (MonBankCollaterals)lSerializador.ReadObject(lJson);
            // The JSON array must become a collection with the IDs in order.
            Assert.Equal("a1,a2", string.Join(",", lGarantia.collateralAttachmentIDs));
        }
    }
}
