/*
 * Implements IEnderecoModel as a plain address record. Every member stores its value unchanged,
 * except UF, which is trimmed on read.
 */
using System;
using static TELVOVIO.BPOPadrao.DML.Tipos;
using TELVOVIO.BPOPadrao.Interfaces;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class Endereco : IEnderecoModel
    {
        #region Membros de Interface

        private string _uf = string.Empty;

        #endregion

        #region Propriedades

        public TipoEndereco TipoEndereco { get; set; }

        public string CEP { get; set; }

        public string Logradouro { get; set; }

        public string Numero { get; set; }

        public string Complemento { get; set; }

        public string Bairro { get; set; }

        public string Cidade { get; set; }

        public string UF
        {
            // Trims only on read, so the stored value keeps its spaces. The field starts as an
            // empty string, and an assigned null reads back as null.
            get { return this._uf == null ? null : this._uf.Trim(); }
            set { this._uf = value; }
        }
        public string Latitude { get; set; }

        public string Longitude { get; set; }

        #endregion
    }
}
