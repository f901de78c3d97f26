/*
 * Links an employer to a sindicato by their codes and names, with an active flag and a grid code
 * and description. These are joined into CodigoEDescricao. It follows the same pattern as
 * EmpregadorPromotora, but has no margin flags.
 */
using System;
using TELVOVIO.Util;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class EmpregadorSindicato
    {
        #region Membros da Interface

        private bool _ativo;
        private int _codigoEmpregador;
        private string _nomeEmpregador;
        private int _codigoSindicato;
        private string _nomeSindicato;
        private string _codigoGrid;
        private string _descricaoGrid;

        #endregion

        #region Propriedades
        
        public bool Ativo { get { return _ativo; } set { _ativo = value; } }
        public int CodigoEmpregador { get { return _codigoEmpregador; } set { _codigoEmpregador = value; } }
        public string NomeEmpregador { get { return _nomeEmpregador; } set { _nomeEmpregador = value; } }
        public int CodigoSindicato { get { return _codigoSindicato; } set { _codigoSindicato = value; } }
        public string NomeSindicato { get { return _nomeSindicato; } set { _nomeSindicato = value; } }
        /// <summary>
        /// The setter stores Caracter.StrZ(value, 6), not the raw input. It uses the same call and
        /// length as EmpregadorPromotora.CodigoGrid.
        /// </summary>
        public string CodigoGrid { get { return _codigoGrid; } set { _codigoGrid = Caracter.StrZ(value, 6); } }
        public string DescricaoGrid { get { return _descricaoGrid; } set { _descricaoGrid = value; }}
        /// <summary>
        /// Joins the stored code and description with " - "; null parts become empty text.
        /// </summary>
        public string CodigoEDescricao { get { return _codigoGrid + " - " + _descricaoGrid; } }

        #endregion
    }
}
