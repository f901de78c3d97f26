/*
 * Holds one employer's and one product's codes, margin number and convenio credentials as plain
 * values. Every string property starts as an empty string rather than null, so a new instance can
 * be read or concatenated without null checks.
 */
using System;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class DadosConsignacao
    {
        public int CodEmpregador { get; set; }
        public int IDTipoProduto { get; set; }
        public TiposCartao.TipoProduto TipoProduto { get; set; }
        public int CodMargem { get; set; }
        public string CodVerba { get; set; } = string.Empty;
        public string CodServico { get; set; } = string.Empty;
        public string CodConvenio { get; set; } = string.Empty;
        public string CodCliente { get; set; } = string.Empty;
        public string UsuarioConvenio { get; set; } = string.Empty;
        public string SenhaConvenio { get; set; } = string.Empty;
        public string CodExtra { get; set; } = string.Empty;
        public string ParamExtra { get; set; } = string.Empty;
        public string ValorExtra { get; set; } = string.Empty;
    }
}
