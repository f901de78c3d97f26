// Stand-in for the maker's TELVOVIO.Util library: shared constants (written from this project's callers).
using System;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Valores fixos usados na leitura das tabelas.
    /// </summary>
    public static class Constantes
    {
        /// <summary>
        /// Valor gravado nas colunas de indicador (ativo, possui...) quando a resposta é sim. Os
        /// dispatchers gravam "S" ou "N" e leem comparando com esta constante.
        /// </summary>
        public const string CondicaoSim = "S";

        /// <summary>
        /// Data que marca "sem data" nas colunas de data obrigatórias, por exemplo uma operação
        /// ainda não liquidada (OPDTLIQ). É o menor valor do tipo datetime do banco de origem,
        /// 01/01/1900, sem hora.
        /// </summary>
        public static readonly DateTime DataIndeterminada = new DateTime(1900, 1, 1);
    }
}
