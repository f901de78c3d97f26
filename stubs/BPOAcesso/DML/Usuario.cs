// Stand-in for the maker's TELVOVIO.BPOAcesso library: the logged-in user and its authority level (written from this project's callers).
using System;

namespace TELVOVIO.BPOAcesso.DML
{
    /// <summary>
    /// Usuário logado que atua nas propostas.
    /// </summary>
    [Serializable]
    public class Usuario
    {
        #region => Propriedades

        /// <summary>
        /// Código do usuário.
        /// </summary>
        public int CodigoUsuario { get; set; }

        /// <summary>
        /// Alçada do usuário; nula quando o usuário não tem alçada.
        /// </summary>
        public AlcadaUsuario AlcadaUsuario { get; set; }

        #endregion
    }

    /// <summary>
    /// Alçada de um usuário: as fases da esteira em que ele pode atuar.
    /// </summary>
    [Serializable]
    public class AlcadaUsuario
    {
        private string[] _fases = new string[0];

        /// <summary>
        /// Números das fases com dois dígitos (ex.: "01", "03"). Nunca nulo.
        /// </summary>
        public string[] Fases
        {
            get { return _fases; }
            set { _fases = value ?? new string[0]; }
        }
    }
}
