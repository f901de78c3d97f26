/*
 * Maintains the sets of mandatory documents tied to products and checks a proposal against them.
 * Edits to a set and to its detail rows first copy the current state into history and then change
 * it, inside a DispatcherTransacionalJD transaction that is rolled back on any error and rethrown
 * with a Portuguese message. ValidarCheckListDocumentosObrigatorios combines the product, the
 * proposal's current stage and its uploaded documents through BoProduto and BoProposta.
 */
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoDocumentosObrigatorios
    {
        public DocumentoObrigatorio ConsultarDocumentoObrigatorio(int pID)
        {
            var dao = new DispatcherDocumentosObrigatorios();

            return dao.ConsultarDocumentoObrigatorio(pID);
        }

        public DocumentosObrigatorios ConsultarListaDocumentosObrigatorios(string pNome)
        {
            var dao = new DispatcherDocumentosObrigatorios();

            return dao.ConsultarListaDocumentosObrigatorios(pNome);
        }

        public int IncluirDocumentosObrigatorios(string pNome, int pLoginUsuario)
        {
            var dao = new DispatcherDocumentosObrigatorios();

            return dao.IncluirDocumentosObrigatorios(pNome, pLoginUsuario);
        }

        public int AlterarDocumentosObrigatorios(int pID, string pNome, int pUsuarioAlteracao)
        {
            var dao = new DispatcherDocumentosObrigatorios();
            // The dispatcher is enlisted before BeginTrans so that the history insert and the
            // update below share one transaction.
            var dts = new DispatcherTransacionalJD();
            dts.AddDispatcher(dao);
            dts.BeginTrans();

            try
            {
                // History is written before the update so that it captures the values being
                // replaced; the sequence number it returns matches the pNrSeq parameter of
                // AtualizarDocumentosObrigatoriosDetalhes.
                int nrSeq = dao.IncluirHistoricoDocumentosObrigatorios(pID, pUsuarioAlteracao);

                dao.AlterarDocumentosObrigatorios(pID, pNome);

                dts.Commit();

                return nrSeq;
            }
            catch (System.Exception ex)
            {
                dts.Rollback();

                // Only the original exception's message is kept; the exception itself is not
                // attached as the inner exception.
                throw new System.Exception("Erro na alteração de Documentos Obrigatórios: " + ex.Message);
            }
        }

        public void AtualizarDocumentosObrigatoriosDetalhes(DocumentoDetalhes pDocumentoDetalhes, int pNrSeq)
        {
            var dao = new DispatcherDocumentosObrigatorios();
            var dts = new DispatcherTransacionalJD();
            dts.AddDispatcher(dao);
            dts.BeginTrans();

            try
            {
                // The first entry's ID identifies the whole set, so the collection needs at least
                // one item; the old rows are copied to history under pNrSeq and deleted, and then
                // every item is reinserted under that same ID.
                dao.IncluirHistoricoDocumentosObrigatoriosDetalhes(pDocumentoDetalhes[0].ID, pNrSeq);

                dao.ExcluirDocumentosObrigatoriosDetalhes(pDocumentoDetalhes[0].ID);

                foreach (DocumentoDetalhe item in pDocumentoDetalhes)
                {
                    dao.IncluirDocumentosObrigatoriosDetalhes(pDocumentoDetalhes[0].ID, item.TipoDocumento
                        , item.Obrigatorio, item.SituacaoEsteira);
                }

                dts.Commit();
            }
            catch (System.Exception ex)
            {
                dts.Rollback();

                throw new System.Exception("Erro na atualização de Documentos Obrigatórios Detalhes: " + ex.Message);
            }
        }

        public DocumentoDetalhes ConsultarDocumentoDetalhes(int pID)
        {
            var dao = new DispatcherDocumentosObrigatorios();

            return dao.ConsultarDocumentoDetalhes(pID);
        }

        public bool ValidarCheckListDocumentosObrigatorios(int pNumeroProposta)
        {
            // Starts true, so a product without a checklist (a null product or
            // IDDocumentosObrigatorios 0) and a proposal without a situation both pass; a null
            // document list fails.
            bool isValido = true;

            BoProduto boProduto = new BoProduto();
            Produto produto = boProduto.ConsultarProdutoProposta(pNumeroProposta);

            if (produto != null && produto.IDDocumentosObrigatorios != 0)
            {
                BoProposta boProposta = new BoProposta();
                PropostasSituacao psSituacao = boProposta.ConsultarSituacaoProposta(pNumeroProposta, true);

                if (psSituacao != null)
                {
                    var psDocumentos = boProposta.ConsultarDocumentosProposta(pNumeroProposta);

                    if (psDocumentos != null)
                    {
                        foreach (var d in ConsultarDocumentoDetalhes(produto.IDDocumentosObrigatorios))
                        {
                            // Only mandatory details whose SituacaoEsteira converts to the
                            // proposal's current situation (first row) are checked. For example, a
                            // mandatory detail for the current stage with no proposal document of
                            // its TipoDocumento sets false and stops the loop, so a single missing
                            // document is enough to fail.
                            if (d.Obrigatorio && psSituacao[0].SituacaoProposta == TiposCartao.ConverterTipoSituacaoProposta(d.SituacaoEsteira))
                            {
                                if (psDocumentos.Find(x => x.TipoDocumento == d.TipoDocumento) == null)
                                {
                                    isValido = false;
                                    break;
                                }
                                else
                                    isValido = true;
                            }
                            else
                                isValido = true;
                        }
                    }
                    else
                        isValido = false;
                }
            }

            return isValido;
        }
    }
}
