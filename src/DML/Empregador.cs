/*
 * Models an employer as an Origem, keeping its name in the inherited Descricao. It adds minimum
 * values, margin flags, cut-off and due days, codes, per-product settings and limit data. Most
 * members only store values. The one piece of logic is DataPrimeiroVencimento, which combines the
 * current local date with DiaCorte, FaixaDeCarencia and DiaVencimento. It does this on every read,
 * so those three should hold their final values before it is read.
 */
using System;
using System.Collections.Generic;
using TELVOVIO.BPOAcesso.DML;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Empregador : Origem
    {
        public Empregador() { }

        #region Membros da Interface

        private double _valorMinimoParcela;
        private double _valorMinimoSaque;
        private bool _ativo;
        private bool _possuiConsultaMargem;
        private bool _possuiReservaMargem;
        private DateTime _dataCadastro;

        #endregion

        #region Propriedades

        /// <summary>
        /// An alias over the inherited Descricao, so assigning through either name changes what the
        /// other returns.
        /// </summary>
        public string NomeEmpregador { get { return Descricao; } set { Descricao = value; } }

        public double ValorMinimoParcela { get { return _valorMinimoParcela; } set { _valorMinimoParcela = value; } }

        public double ValorMinimoSaque { get { return _valorMinimoSaque; } set { _valorMinimoSaque = value; } }

        public bool Ativo { get { return _ativo; } set { _ativo = value; } }

        public bool PossuiConsultaMargem { get { return _possuiConsultaMargem; } set { _possuiConsultaMargem = value; } }

        public bool PossuiReservaMargem { get { return _possuiReservaMargem; } set { _possuiReservaMargem = value; } }

        public bool PossuiMargemExclusiva { get; set; }

        public DateTime DataCadastro { get { return _dataCadastro; } set { _dataCadastro = value; } }

        public TiposCartao.LayoutConsignacao LayoutConsig { get; set; }
        #region Propriedades de Consignação

        public int DiaCorte { get; set; }

        public int DiaRepasse { get; set; }

        public int DiaVencimento { get; set; }

        public int FaixaDeCarencia { get; set; }

        /// <summary>
        /// Calcula a data do primeiro vencimento com base nas configurações do convênio
        /// </summary>
        public DateTime DataPrimeiroVencimento
        {
            // Recomputed on every read from DateTime.Now, so reads on different days can differ.
            // Example: today is 20 March, DiaCorte is 10, FaixaDeCarencia is 1 and DiaVencimento
            // is 5. Since 20 > 10 the date becomes 20 April, one grace month makes it 20 May, and
            // 5 ≤ 20 gives 5 May.
            get
            {
                DateTime dataVencimento;
                int dia = DateTime.Now.Date.Day;

                // A day on or before DiaCorte keeps the current month and a later day moves to the
                // next month. AddMonths clamps the day, so 31 January plus one month becomes the
                // last day of February.
                if (dia <= DiaCorte)
                    dataVencimento = DateTime.Now.Date;
                else
                    dataVencimento = DateTime.Now.Date.AddMonths(1);

                // FaixaDeCarencia is added as whole months: zero leaves the date unchanged and a
                // negative value moves it back.
                dataVencimento = dataVencimento.AddMonths(FaixaDeCarencia);

                // Both branches place DiaVencimento in the chosen month when it fits; only the
                // else branch has to check the month length. A DiaVencimento of zero or below
                // reaches this constructor and raises ArgumentOutOfRangeException.
                if (DiaVencimento <= dataVencimento.Day)
                {
                    dataVencimento = new DateTime(dataVencimento.Year, dataVencimento.Month, DiaVencimento);
                }
                else
                {
                    var primeiroDiaDoMes = new DateTime(dataVencimento.Year, dataVencimento.Month, 1);
                    // Finds the last day by going to the first of the next month and stepping back
                    // one day. For example, DiaVencimento 31 in a 30-day month yields the 30th.
                    var ultimoDiaDoMes = primeiroDiaDoMes.AddMonths(1).AddDays(-1);
                    if (DiaVencimento <= ultimoDiaDoMes.Day)
                    {
                        dataVencimento = new DateTime(dataVencimento.Year, dataVencimento.Month, DiaVencimento);
                    }
                    else
                    {
                        dataVencimento = ultimoDiaDoMes;
                    }
                }

                return dataVencimento;
            }
        }

        public int TamanhoMatricula { get; set; }

        public bool CompletarMatricula { get; set; }

        public string CodigoExterno { get; set; }

        public string CodigoConvenio { get; set; }
        
        public EmpregadorCartao CartaoConsignado { get; set; } 
        
        public bool UtilizarPoliticaDeIdadeDoProduto { get; set; }

        public string CNPJ { get; set; }

        public string TipoDiaVencimento { get; set; }

        public TiposCartao.TipoAverbacaoEmpregador TipoAverbacaoEmpregador { get; set; }

        public List<ProdutoIdade> LimitesIdade { get; set; }

        public List<DadosConsignacao> DadosConsignacao { get; set; }

        public bool PossuiRemessaConsignacao { get; set; }

        public Dictionary<TiposCartao.TipoProduto, int> configuracoesNeoConsig { get; set; }

        /// <summary>
        /// Quantidade de contratos aceitos pelo convênio
        /// </summary>
        public int QuantidadeDeContratos { get; set; }

        /// <summary>
        /// Tipo de operações aceitos pelo convênio
        /// </summary>
        public TiposCartao.TipoQuantidadeDeOperacoes TipoDeQuantidadeDeOperacoes { get; set; }

        #endregion

        #region Propriedades de Matrícula

        public string ProcessadoraMargem { get; set; }

        public string CodigoVerba { get; set; }

        public string CodigoServico { get; set; }

        public string CodigoCliente { get; set; }

        public string CodigoExtra { get; set; }

        public string ParametroExtra { get; set; }

        public string UsuarioGestora { get; set; }

        public string SenhaGestora { get; set; }

        public int QuantidadeDeServidores { get; set; }

        #endregion

        public double ValorNotificacaoLimite { get; set; }

        public double ValorLimite { get; set; }

        public DateTime DataVencimentoLimite { get; set; }

        public bool CalculoManual { get; set; }

        public int? CodigoConvenioBritetec { get; set; }

        public TiposCartao.TipoCalculoConvenio TipoCalculoConvenio { get; set; }

        public int? CodigoGerenteComercial { get; set; }

        #endregion
    }
}
