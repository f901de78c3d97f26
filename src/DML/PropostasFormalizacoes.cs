/*
 * Holds one proposal's formalization documents, each with a key, name, raw bytes, optional date
 * and received flag.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    public class PropostaFormalizacao
    {        
        /// <summary>
        /// Returns a new list of keys in list order. It is empty when there are no documents, keeps
        /// duplicate keys, and throws NullReferenceException if DocumentosFormalizacao was set to
        /// null.
        /// </summary>
        public List<string> AllKeys()
        {
            var lstRetorno = new List<string>();

            foreach (var item in DocumentosFormalizacao)
            {
                lstRetorno.Add(item.Key);
            }          

            return lstRetorno;
        
        }

        public PropostaFormalizacao()
        {
            // Starting with an empty list lets AllKeys run on a new instance.
            DocumentosFormalizacao = new List<DocumentoFormalizacao>();
        }
        #region [ Propriedades ]
        public int NumeroProposta{ get; set; }
       public List<DocumentoFormalizacao> DocumentosFormalizacao { get; set; }
        #endregion
    }

    public class DocumentoFormalizacao
    {
        public string Key { get; set; }
        public string Nome { get; set; }
        public byte[] Documento { get; set; }
        /// <summary>
        /// Nullable, so a missing date reads as null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? DataCadastro { get; set; }
        public bool Recebido { get; set; }
    }
}
