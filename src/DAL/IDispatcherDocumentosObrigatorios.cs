/*
 * Declares maintenance of required-document groups: a named header, detail rows with type,
 * required flag and pipeline situation, and history copies of both. It also declares mappers from
 * DataRow to entities.
 */
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    interface IDispatcherDocumentosObrigatorios
    {
        void AlterarDocumentosObrigatorios(int pID, string pNome);
        DocumentoDetalhes ConsultarDocumentoDetalhes(int pID);
        DocumentoObrigatorio ConsultarDocumentoObrigatorio(int pID);
        DocumentosObrigatorios ConsultarListaDocumentosObrigatorios(string pNome);
        /// <summary>
        /// Deletes every detail of a group by pID, and takes no sequence number.
        /// </summary>
        void ExcluirDocumentosObrigatoriosDetalhes(int pID);
        int IncluirDocumentosObrigatorios(string pNome, int pLoginUsuario);
        void IncluirDocumentosObrigatoriosDetalhes(int pID, TiposCartao.TipoDocumento pTipoDoc, bool pObrigatorio, string pSituacaoEsteira);
        /// <summary>
        /// Returns an int. The detail-history method takes a pID together with a sequence number.
        /// </summary>
        int IncluirHistoricoDocumentosObrigatorios(int pID, int pUsuarioAlteracao);
        void IncluirHistoricoDocumentosObrigatoriosDetalhes(int pID, int pNrSeq);

        // Helper para Preencher Dataset
        DocumentoDetalhe PreencherDataSetDocumentoDetalhes(System.Data.DataRow dr);
        DocumentoObrigatorio PreencherDataSetDocumentosObrigatorios(System.Data.DataRow dr);
    }
}
