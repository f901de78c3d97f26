/*
 * Person record used in basic-data results and also inside registration data as
 * BigDataResponseRegistrationDataResultRegistration.BasicData.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseDadosBasicosResultBasicData
    {
        [DataMember]
        public string TaxIdNumber { get; set; }
        [DataMember]
        public string TaxIdCountry { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Gender { get; set; }
        /// <summary>
        /// BirthDate and TaxIdStatusDate are strings, so deserialization does no date parsing and
        /// keeps whatever format the payload sends.
        /// </summary>
        [DataMember]
        public string BirthDate { get; set; }
        [DataMember]
        public string BirthCountry { get; set; }
        [DataMember]
        public string MotherName { get; set; }
        [DataMember]
        public string FatherName { get; set; }
        [DataMember]
        public string TaxIdStatus { get; set; }
        [DataMember]
        public string TaxIdStatusDate { get; set; }
    }
}
