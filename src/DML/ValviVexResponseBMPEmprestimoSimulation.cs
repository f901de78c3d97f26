/*
 * Reply to a loan simulation. A top-level error flag and message wrap a list of proposals, and
 * each proposal has its own flag and message around one proposta. A proposta gives the amount,
 * term, fees, taxes, totals and CET and interest rates for one term. It also holds the schedule of
 * its parcelas.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexResponseBMPEmprestimoSimulation
  {

    [DataMember]
    public List<ValviVexResponseBMPEmprestimoSimulationPropostas> propostas { get; set; }
    [DataMember]
    public string msg { get; set; }
    /// <summary>
    /// Separate from each proposal's own hasError and msg, so a failure can be reported at either
    /// level.
    /// </summary>
    [DataMember]
    public bool hasError { get; set; }
  }

  [DataContract]
  public class ValviVexResponseBMPEmprestimoSimulationPropostas
  {
    [DataMember]
    public ValviVexResponseBMPEmprestimoSimulationProposta proposta { get; set; }
    [DataMember]
    public bool hasError { get; set; }
    [DataMember]
    public string msg { get; set; }
  }
  [DataContract]
  public class ValviVexResponseBMPEmprestimoSimulationProposta
  {
    [DataMember]
    public double valorSolicitado { get; set; }
    [DataMember]
    public int prazo { get; set; }
    [DataMember]
    public double vlrParcela { get; set; }
    [DataMember]
    public double vlrTAC { get; set; }
    [DataMember]
    public double vlrBoleto { get; set; }
    [DataMember]
    public double vlrSeguro { get; set; }
    [DataMember]
    public double vlrIOF { get; set; }
    [DataMember]
    public double percIOF { get; set; }
    [DataMember]
    public double vlrTotalCredito { get; set; }
    [DataMember]
    public double vlrTotalDivida { get; set; }
    /// <summary>
    /// Nothing here fixes whether these percentages are fractions or whole percent values.
    /// </summary>
    [DataMember]
    public double percCETMensal { get; set; }
    [DataMember]
    public double percCETAnual { get; set; }
    [DataMember]
    public double percJurosMensal { get; set; }
    [DataMember]
    public double percJurosAnual { get; set; }
    /// <summary>
    /// Installment schedule for this proposta, one entry per parcela.
    /// </summary>
    [DataMember]
    public List<ValviVexResponseBMPEmprestimoSimulationPropostaParcelas> parcelas { get; set; }
  }

  [DataContract]
  public class ValviVexResponseBMPEmprestimoSimulationPropostaParcelas
  {
    [DataMember]
    public int parcela { get; set; }
    [DataMember]
    public int dias { get; set; }
    /// <summary>
    /// Unlike dtPrimeiroVenc in the request, which is a string, this due date is a DateTime, so the
    /// sender's date text must be parsed when the reply is read.
    /// </summary>
    [DataMember]
    public DateTime dtVencimento { get; set; }
    /// <summary>
    /// Balance, amortization, interest and totals are doubles, so sums over the schedule can carry
    /// floating-point rounding.
    /// </summary>
    [DataMember]
    public double vlrSaldoDevedor { get; set; }
    [DataMember]
    public double vlrAmortizacao { get; set; }
    [DataMember]
    public double vlrJuros { get; set; }
    [DataMember]
    public double vlrPrestacaoTotal { get; set; }
    [DataMember]
    public double vlrJurosAcumulado { get; set; }
    [DataMember]
    public double vlrJurosMensal { get; set; }
  }
}
