/*
 * Margin query reply contracts. The root holds bank and agreement codes, one dadosConsulta block
 * and a list of status messages. The data block carries the client's name, email, contract number,
 * agreement and a list of margins per product. All members are marked DataMember, so each
 * serializes under its lowercase name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Status is a list, so one reply may carry several code and message pairs.
    /// </summary>
    [DataContract()]
    public class NeoConsigResponseConsultaMargem
    {
        // Codigo do banco
        [DataMember]
        public string codBanco { get; set; }

        // Codigo do convenio
        [DataMember]
        public string codConvenio { get; set; }

        // Dados da consulta
        [DataMember]
        public NeoConsigResponseConsultaMargemDados dadosConsulta { get; set; }

        // Status
        [DataMember]
        public List<NeoConsigResponseMensagem> status { get; set; }

    }

    /// <summary>
    /// Client data returned for the consulted CPF and registration.
    /// </summary>
    [DataContract()]
    public class NeoConsigResponseConsultaMargemDados
    {
        // Nome Cliente
        [DataMember]
        public string nome { get; set; }

        // E-mail
        [DataMember]
        public string email { get; set; }

        // Margens
        [DataMember]
        public List<NeoConsigResponseConsultaMargemDadosMargens> margens { get; set; }

        /// <summary>
        /// Contract number and agreement are returned alongside the margins as plain strings.
        /// </summary>
        [DataMember]
        public string numeroContrato { get; set; }

        [DataMember]
        public string convenio { get; set; }
    }

    /// <summary>
    /// One available margin per product; margem is a double, unlike the decimal amounts used in
    /// reservations.
    /// </summary>
    [DataContract()]
    public class NeoConsigResponseConsultaMargemDadosMargens
    {
        /// <summary>
        /// Id do produto
        /// </summary>
        [DataMember]
        public int pro_id { get; set; }

        /// <summary>
        /// Descrição do produto
        /// </summary>
        [DataMember]
        public string pro_nome { get; set; }

        /// <summary>
        /// Valor margem disponível
        /// </summary>
        [DataMember]
        public double margem { get; set; }
    }

    /// <summary>
    /// Return code and message pair used in the status list.
    /// </summary>
    [DataContract()]
    public class NeoConsigResponseMensagem
    {
        // codigo retorno
        [DataMember]
        public int codigo { get; set; }

        // Mensagem
        [DataMember]
        public string mensagem { get; set; }
    }
}
