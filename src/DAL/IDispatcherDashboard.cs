using System;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Interface para Model de DashBoard
    /// </summary>
    internal interface IDispatcherDashboard
    {
        /// <summary>
        /// Montar resultado da Dashboard de acordo com o usuário e data informados.
        /// </summary>
        /// <param name="pLoginUsuario">Login do usuário.</param>
        /// <param name="pDataReferencia">Data de referência.</param>
        /// <returns>Dados da Dashboard.</returns>
        DashBoard ObterDashBoard(string pLoginUsuario, DateTime pDataReferencia);
    }
}
