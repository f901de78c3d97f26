/*
 * Data contract for a token reply; each [DataMember] property maps to the JSON member of the same
 * name and stays null when that member is absent.
 */
using TELVOVIO.BPOAcesso.DML;
using System.Runtime.Serialization;
using Plano = TELVOVIO.BPOPadrao.DML.Tipos.TipoPlano;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class CERQJSONResponseToken
    {
        [DataMember]
        public string access_token { get; set; }

        [DataMember]
        public string token_type { get; set; }

        [DataMember]
        public string scope { get; set; }

        [DataMember]
        public string error { get; set; }
    }
}
