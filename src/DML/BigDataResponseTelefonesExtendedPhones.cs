/*
 * One phone with number, area code, country code, complement and type, all strings so that leading
 * zeros and formatting are kept as sent; the type is reused as Primary and Secondary in
 * registration phones.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseTelefonesExtendedPhones
    {
        [DataMember]
        public string Number { get; set; }
        [DataMember]
        public string AreaCode { get; set; }
        [DataMember]
        public string CountryCode { get; set; }
        [DataMember]
        public string Complement { get; set; }
        [DataMember]
        public string Type { get; set; }
    }
}
