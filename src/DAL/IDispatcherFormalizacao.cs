/*
 * Declares maintenance of formalization setups, each holding document names, a template ID,
 * selfie, identification and liveness flags, and an extra document. It also declares the TAG keys
 * attached to each setup.
 */
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    interface IDispatcherFormalizacao
    {
        void AlterarFormalizacao(int pIDFormalizacao, string pNomeFormalizacao, string pNomeDocumento, string pTipoDocumento, string pIDTemplate, bool pSelfie, bool pDocumentoIdentificacao, bool pLiveness, string pDocumentoAdicional, string pLoginUsuario);
        Formalizacao ConsultarFormalizacao(int pIDFormalizacao);
        Formalizacoes ConsultarListaFormalizacao();
        FormalizacaoTAGs ConsultarTAGsFormalizacao(int pIDFormalizacao);
        void ExcluirFormalizacaoTAG(int pIDFormalizacao, string pChave);
        /// <summary>
        /// Unlike the update method, inclusion also takes a folder ID and returns an int.
        /// </summary>
        int IncluirFormalizacao(string pNomeFormalizacao, string pNomeDocumento, string pTipoDocumento, string pIDTemplate, string pIDPasta, bool pSelfie, bool pDocumentoIdentificacao, bool pLiveness, string pDocumentoAdicional, string pLoginUsuario);
        /// <summary>
        /// TAGs are added and removed one at a time, each identified by formalization ID and key
        /// string.
        /// </summary>
        void IncluirFormalizacaoTAG(int pIDFormalizacao, string pChave);
    }
}
