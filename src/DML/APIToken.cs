/*
 * Serializable token record whose members keep their property names when serialized;
 * DataDeValidade adds expires_in seconds to DataHoraCadastro each time it is read.
 */
using System;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    #region APIToken
    [DataContract]
    public class APIToken
    {

        [DataMember] public int IDToken { get; set; }

        [DataMember] public string Sistema { get; set; }

        [DataMember] public string access_token { get; set; }

        [DataMember] public string token { get; set; }

        [DataMember] public string refresh_token { get; set; }

        [DataMember] public string token_type { get; set; }
        
        [DataMember] public int expires_in { get; set; }

        [DataMember] public string error { get; set; }

        [DataMember] public string error_description { get; set; }

        [DataMember] public DateTime DataHoraCadastro { get; set; }

        /// <summary>
        /// Computed on each read; its empty setter ignores any incoming value.
        /// </summary>
        [DataMember]
        public DateTime DataDeValidade
        {
            get
            {
                // Treats expires_in as seconds: registered at 10:00:00 with expires_in 3600 gives
                // 11:00:00, and expires_in 0 gives the registration time itself.
                return DataHoraCadastro.AddSeconds(Convert.ToDouble(expires_in));
            }
            // DataContractSerializer requires a setter on a data-member property, so this empty
            // one lets the computed value be written out.
            private set { }
        }

    }
    #endregion APIToken

}
