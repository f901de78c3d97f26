using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Member names are fixed by DataMember Name, so renaming the properties leaves the wire format
    /// unchanged.
    /// </summary>
    [DataContract]
    public class AutorizacaoData
    {
        /// <summary>
        /// Usuario token gerado pela consulta da margem
        /// </summary>
        [DataMember(Name = "usuario")]
        public string Usuario { get; set; }
        /// <summary>
        /// Senha token gerado pela consulta da margem
        /// </summary>
        [DataMember(Name = "senha")]
        public string Senha { get; set; }
        /// <summary>
        /// Sent under the key grant_type, used in token requests.
        /// </summary>
        [DataMember(Name = "grant_type")]
        public string Grant_type { get; set; }
    }
}
