/*
 * Holds an employer's card settings, keyed by CodigoEmpregador: fee, RMC percentage, cut-off days
 * and annuity. Unlike most models here, it is not marked Serializable.
 */
namespace TELVOVIO.BPOCartao.DML
{
    public class EmpregadorCartao
    {
        public int CodigoEmpregador { get; set; }
        public double ValorTarifaCartao { get; set; }
        public double PorcentagemRMC { get; set; }
        public int DiaCorteFatura { get; set; }
        public int DiaCortePrevia { get; set; }
        public bool PossuiAnuidade { get; set; }
        public double ValorAnuidade { get; set; }
    }
}
