/*
 * Request and response for an acceptance term sent to a signer by WhatsApp. The request nests the
 * sender and signer names and phones and the content under acceptance_term. The response returns
 * the same data plus key, status and sent_at.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class ClickSignRequestSolicitacaoAssinaturaWhatsApp
    {
        /// <summary>
        /// Creating acceptance_term here lets callers set acceptance_term.signer_phone and the
        /// other fields straight away.
        /// </summary>
        public ClickSignRequestSolicitacaoAssinaturaWhatsApp()
        {
            this.acceptance_term = new acceptance_termRequest();
        }

        [DataMember(Name = "acceptance_term")]
        public acceptance_termRequest acceptance_term { get; set; }        
    }

    public class acceptance_termRequest
    {        
        public string name { get; set; }

        public string sender_name { get; set; }

        public string sender_phone { get; set; }

        public string content { get; set; }

        public string signer_name { get; set; }

        public string signer_phone { get; set; }
    }

    public class ClickSignResponseSolicitacaoAssinaturaWhatsApp
    {
        public ClickSignResponseSolicitacaoAssinaturaWhatsApp()
        {
            this.acceptance_term = new acceptance_termResponse();
        }

        [DataMember(Name = "acceptance_term")]
        public acceptance_termResponse acceptance_term { get; set; }
    }

    /// <summary>
    /// None of these properties sets an explicit name, so each property name is the field key
    /// itself, and renaming one changes the matching key.
    /// </summary>
    public class acceptance_termResponse
    {
        public string key { get; set; }

        public string name { get; set; }

        public string sender_name { get; set; }

        public string sender_phone { get; set; }

        public string content { get; set; }

        public string status { get; set; }

        public string signer_phone { get; set; }

        public string signer_name { get; set; }

        public string sent_at { get; set; }
    }
}
