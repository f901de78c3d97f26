// Stand-in for the maker's TELVOVIO.Util library: text helpers (written from this project's callers).
using System;
using System.Globalization;
using System.Text;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Tratamento de textos: códigos com zeros à esquerda, somente números e nomes sem acentos.
    /// </summary>
    public static class Caracter
    {
        #region [ StrZ ]

        /// <summary>
        /// Completa o texto com zeros à esquerda até o tamanho informado, por exemplo
        /// StrZ("42", 6) dá "000042". Espaços nas pontas são retirados antes; um texto maior que o
        /// tamanho volta inteiro, e nulo conta como vazio ("" com 6 dá "000000").
        /// </summary>
        /// <param name="pTexto">Texto a completar</param>
        /// <param name="pTamanho">Tamanho final</param>
        /// <returns>Texto completado</returns>
        public static string StrZ(string pTexto, int pTamanho)
        {
            return (pTexto ?? string.Empty).Trim().PadLeft(pTamanho, '0');
        }

        #endregion

        #region [ OnlyNr ]

        /// <summary>
        /// Mantém só os dígitos, por exemplo "0001-9" dá "00019". Nulo dá "".
        /// </summary>
        /// <param name="pTexto">Texto de origem</param>
        /// <returns>Somente os dígitos</returns>
        public static string OnlyNr(string pTexto)
        {
            if (string.IsNullOrEmpty(pTexto))
                return string.Empty;

            var retorno = new StringBuilder(pTexto.Length);
            foreach (char c in pTexto)
            {
                if (c >= '0' && c <= '9')
                    retorno.Append(c);
            }
            return retorno.ToString();
        }

        #endregion

        #region [ RemoverCaracteresEspeciais ]

        /// <summary>
        /// Tira os acentos (Á dá A, Ç dá C) e remove tudo que não for letra de A a Z, dígito ou
        /// espaço, por exemplo "JOÃO D'ÁVILA-SÁ" dá "JOAO DAVILASA". Maiúsculas e minúsculas são
        /// mantidas como vieram. Nulo dá "".
        /// </summary>
        /// <param name="pTexto">Texto de origem</param>
        /// <returns>Texto sem acentos e sem caracteres especiais</returns>
        public static string RemoverCaracteresEspeciais(string pTexto)
        {
            if (string.IsNullOrEmpty(pTexto))
                return string.Empty;

            var retorno = new StringBuilder(pTexto.Length);
            foreach (char c in pTexto.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark)
                    continue;

                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == ' ')
                    retorno.Append(c);
            }
            return retorno.ToString();
        }

        #endregion
    }
}
