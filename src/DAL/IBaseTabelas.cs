using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Interface genérica para dispatchers que acessam tabelas.
    /// </summary>
    public interface IBaseTabelas
    {
        /// <summary>
        /// Método para obter informações de acordo com a Procedure e Parametros informados.
        /// </summary>
        /// <param name="procName">Procedure que contém os dados desejados.</param>
        /// <param name="param">Parametros da Procedure.</param>
        /// <returns>Resultado da Consulta.</returns>
        DataSet ObterRegistros(string procName, ref object[] param);
    }
}
