// Stand-in for the maker's TELVOVIO.BPOAcesso library: the access-group type named by an alias in DML_BANNER.cs (written from this project's callers).
namespace TELVOVIO.BPOAcesso.DML
{
    /// <summary>
    /// Tipos do controle de acesso usados pelas telas.
    /// </summary>
    public class Tipos
    {
        /// <summary>
        /// Grupo de usuários com acesso a uma campanha. Nenhum membro é citado pelo projeto; só o
        /// tipo (Banner.AcessoCampanha guarda as letras "P", "G", "O", "L" como texto).
        /// </summary>
        public enum TipoAcesso
        {
        }
    }
}
