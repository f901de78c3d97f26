// Stand-in for the maker's TELVOVIO.Dados library: the data-access interface (written from this project's callers).
using System.Data;

namespace TELVOVIO.Dados
{
    /// <summary>
    /// Acesso a dados: executa procedimentos armazenados e controla a transação.
    /// </summary>
    public interface IDALDados
    {
        /// <summary>
        /// Executa o procedimento com os parâmetros por posição; os valores de saída voltam
        /// para o array. Retorna o valor de retorno do procedimento (0 quando não há).
        /// </summary>
        int ExecuteCmd(string pProc, ref object[] pParams);

        /// <summary>
        /// Executa o procedimento com os parâmetros por posição; cada conjunto de resultados
        /// vira uma tabela do DataSet.
        /// </summary>
        DataSet GetDataSet(string pProc, ref object[] pParams);

        /// <summary>
        /// Executa o procedimento com os parâmetros pelos nomes, tipos e direções informados.
        /// </summary>
        void ExecuteCmdSemValidacao(string pProc, string[] pNomes, ref object[] pValores, DbType[] pTipos, ParameterDirection[] pDirecoes);

        /// <summary>
        /// Como ExecuteCmdSemValidacao, devolvendo os conjuntos de resultados.
        /// </summary>
        DataSet GetDataSetSemValidacao(string pProc, string[] pNomes, ref object[] pValores, DbType[] pTipos, ParameterDirection[] pDirecoes);

        void BeginTrans();

        void Commit();

        void Rollback();
    }
}
