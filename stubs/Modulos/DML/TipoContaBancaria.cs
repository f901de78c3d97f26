// Stand-in for the maker's TELVOVIO.Modulos library: the bank account kinds (written from this project's callers).
namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Tipo de conta bancária; gravado como o número do membro (MATPCONTA, PRTPCONTA).
    /// </summary>
    public enum TipoContaBancaria
    {
        NaoDefinido = 0,
        ContaCorrente = 1,
        ContaPoupanca = 2
    }
}
