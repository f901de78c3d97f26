/*
 * Models for a digital formalization exchange. PropostaBPO records one proposal's averbação
 * situation, value, message and request time, and PropostasBPO lists them.
 * APIBPOFormalizacaoDigital pairs a Proposta with a Cliente, and the data-contract classes hold
 * the token, create-proposal and notification replies.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;



namespace TELVOVIO.BPOCartao.DML
{
    public class PropostaBPO
    {
        public int NumeroProposta { get; set; }
        public int Sequencial { get; set; }
        public string Login { get; set; }
        public TiposCartao.BPOSituacaoAverbacao SituacaoAverbacao { get; set; }
        public double ValorAverbado { get; set; }
        public string Mensagem { get; set; }
        public string ADE { get; set; }
        public string CodigoEmprestimo { get; set; }
        /// <summary>
        /// Holds DateTime.MinValue when never set.
        /// </summary>
        public DateTime DataHoraSolicitacao { get; set; }

    }

    public class PropostasBPO : List<PropostaBPO>
    {
        public PropostasBPO() { }
        /// <summary>
        /// Copies the items of pList into the new list; a null pList throws ArgumentNullException,
        /// as List&lt;T&gt;'s collection constructor does.
        /// </summary>
        public PropostasBPO(List<PropostaBPO> pList) : base(pList) { }
    }

    [Serializable()]
    public class APIBPOFormalizacaoDigital
    {
        public Proposta Proposta { get; set; }
        public Cliente Cliente { get; set; }

    }



    /// <summary>
    /// When the reply has no errors member, errors is left null rather than an empty list, so
    /// callers test for null before iterating.
    /// </summary>
    [DataContract]
    public class APIBPOJSONResponseToken
    {
        [DataMember]
        public string token { get; set; }

        [DataMember]
        public bool success { get; set; }

        [DataMember]

        public List<APIBPOJSONResponseCreateProposalErrors> errors { get; set; }
    }

    [DataContract]
    public class APIBPOJSONResponseCreateProposalErrors
    {
        [DataMember]
        public string description { get; set; }
    }

    [DataContract]
    public class APIBPOJSONResponseCreateProposal
    {
        [DataMember]
        public bool success { get; set; }

        [DataMember]
        public string id { get; set; }

        [DataMember]
        public string message { get; set; }
    }

    [DataContract]
    public class APIBPONotificaDigital
    {
        [DataMember]
        public int NumeroProposta { get; set; }

        [DataMember]
        public string NumeroOperacaoConsignada { get; set; }

        [DataMember]
        public int Situacao { get; set; }

        [DataMember]
        public string MensagemErro { get; set; }
    }
}
