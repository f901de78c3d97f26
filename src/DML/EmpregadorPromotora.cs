/*
 * Links an employer to a promotora by their codes and names, with an active flag, margin query and
 * reservation flags, and a layout. CodigoGrid and DescricaoGrid feed the combined CodigoEDescricao
 * text. The only setter that changes its input is CodigoGrid, which passes the value through
 * Caracter.StrZ.
 */
using System;
using TELVOVIO.Util;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class EmpregadorPromotora
    {
        #region Membros da Interface

        private bool _ativo;
        private int _codigoEmpregador;
        private string _nomeEmpregador;
        private int _codigoPromotora;
        private string _nomePromotora;
        private string _codigoGrid;
        private string _descricaoGrid;
        private bool _possuiConsultaMargem;
        private bool _possuiReservaMargem;

        #endregion

        #region Propriedades

        public bool Ativo { get { return _ativo; } set { _ativo = value; } }

        public int CodigoEmpregador { get { return _codigoEmpregador; } set { _codigoEmpregador = value; } }

        public string NomeEmpregador { get { return _nomeEmpregador; } set { _nomeEmpregador = value; } }

        public int CodigoPromotora { get { return _codigoPromotora; } set { _codigoPromotora = value; } }

        public string NomePromotora { get { return _nomePromotora; } set { _nomePromotora = value; } }

        /// <summary>
        /// Stores Caracter.StrZ(value, 6) instead of the raw value, so the getter may return
        /// something other than what was assigned.
        /// </summary>
        public string CodigoGrid { get { return _codigoGrid; } set { _codigoGrid = Caracter.StrZ(value, 6); } }

        public string DescricaoGrid { get { return _descricaoGrid; } set { _descricaoGrid = value; } }

        /// <summary>
        /// Uses the stored, already converted code. A null code or description concatenates as
        /// empty text.
        /// </summary>
        public string CodigoEDescricao { get { return _codigoGrid + " - " + _descricaoGrid; } }

        public bool PossuiConsultaMargem { get { return _possuiConsultaMargem; } set { _possuiConsultaMargem = value; } }

        public bool PossuiReservaMargem { get { return _possuiReservaMargem; } set { _possuiReservaMargem = value; } }

        public TiposCartao.LayoutConsignacao LayoutConsignacao { get; set; }

        #endregion
    }
}
