using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    #region APIAcessoAlterarSenhaResponse

    /// <summary>
    /// Only members marked DataMember are serialized by a data-contract serializer; Sucesso and
    /// Validacao carry that mark and are included by it.
    /// </summary>
    [DataContract]
    public class APIAcessoAlterarSenhaResponse
    {
        [DataMember]
        public bool Sucesso { get; set; }
        [DataMember]
        public string Validacao { get; set; }
    }

    #endregion
}
