/*
 * Reads and saves formalization records, with their tag keys, through a DispatcherFormalizacao
 * created for each call. Reads pass straight through. The save is an upsert that chooses update or
 * insert from the given identifier and then rewrites the tag set to match the supplied collection.
 */
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOPadrao;
using TELVOVIO.Util;
using System;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoFormalizacao
    {
        #region Consultar

        /// <summary>
        /// Consulta uma Formalização pelo Id da Formalização
        /// </summary>
        /// <param name="pIDFormalizacao">Id da Formalização</param>
        /// <returns>Objeto Formalização</returns>
        public Formalizacao ConsultarFormalizacao(int pIDFormalizacao)
        {
            DispatcherFormalizacao dsp = new DispatcherFormalizacao();

            return dsp.ConsultarFormalizacao(pIDFormalizacao);
        }

        /// <summary>
        /// Consulta Listagem com todas as Formalizações ativas
        /// </summary>
        public Formalizacoes ConsultarListaFormalizacao()
        {
            DispatcherFormalizacao dsp = new DispatcherFormalizacao();

            return dsp.ConsultarListaFormalizacao();
        }
        #endregion

        #region Operação

        /// <summary>
        /// Inclui ou Altera uma Formalização
        /// IDFormalizacao = 0, inclui
        /// IDFormalizacao > 0, Altera Registro
        /// </summary>
        public int IncluirFormalizacao(int pIDFormalizacao, string pNomeFormalizacao, string pNomeDocumento, string pTipoDocumento,
                                       string pIDTemplate, string pIDPasta, bool pSelfie, bool pDocumentoIdentificacao, bool pLiveness,
                                       string pDocumentoAdicional, FormalizacaoTAGs pTAGs,
                                       string pLoginUsuario)
        {
            DispatcherFormalizacao dsp = new DispatcherFormalizacao();
            int IDFormalizacao;

            // Only a positive identifier updates; zero or a negative value inserts. pIDPasta
            // reaches the dispatcher only on the insert path.
            if (pIDFormalizacao > 0)
            {
                IDFormalizacao = pIDFormalizacao;
                dsp.AlterarFormalizacao(pIDFormalizacao, pNomeFormalizacao, pNomeDocumento, pTipoDocumento, pIDTemplate, pSelfie, pDocumentoIdentificacao, pLiveness,
                                        pDocumentoAdicional, pLoginUsuario);

                //Exclui TAGs da Formalizacao
                dsp.ExcluirFormalizacaoTAG(pIDFormalizacao, String.Empty);
            }
            else
            {
                IDFormalizacao = dsp.IncluirFormalizacao(pNomeFormalizacao, pNomeDocumento, pTipoDocumento, pIDTemplate, pIDPasta, pSelfie, pDocumentoIdentificacao, pLiveness,
                    pDocumentoAdicional, pLoginUsuario);
            }

            //Inclui TAGs da Formalizacao
            foreach (FormalizacaoTAG item in pTAGs)
            {
                dsp.IncluirFormalizacaoTAG(IDFormalizacao, item.Chave);
            }

            // This is the caller's identifier on update, or the newly assigned one on insert.
            return IDFormalizacao;
        }

        #endregion
    }
}
