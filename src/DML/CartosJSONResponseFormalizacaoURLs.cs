/*
 * Holds two strings that a data contract serializer maps by their exact property names.
 */
using System.Runtime.Serialization;
using TELVOVIO.Util;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class CartosJSONResponseFormalizacaoURLs
    {
        // OUTPUT

        #region [ negotiable ]
        [DataMember]
        public string negotiable { get; set; }
        #endregion

        #region [ notNegotiable ]
        /// <summary>
        /// Without a Name argument, this casing is the serialized key.
        /// </summary>
        [DataMember]
        public string notNegotiable { get; set; }
        #endregion

    }
}
