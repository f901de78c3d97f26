/*
 * Holds a list of LinhaGabaritoCCB rows; the parameterless constructor starts it empty.
 */
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    public sealed class GabaritoCCB
    {
        public List<LinhaGabaritoCCB> Linhas { get; set; }

        public GabaritoCCB()
        {
            Linhas = new List<LinhaGabaritoCCB>();
        }

        public GabaritoCCB(List<LinhaGabaritoCCB> linhas)
        {
            // Keeps the caller's list reference, so passing null leaves Linhas null.
            Linhas = linhas; 
        } 
    }
}
