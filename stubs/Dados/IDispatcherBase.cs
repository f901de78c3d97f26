// Stand-in for the maker's TELVOVIO.Dados library: the dispatcher base interface (written from this project's callers).
namespace TELVOVIO.Dados
{
    /// <summary>
    /// Dispatcher que recebe o acesso a dados (permite compartilhar uma transação).
    /// </summary>
    public interface IDispatcherBase
    {
        IDALDados DALDados { get; set; }
    }
}
