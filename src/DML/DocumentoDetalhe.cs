/*
 * Links one document type to whether it is required and a free-text SituacaoEsteira, under an
 * integer ID.
 */
using System;
using TipoDocumento = TELVOVIO.BPOCartao.DML.TiposCartao.TipoDocumento;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable()]
    public class DocumentoDetalhe
    {
        public int ID { get; set; }
        public TipoDocumento TipoDocumento { get; set; }
        public bool Obrigatorio { get; set; }
        public string SituacaoEsteira { get; set; }
    }
}
