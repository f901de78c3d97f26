/*
 * Commercial-manager operations for CSV export, paged listing and its count, insert, update and
 * lookup by code, each forwarding to a DispatcherGerenteComercial created on the spot. Insert and
 * update wrap their arguments in a GerenteComercial before passing it on. Name and CPF go through
 * without case change or checks, and no failures are caught in this layer.
 */
using System.Data;
using TELVOVIO.BPOCartao.DAL.Dispatchers.GerenteComercial;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOPadrao.Interfaces;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoGerenteComercial : IExtrairDadosCSV
    {
        #region Extrair para CSV

        /// <summary>
        /// Interface para extrar os dados em CSV
        /// </summary>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            // Fulfils IExtrairDadosCSV with the dispatcher's DataSet for this login.
            return new DispatcherGerenteComercial().GetDataSetToCSV(pLoginUsuario);
        }
        #endregion

        #region Consulta com paginação

        /// <summary>
        /// Lista com paginação Gerentes Comerciais
        /// </summary>
        public GerentesComerciais GerenteComercial_ListaPaginada(string pLoginUsuario, int pStartRow, int pMaxRows)
        {
            return new DispatcherGerenteComercial().GerenteComercial_ListaPaginada(pLoginUsuario, pStartRow, pMaxRows);
        }

        /// <summary>
        /// Quantidade Gerentes Comerciais
        /// </summary>
        public int GerenteComercial_QtdListaPaginada(string pLoginUsuario)
        {
            return new DispatcherGerenteComercial().GerenteComercial_QtdListaPaginada(pLoginUsuario);
        }
        #endregion

        #region Operação

        /// <summary>
        /// Altera um Gerente Comercial
        /// </summary>
        public void AlterarGerenteComercial(int pCodigoGerente, string pNomeGerente, string pCPFGerente)
        {
            // The update carries the code, which identifies the record to change; name and CPF are
            // copied as received.
            GerenteComercial pGerente = new GerenteComercial();

            pGerente.CodigoGerenteComercial = pCodigoGerente;
            pGerente.NomeGerenteComercial = pNomeGerente;
            pGerente.CPFGerenteComercial = pCPFGerente;

            new DispatcherGerenteComercial().AlterarGerenteComercial(pGerente);
        }

        /// <summary>
        /// Inclui um novo Gerente Comercial
        /// </summary>
        public int IncluirGerenteComercial(string pNomeGerente, string pCPF)
        {
            DispatcherGerenteComercial dsp = new DispatcherGerenteComercial();

            // No code is set on the entity; the int returned by the dispatcher is the caller's
            // only handle to the new record.
            GerenteComercial pGerente = new GerenteComercial();

            pGerente.NomeGerenteComercial = pNomeGerente;
            pGerente.CPFGerenteComercial = pCPF;

            return dsp.IncluirGerenteComercial(pGerente);
        }
        #endregion

        #region Consultar

        /// <summary>
        /// Consulta um Gerente Comercial pelo Código
        /// </summary>
        public GerenteComercial ConsultarGerenteComercial(int pCodigoGerenteComercial)
        {
            return new DispatcherGerenteComercial().ConsultarGerenteComercial(pCodigoGerenteComercial);
        }
        #endregion
    }
}
