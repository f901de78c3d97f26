/*
 * Extends ProcessoEsteira with text built from its description and the system name.
 */
using TELVOVIO.Clientes;
using TELVOVIO.Util.Tipos;
using System;

namespace TELVOVIO.BPOCartao.DML.Tipos
{
    public static class TiposCartaoExtensions
    {
        public static String ToDescricao(this TiposCartao.ProcessoEsteira pProcesso)
        {
            // The description acts as a format string, so a {0} placeholder in it receives
            // Sigla.NomeSistema.
            return String.Format(pProcesso.ToDescription(), Sigla.NomeSistema);
        }
    }
}
