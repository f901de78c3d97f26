/*
 * Records a code and name linked to an employer through CodigoEmpregador, with an active flag, a
 * registration date and external and averbação codes. Values sit in private backing fields with no
 * checks.
 */
using System;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class EmpregadorOrgao
    {
        #region Membros da Interface

        private string _codigo;
        private int _codigoEmpregador;
        private string _nomeOrgao;
        private bool _ativo;
        private DateTime _dataCadastro;

        #endregion

        #region Propriedades

        public string Codigo { get { return _codigo; } set { _codigo = value; } }
        public int CodigoEmpregador { get { return _codigoEmpregador; } set { _codigoEmpregador = value; } }
        public string NomeOrgao { get { return _nomeOrgao; } set { _nomeOrgao = value; } }
        /// <summary>
        /// Built on every read from the two fields. A null part concatenates as empty, so "12" and
        /// "Sede" give "12 - Sede", and two nulls give " - ".
        /// </summary>
        public string CodigoEDescricao { get { return _codigo + " - " + _nomeOrgao; } }
        public bool Ativo { get { return _ativo; } set { _ativo = value; } }
        public DateTime DataCadastro { get { return _dataCadastro; } set { _dataCadastro = value; } }
        public string CodigoExterno { get; set; }
        public string CodigoAverbacao { get; set; }

        #endregion
    }
}
