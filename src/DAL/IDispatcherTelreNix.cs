/*
 * Declares bank registry maintenance with paged listing, proposal records with their external
 * proposal and contract numbers, a document checklist by proposal type, and the CSV export data.
 */
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOPadrao.DML.Tipos;

namespace TELVOVIO.BPOCartao.DAL
{
    public interface IDispatcherTelreNix
    {
        /// <summary>
        /// Takes the same parameters as IncluirBanco, with the bank number as the key. The digital,
        /// transfer and active flags are passed as strings.
        /// </summary>
        void AlterarBanco(int pNumeroBanco, string pNomeBanco, string pCNPJ, TipoConta pTipoConta, string pAgencia, string pAgenciaDV, string pConta, string pContaDV, string pCodigoOperacao, string pBancoDigital, string pPermiteTransfer, string pAtivo);
        MaximaBanco ConsultaDadosBanco(int pNumeroBanco);
        /// <summary>
        /// Takes the same bank number and name filters as the count method below. pStartRow and
        /// pMaxRows select the page.
        /// </summary>
        MaximaBancos ConsultarBancos_ListaPaginada(int pNumeroBanco, string pNomeBanco, int pStartRow, int pMaxRows);
        int ConsultarBancos_QtdListaPaginada(int pNumeroBanco, string pNomeBanco);
        MaximaGEDLista ConsultarCheckListGEDMaxima(TiposCartao.TipoProposta pTipoProposta);
        MaximaProposta ConsultarPropostaTelreNix(int pNumeroProposta);

        /// <summary>
        /// Método para obter os dados para gerar o CSV.
        /// </summary>
        /// <param name="pLoginUsuario">Usuário que está validando o retorno dos dados.</param>
        /// <returns>Dataset com os dados para geração de CSV.</returns>
        System.Data.DataSet GetDataSetToCSV(string pLoginUsuario);
        void IncluirBanco(int pNumeroBanco, string pNomeBanco, string pCNPJ, TipoConta pTipoConta, string pAgencia, string pAgenciaDV, string pConta, string pContaDV, string pCodigoOperacao, string pBancoDigital, string pPermiteTransfer, string pAtivo);
        /// <summary>
        /// Stores the proposal number with pNumeroPropostaMaxima, pNumeroContratoMaxima, the login
        /// and a TipoSituacaoProposta.
        /// </summary>
        void IncluirPropostaTelreNix(int pNumeroProposta, string pNumeroPropostaMaxima, string pNumeroContratoMaxima, string pLoginUsuario, TiposCartao.TipoSituacaoProposta pSituacaoProposta);
    }
}
