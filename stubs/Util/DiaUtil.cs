// Stand-in for the maker's TELVOVIO.Util library: business-day calendar (written from this project's callers).
using System;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Calendário de dias úteis. Só sábados e domingos contam como dias não úteis; feriados não
    /// são considerados.
    /// </summary>
    public static class DiaUtil
    {
        /// <summary>
        /// A própria data quando é dia útil; senão o primeiro dia útil seguinte (sábado e domingo
        /// passam para segunda-feira). A hora da data recebida é mantida.
        /// </summary>
        /// <param name="pData">Data de partida</param>
        /// <returns>Dia útil</returns>
        public static DateTime ProximoDiaUtil(DateTime pData)
        {
            DateTime retorno = pData;
            while (retorno.DayOfWeek == DayOfWeek.Saturday || retorno.DayOfWeek == DayOfWeek.Sunday)
            {
                retorno = retorno.AddDays(1);
            }
            return retorno;
        }
    }
}
