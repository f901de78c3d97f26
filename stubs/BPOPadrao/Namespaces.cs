// Stand-in for the maker's TELVOVIO.BPOPadrao library: namespaces that this project's files import but use nothing from.
namespace TELVOVIO.BPOPadrao.DAL
{
    internal static class EspacoDeNomes
    {
    }
}

namespace TELVOVIO.BPOPadrao.Util
{
    internal static class EspacoDeNomes
    {
    }
}

namespace TELVOVIO.BPOPadrao.Tipos
{
    // MetodosAPI is not repeated here: the project's own TiposCartao.MetodosAPI is used instead.
    internal static class EspacoDeNomes
    {
    }
}

namespace TELVOVIO.BPOPadrao.DML.Interfaces.Base
{
    internal static class EspacoDeNomes
    {
    }
}
