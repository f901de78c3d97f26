// Stand-in for the maker's TELVOVIO.Util library: value conversions (written from this project's callers).
using System;
using System.Globalization;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Conversões de texto, data e valor monetário.
    /// </summary>
    public static class Converter
    {
        /// <summary>
        /// Formatos aceitos por StringToDatetimeISO: dia/mês/ano e ISO (ano-mês-dia), com ou sem
        /// hora.
        /// </summary>
        private static readonly string[] FormatosData =
        {
            "dd/MM/yyyy", "d/M/yyyy", "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss",
            "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff",
            "yyyyMMdd"
        };

        /// <summary>
        /// Separadores do real: milhar com ponto e decimais com vírgula. Montados à mão para não
        /// depender dos dados de cultura instalados na máquina.
        /// </summary>
        private static readonly NumberFormatInfo FormatoMonetario = new NumberFormatInfo
        {
            NumberDecimalSeparator = ",",
            NumberGroupSeparator = ".",
            NumberGroupSizes = new[] { 3 },
            NumberDecimalDigits = 2,
            NegativeSign = "-"
        };

        /// <summary>
        /// Lê uma data em "dd/MM/yyyy" (por exemplo "05/03/2024") ou em ISO "yyyy-MM-dd", com ou
        /// sem hora. Texto em outro formato lança FormatException.
        /// </summary>
        /// <param name="pData">Texto da data</param>
        /// <returns>Data lida</returns>
        public static DateTime StringToDatetimeISO(string pData)
        {
            DateTime retorno;
            if (pData != null
                && DateTime.TryParseExact(pData.Trim(), FormatosData, CultureInfo.InvariantCulture, DateTimeStyles.None, out retorno))
            {
                return retorno;
            }
            throw new FormatException(string.Format("Data inválida: '{0}'. Use dd/MM/yyyy ou yyyy-MM-dd.", pData));
        }

        /// <summary>
        /// Valor em reais com duas casas, milhar com ponto e decimais com vírgula, sem o símbolo:
        /// 1234.5 dá "1.234,50". Nulo dá "".
        /// </summary>
        /// <param name="pValor">Valor</param>
        /// <returns>Valor formatado</returns>
        public static string FormataMonetario(double? pValor)
        {
            if (!pValor.HasValue)
                return string.Empty;
            return pValor.Value.ToString("N2", FormatoMonetario);
        }

        /// <summary>
        /// Nulo ou DBNull dá ""; qualquer outro valor vira texto.
        /// </summary>
        /// <param name="pValor">Valor</param>
        /// <returns>Texto, nunca nulo</returns>
        public static string NullToString(object pValor)
        {
            if (pValor == null || pValor == DBNull.Value)
                return string.Empty;
            return Convert.ToString(pValor, CultureInfo.InvariantCulture) ?? string.Empty;
        }
    }
}
