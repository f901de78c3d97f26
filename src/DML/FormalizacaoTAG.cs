/*
 * A key and description tied to a Formalizacao through IDFormalizacao.
 */
using System;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class FormalizacaoTAG
    {
        public int IDFormalizacao { get; set; }

        public string Chave { get; set; }

        public string Descricao { get; set; }
    }
}
