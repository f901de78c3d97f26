/*
 * Request and response shapes for a proposal service. The token response holds a success flag and
 * an errors list. The create-proposal request carries a product code, a creation date, the people
 * involved, an initial workflow step and one or more simulations, each with amounts, dates, term
 * and rates.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class KapMugJSONResponseToken
    {
        [DataMember]
        public string token { get; set; }

        [DataMember]
        public Boolean success { get; set; }

        /// <summary>
        /// Token failures are read with the same element type as create-proposal errors,
        /// KapMugJSONResponseCreateProposalErrors.
        /// </summary>
        [DataMember]
        public List<KapMugJSONResponseCreateProposalErrors> errors { get; set; }
    }

    [DataContract]
    public class KapMugJSONRequestCreateProposal
    {               
        [DataMember]
        public string productIntegrationCode { get; set; }

        /// <summary>
        /// createdDate, calculeDate and firstPaymentDate are DateTime, so their text form is
        /// whatever the serializer in use writes for dates.
        /// </summary>
        [DataMember]
        public DateTime createdDate { get; set; }

        [DataMember]
        public List<KapMugJSONSimulations> simulations { get; set; }

        [DataMember]
        public List<KapMugJSONPeople> people { get; set; }

        [DataMember]
        public string initialStepWorkflowControl { get; set; }
    }

    [DataContract]
    public class KapMugJSONSimulations
    {
        [DataMember]
        public string amortizationType { get; set; }

        [DataMember]
        public DateTime calculeDate { get; set; }

        /// <summary>
        /// cetCost and interestRate share KapMugJSONTaxas, so each rate is given as both a monthly
        /// and an annual value.
        /// </summary>
        [DataMember]
        public KapMugJSONTaxas cetCost { get; set; }

        [DataMember]
        public double downPayment { get; set; }

        [DataMember]
        public double installmentAmount { get; set; }

        [DataMember]
        public double financedAmount { get; set; }

        [DataMember]
        public DateTime firstPaymentDate { get; set; }

        [DataMember]
        public KapMugJSONTaxas interestRate { get; set; }

        [DataMember]
        public double iof { get; set; }

        [DataMember]
        public double releasedAmount { get; set; }

        [DataMember]
        public int termInMonths { get; set; }
    }

    [DataContract]
    public class KapMugJSONTaxas
    {
        [DataMember]
        public double monthly { get; set; }

        [DataMember]
        public double annual { get; set; }
    }
}
