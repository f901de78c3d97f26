// Stand-in for the maker's TELVOVIO.BPOAcesso library: the base class of the registration origins (written from this project's callers).
using System;

namespace TELVOVIO.BPOAcesso.DML
{
    /// <summary>
    /// Origem de uma proposta ou de um acesso (matriz, promotora, loja, gerente, empregador,
    /// sindicato): um código e uma descrição. As classes derivadas dão nomes próprios à descrição
    /// (NomeLoja, NomePromotora...).
    /// </summary>
    [Serializable]
    public class Origem
    {
        #region => Propriedades

        /// <summary>
        /// Código da origem, como texto (ex.: "000012").
        /// </summary>
        public string Codigo { get; set; }

        /// <summary>
        /// Descrição (nome) da origem.
        /// </summary>
        public string Descricao { get; set; }

        /// <summary>
        /// Código e descrição para exibição, ex.: "000012 - LOJA CENTRO".
        /// </summary>
        public virtual string CodigoEDescricao
        {
            get { return Codigo + " - " + Descricao; }
        }

        #endregion
    }
}
