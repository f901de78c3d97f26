/*
 * Declares the data-access contract for Promotora records: insert returning an int, update, status
 * change, lookups by code, external code, matriz and login, CNPJ or loja, a description, a
 * paginated list with its count, a DataSet export and links to financing tables.
 * ConsultarListaPromotoras returns CmssPromotoras, a type from the Modulos DML namespace rather
 * than the BPOCartao one.
 */
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.Modulos.DML;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherPromotora
    {
        int IncluirPromotora(Promotora pPromo);
        void AlterarPromotora(Promotora pPromo);
        void AlterarStatus(int pCodigoPromotora, TiposCartao.TipoSituacao pStatus);
        CmssPromotoras ConsultarListaPromotoras();
        Promotora ConsultarPromotora_Codigo(int pCodigoPromotora);
        Promotora ConsultarPromotora_CodExt(string pCodigoExterno);
        Promotoras ConsultarPromotora_Usuario(int pCodigoMatriz, string pLoginUsuario, TiposCartao.TipoSituacao pSituacao);
        Promotoras ConsultarPromotora_CNPJ(string pCNPJ);

        Promotora ConsultarPromotora_Loja(int pCodigoLoja);

        string ConsultarDescricaoPromotora(int pCodigoPromotora);
        /// <summary>
        /// pCodigoMatriz and pStatus are strings here; the count method below repeats every filter
        /// except pStartRow and pMaxRows, so both need the same values.
        /// </summary>
        Promotoras ConsultarPromotora_ListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pFiltroCNPJ, string pNomeFantasia, string pStatus, int pStartRow, int pMaxRows);
        int ConsultarPromotora_QtdListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pFiltroCNPJ, string pNomeFantasia, string pStatus);

        DataSet GetDataSetToCSV(string pLoginUsuario);
        /// <summary>
        /// Inclusion takes pIDTabela, while ExcluirTabFin takes a separate pCodigTabFin and also a
        /// pIdTrans.
        /// </summary>
        void IncluirTabFin(int pCodigoPromotora, int pIDTabela);
        void ExcluirTabFin(int pCodigoPromotora, int pCodigTabFin, int pIdTrans);
    }
}
