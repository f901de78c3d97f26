// Stand-in for the maker's TELVOVIO.Dados library: access to the connection string (written from this project's callers).
namespace TELVOVIO.Dados
{
    /// <summary>
    /// Dá a string de conexão usada pelo acesso a dados.
    /// </summary>
    public interface IDadosParaLogin
    {
        string StringConexao();
    }
}
