// Stand-in for the maker's TELVOVIO.Modulos library: a namespace that this project's files import but use nothing from.
namespace TELVOVIO.Modulos.DAL
{
    internal static class EspacoDeNomes
    {
    }
}
