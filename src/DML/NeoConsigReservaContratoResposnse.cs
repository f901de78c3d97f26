/*
 * Reservation reply: the bank code, client and contract ids, the transaction time (read from
 * dtHrTransacao) and the operation id, plus a success object.
 */
using Newtonsoft.Json;
using System;

namespace TELVOVIO.BPOCartao.DML
{
    public class NeoConsigReservaContratoResposnse
    {

        [JsonProperty(PropertyName = "codBanco")]
        public int CodigoBanco { get; set; }
        public string CPF { get; set; }
        public string Matricula { get; set; }
        /// <summary>
        /// The contract id is a string here but an int in NeoConsigConsultaContrato.
        /// </summary>
        public string IdContrato { get; set; }

        [JsonProperty(PropertyName = "dtHrTransacao")]
        public DateTime HorarioTransacao { get; set; }
        public int IdOperacao { get; set; }

        public Sucesso sucesso { get; set; }

    }
}
