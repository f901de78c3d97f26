// Stand-in for the maker's TELVOVIO.Dados library: the kind of database connection (written from this project's callers).
namespace TELVOVIO.Dados
{
    /// <summary>
    /// Tipo de base da conexão.
    /// </summary>
    public enum tpBaseConexao
    {
        Principal = 0,
        Consulta = 1
    }
}
