/*
 * Contract reservation request with bank, agreement, client, amounts, instalments, grace period
 * and service, sent as JSON through Newtonsoft.
 */
using Newtonsoft.Json;

namespace TELVOVIO.BPOCartao.DML
{
    public class NeoConsigReservaContrato
    {
        [JsonProperty(PropertyName = "codBanco")]
        public int CodigoBanco { get; set; }

        [JsonProperty(PropertyName = "codConvenio")]
        public string Convenio { get; set; }

        public string Matricula { get; set; }

        public string CPF { get; set; }

        /// <summary>
        /// The amounts are decimal, so they keep exact cents in serialization.
        /// </summary>
        public decimal ValorLiberado { get; set; }
    
        public decimal ValorParcela { get; set; }
        
        /// <summary>
        /// JSON names qtdParcelas and ProId replace the C# names QuantidadeParcela and
        /// CodigoServico.
        /// </summary>
        [JsonProperty(PropertyName = "qtdParcelas")]
        public int QuantidadeParcela { get; set; }

        public int Carencia { get; set; }

        [JsonProperty(PropertyName = "ProId")]
        public int CodigoServico { get; set; }

        public string Senha { get; set; }

    }
}
