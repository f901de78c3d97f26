/*
 * Describes one row of a GabaritoCCB as plain auto-properties with no validation or logic of its
 * own; every string starts as null, every number as zero and every DateTime as DateTime.MinValue
 * until set.
 */
using System;

namespace TELVOVIO.BPOCartao.DML
{
    public sealed class LinhaGabaritoCCB
    {
        public string Identificacao { get; set; }
        public string TermoCustomizado { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset date here reads as DateTime.MinValue rather than
        /// null; callers must check for that value to spot a missing date.
        /// </summary>
        public DateTime DataGeracao { get; set; }
        public string CNPJ { get; set; }
        public string Nome { get; set; }
        public string CNPJCustodiante { get; set; }
        public string TipoPessoaMF { get; set; }
        /// <summary>
        /// CPFCNPJ, CPFCNPJ4 and CPFCNPJ6 are separate properties with no link in this class;
        /// setting one leaves the others unchanged.
        /// </summary>
        public string CPFCNPJ { get; set; }
        public string Nome2 { get; set; }
        public string Coobrigacao { get; set; }
        public string TipoPessoaMF3 { get; set; }
        public string CPFCNPJ4 { get; set; }
        public string Nome5 { get; set; }
        public string CEP { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string Municipio { get; set; }
        public string UF { get; set; }
        public string TipoAtivo { get; set; }
        public string NumeroControleParticipante { get; set; }
        public string NumeroDocumento { get; set; }
        public DateTime DataEmissao { get; set; }
        public DateTime DataAquisicao { get; set; }
        public DateTime DataVencimento { get; set; }
        /// <summary>
        /// Amounts here are double, while rates and fees further down are decimal, so arithmetic
        /// mixing the two needs an explicit cast.
        /// </summary>
        public double ValorPresente { get; set; }
        public double ValorNominal { get; set; }
        public double ValorCusto { get; set; }
        public double ValorFinanciado { get; set; }
        public decimal TaxaPreAquisicaoAoMes { get; set; }
        /// <summary>
        /// These int counts default to 0, so a zero cannot be told apart from a count that was
        /// never set.
        /// </summary>
        public int NumTotParcela { get; set; }
        public int NumParcela { get; set; }
        public int DiasaDecorrer { get; set; }
        public string OriginadorCod { get; set; }
        public string OriginadorNome { get; set; }
        public string ConvenioCod { get; set; }
        public string ConvenioNome { get; set; }
        public string NumContaEscrow { get; set; }
        public string NumADE { get; set; }
        public string Modalidade { get; set; }
        public DateTime DataNascSacado { get; set; }
        public DateTime DataAdmissaoSacado { get; set; }
        public string MatriculaSacado { get; set; }
        public string IDOrgao { get; set; }
        public string OrgaoSacado { get; set; }
        public string NomeRegistradora { get; set; }
        public string CodigoSub { get; set; }
        public int QuantidadeParcelaContratada { get; set; }
        public decimal TaxaJurosOperacao { get; set; }
        public double ValorLiquidoCredito { get; set; }
        public double ValorTotalCredito { get; set; }
        /// <summary>
        /// NumeroParcela is a string, separate from the integer NumParcela above; nothing here
        /// keeps the two in step.
        /// </summary>
        public string NumeroParcela { get; set; }
        public string TipoPessoaEmissor { get; set; }
        public string DocumentoIdentificacaoEmissor { get; set; }
        public string ZipLastros { get; set; }
        public string CodigoBanco { get; set; }
        public string CodigoAgencia { get; set; }
        public string dvAgencia { get; set; }
        public string Conta { get; set; }
        public string dvConta { get; set; }
        public string CPFCNPJ6 { get; set; }
        /// <summary>
        /// ValorTransacao is stored as text, unlike the double amounts, so any formatting or
        /// parsing of it happens outside this class.
        /// </summary>
        public string ValorTransacao { get; set; }
        public string NomeTitular { get; set; }
        public double SplitOriginador { get; set; }
        public string NumeroCCCB { get; set; }
        public double ValorAdicional { get; set; }
        public double TotalCompraFIDC { get; set; }
        /// <summary>
        /// TxFinal, Fee1, Fee2 and IOFCliente are decimal, keeping exact base-10 values, unlike
        /// double amounts such as TotalCompraFIDC.
        /// </summary>
        public decimal TxFinal { get; set; }
        public decimal Fee1 { get; set; }
        public decimal Fee2 { get; set; }
        public decimal IOFCliente { get; set; }
        public string NossoNumero { get; set; }
    }
}
