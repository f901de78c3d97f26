// Stand-in for the maker's TELVOVIO.Util library: extension methods on framework types (written from this project's callers).
using System;
using System.Data;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Extensões de DateTime, DataRow e string. O nome da classe não é DataRowExtensions para
    /// não chocar com System.Data.DataRowExtensions nos arquivos que importam os dois.
    /// </summary>
    public static class UtilExtensions
    {
        /// <summary>
        /// Último dia do mês que fica pMeses meses depois da data (0 = o próprio mês), sem hora.
        /// Por exemplo 10/04/2024 com 0 dá 30/04/2024, e com 1 dá 31/05/2024.
        /// </summary>
        /// <param name="pData">Data de partida</param>
        /// <param name="pMeses">Meses a somar antes (pode ser negativo)</param>
        /// <returns>Último dia do mês</returns>
        public static DateTime UltimoDiaDoMes(this DateTime pData, int pMeses)
        {
            DateTime mes = pData.AddMonths(pMeses);
            return new DateTime(mes.Year, mes.Month, DateTime.DaysInMonth(mes.Year, mes.Month));
        }

        /// <summary>
        /// True quando a tabela da linha tem a coluna e o valor dela na linha não é nulo. Serve aos
        /// mapeamentos que atendem procedures com conjuntos de colunas diferentes: coluna ausente
        /// ou nula deixa a propriedade no padrão.
        /// </summary>
        /// <param name="pLinha">Linha</param>
        /// <param name="pCampo">Nome da coluna</param>
        /// <returns>Se a coluna existe com valor</returns>
        public static bool ExisteCampo(this DataRow pLinha, string pCampo)
        {
            if (pLinha == null || pLinha.Table == null || string.IsNullOrEmpty(pCampo))
                return false;
            if (!pLinha.Table.Columns.Contains(pCampo))
                return false;
            return !pLinha.IsNull(pCampo);
        }

        /// <summary>
        /// Forma de extensão de Caracter.StrZ: zeros à esquerda até o tamanho.
        /// </summary>
        /// <param name="pTexto">Texto a completar</param>
        /// <param name="pTamanho">Tamanho final</param>
        /// <returns>Texto completado</returns>
        public static string StrZ(this string pTexto, int pTamanho)
        {
            return Caracter.StrZ(pTexto, pTamanho);
        }
    }
}
