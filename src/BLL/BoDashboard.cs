/*
 * Returns the dashboard for a user login and reference date by delegating to a fresh
 * DispatcherDashboard.
 */
using TELVOVIO.BPOCartao.DAL;
using System;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoDashboard
    {
        public DashBoard ObterDashBoard(string pLoginUsuario, DateTime pDataReferencia)
        {
            var dao = new DispatcherDashboard();
            return dao.ObterDashBoard(pLoginUsuario, pDataReferencia);
        }
    }
}
