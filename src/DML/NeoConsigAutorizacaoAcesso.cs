/*
 * Request for access authorization; only codBanco and codConvenio are renamed, while the other
 * properties serialize under their C# names.
 */
using Newtonsoft.Json;

namespace TELVOVIO.BPOCartao.DML
{
    public class NeoConsigAutorizacaoAcesso
    {
        [JsonProperty(PropertyName = "codBanco")]
        public int CodigoBanco { get; set; }

        [JsonProperty(PropertyName = "codConvenio")]
        public string Convenio { get; set; }

        public string CPF { get; set; }

        public string Matricula { get; set; }

        public string Senha { get; set; }
    }
}
