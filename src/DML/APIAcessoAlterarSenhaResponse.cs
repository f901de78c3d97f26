using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    #region APIAcessoAlterarSenhaResponse

    /// <summary>
    /// Only members marked DataMember are serialized by a data-contract serializer; Sucesso and
    /// Validacao carry no such mark and are left out by it.
    /// </summary>
    [DataContract]
    public class APIAcessoAlterarSenhaResponse
    {
        public bool Sucesso { get; set; }
        public string Validacao { get; set; }
    }

    #endregion
}
