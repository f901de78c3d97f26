/*
 * Contract lookup request; bank and agreement codes renamed in JSON, and the contract given by
 * number and id.
 */
using Newtonsoft.Json;

namespace TELVOVIO.BPOCartao.DML
{
    public class NeoConsigConsultaContrato
    {
        [JsonProperty(PropertyName = "codBanco")]
        public int CodigoBanco { get; set; }

        [JsonProperty(PropertyName = "codConvenio")]
        public string Convenio { get; set; }

        public string NumeroContrato { get; set; }

        public int IdContrato { get; set; }
    }
}
