/*
 * Handles proposals sent to the Maxima side, its GED checklist per proposal type, and a register
 * of banks, and exports user data for CSV through IExtrairDadosCSV. Most methods forward to the
 * one DispatcherTelreNix created in the constructor. ConsultarBancosAtivos adds filtering of its
 * own, and GetDataSetToCSV uses a dispatcher of its own.
 */
using System.Data;
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using static TELVOVIO.BPOPadrao.DML.Tipos;
using TELVOVIO.BPOPadrao.Interfaces;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoTelreNix : IExtrairDadosCSV
    {
        private DispatcherTelreNix dspTelreNix;

        public BoTelreNix()
        {
            dspTelreNix = new DispatcherTelreNix();
        }

        /// <summary>
        /// Stores the internal proposal number together with the Maxima proposal and contract
        /// numbers, the user and the proposal situation.
        /// </summary>
        public void IncluirPropostaTelreNix(int pNumeroProposta, string pNumeroPropostaMaxima, string pNumeroContratoMaxima, string pLoginUsuario, TipoSituacaoProposta pSituacaoProposta)
        {
            dspTelreNix.IncluirPropostaTelreNix(pNumeroProposta, pNumeroPropostaMaxima, pNumeroContratoMaxima, pLoginUsuario, pSituacaoProposta);
        }

        public MaximaProposta ConsultarPropostaTelreNix(int pNumeroProposta)
        {
            return dspTelreNix.ConsultarPropostaTelreNix(pNumeroProposta);
        }

        public MaximaGEDLista ConsultarCheckListGEDMaxima(TipoProposta pTipoProposta)
        {
            return dspTelreNix.ConsultarCheckListGEDMaxima(pTipoProposta);
        }

        public MaximaBanco ConsultaDadosBanco(int pNumeroBanco)
        {
            return dspTelreNix.ConsultaDadosBanco(pNumeroBanco);
        }

        public MaximaBancos ConsultarBancos_ListaPaginada(int pNumeroBanco, string pNomeBanco, int pStartRow, int pMaxRows)
        {
            return dspTelreNix.ConsultarBancos_ListaPaginada(pNumeroBanco, pNomeBanco, pStartRow, pMaxRows);
        }

        public int ConsultarBancos_QtdListaPaginada(int pNumeroBanco, string pNomeBanco)
        {
            return dspTelreNix.ConsultarBancos_QtdListaPaginada(pNumeroBanco, pNomeBanco);
        }

        /// <summary>
        /// Reads one page of banks starting at row 0 with pMaxRows 1000, keeps those whose Ativo is
        /// true and wraps them in a new MaximaBancos. Banks outside that page are never seen, and a
        /// null page gives null rather than an empty list. Example: a page of 3 banks with 2 active
        /// gives 2.
        /// </summary>
        public MaximaBancos ConsultarBancosAtivos()
        {
            MaximaBancos bancos = dspTelreNix.ConsultarBancos_ListaPaginada(0, string.Empty, 0, 1000);
            return bancos == null ? null : new MaximaBancos(bancos.FindAll(b => b.Ativo));
        }

        /// <summary>
        /// Bank flags such as pBancoDigital, pPermiteTransfer and pAtivo travel as strings, while
        /// the list read back exposes Ativo as the bool that ConsultarBancosAtivos filters on.
        /// </summary>
        public void IncluirBanco(int pNumeroBanco, string pNomeBanco, string pCNPJ, TipoConta pTipoConta, string pAgencia, string pAgenciaDV, string pConta, string pContaDV, string pCodigoOperacao, string pBancoDigital, string pPermiteTransfer, string pAtivo)
        {
            dspTelreNix.IncluirBanco(pNumeroBanco, pNomeBanco, pCNPJ, pTipoConta, pAgencia, pAgenciaDV, pConta, pContaDV, pCodigoOperacao, pBancoDigital, pPermiteTransfer, pAtivo);
        }

        public void AlterarBanco(int pNumeroBanco, string pNomeBanco, string pCNPJ, TipoConta pTipoConta, string pAgencia, string pAgenciaDV, string pConta, string pContaDV, string pCodigoOperacao, string pBancoDigital, string pPermiteTransfer, string pAtivo)
        {
            dspTelreNix.AlterarBanco(pNumeroBanco, pNomeBanco, pCNPJ, pTipoConta, pAgencia, pAgenciaDV, pConta, pContaDV, pCodigoOperacao, pBancoDigital, pPermiteTransfer, pAtivo);
        }

        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            DispatcherTelreNix dsp = new DispatcherTelreNix();
            return dsp.GetDataSetToCSV(pLoginUsuario);
        }
    }
}
