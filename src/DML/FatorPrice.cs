/*
 * Stores IDTabela, DataBase, Fator, Prazo and Taxa as plain values, with no behaviour or range
 * checks.
 */
using System;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class FatorPrice
    {
        #region Propriedades Automáticas
        
        public int IDTabela { get; set; }

        public DateTime DataBase { get; set; }

        public double Fator { get; set; }

        public int Prazo { get; set; }

        public double Taxa { get; set; }

        #endregion
    }
}
