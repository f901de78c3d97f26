/*
 * Serializable holder grouping a SimulacaoCartao, a SimulacaoSaque and one benefit entry from the
 * margin-query reply.
 */
using System;

namespace TELVOVIO.BPOCartao.DML
{
  [Serializable]
  public class ValviVexINSSSimulacaoCartaoSacado
  {
    public SimulacaoCartao Cartao { get; set; }
    public SimulacaoSaque Saque { get; set; }
    public ValviVexResponseConsultaMargemINSSBeneficio Beneficio { get; set; }
  }
}
