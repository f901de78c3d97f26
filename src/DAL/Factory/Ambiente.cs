/*
 * Holds the connection name that AcessoTabelasJD passes to BaseTabelas.
 */
namespace TELVOVIO.BPOCartao.DAL.Factory
{
    internal class Ambiente
    {

        public const string SISTEMA_BPO = "BPOCARTAO";
    }
}
