/*
 * Pairs a card simulation with a withdrawal simulation in one serializable object.
 */
using System;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class SimulacaoCartaoSacado
    {

        public SimulacaoCartao Cartao { get; set; }

        public SimulacaoSaque Saque { get; set; }

    }
}
