/*
 * Implements ILogWebHookModel as one logged request: its ID, proposal number, endpoint, request
 * date and body text.
 */
using System;
using TELVOVIO.BPOPadrao.Interfaces;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
    public class LogWebHook : ILogWebHookModel
    {
        #region Properties

        public int IDRequisicao { get; set; }

        public int NumeroProposta { get; set; }

        public string EndPoint { get; set; }

        public DateTime DataRequisicao { get; set; }

        public string Body { get; set; }

        #endregion
    }
}
