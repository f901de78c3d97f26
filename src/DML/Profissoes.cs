using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Marked [Serializable] like its list Profissoes, so binary serialization of the
    /// list also covers the items.
    /// </summary>
    [Serializable]
    public class Profissao
    {

        private int _codigoProfissao;
        private string _descricaoProfissao;

        public int CodigoProfissao
        {
            get { return _codigoProfissao; }
            set { _codigoProfissao = value; }
        }

        public string DescricaoProfissao
        {
            get { return _descricaoProfissao; }
            set { _descricaoProfissao = value; }
        }

    }

    [Serializable]
    public class Profissoes : List<Profissao>
    {
        public Profissoes() { }
        public Profissoes(List<Profissao> pList) : base(pList) { }
    }
}
