/*
 * Describes one formalization setup: its names, document type, template and folder IDs, capture
 * flags for selfie, ID document and liveness, an extra document, the user login and its tags.
 */
using System;
using static TELVOVIO.BPOPadrao.DML.Tipos;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Formalizacao
    {
        public int IDFormalizacao { get; set; }

        public string NomeFormalizacao { get; set; }

        public string NomeDocumento { get; set; }

        public string TipoDocumento { get; set; }

        public string IDTemplate { get; set; }

        public string IDPasta { get; set; }

        public bool CapturarSelfie { get; set; }

        public bool CapturarDocumentoIdentificacao { get; set; }

        public bool CapturarLiveness { get; set; }

        public string DocumentoAdicional { get; set; }

        public string LoginUsuario { get; set; }

        /// <summary>
        /// A plain auto-property, so it reads as null until a list is assigned.
        /// </summary>
        public FormalizacaoTAGs TAGs { get; set; }
    }
}
