// Stand-in for the maker's TELVOVIO.Dados library: namespaces that this project's files import but use nothing from.
namespace TELVOVIO.Dados.DAL
{
    internal static class EspacoDeNomes
    {
    }
}

namespace TELVOVIO.Dados.Exceptions
{
    internal static class EspacoDeNomes
    {
    }
}
