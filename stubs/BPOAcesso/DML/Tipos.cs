// Stand-in for the maker's TELVOVIO.BPOAcesso library: the access-group type named by an alias in DML_BANNER.cs (written from this project's callers).
namespace TELVOVIO.BPOAcesso.DML
{
    /// <summary>
    /// Tipos do controle de acesso usados pelas telas.
    /// </summary>
    public class Tipos
    {
        /// <summary>
        /// Grupo de usuários com acesso a uma campanha; o código de cada grupo é a letra gravada em
        /// Banner.AcessoCampanha ("P", "G", "O", "L").
        /// </summary>
        public enum TipoAcesso
        {
            Promotora = 1,
            Gerente = 2,
            Operador = 3,
            Loja = 4
        }
    }
}
