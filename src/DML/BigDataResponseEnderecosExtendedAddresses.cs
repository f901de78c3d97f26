/*
 * One address, with street, number, complement, neighborhood, ZIP code, city, state, country and
 * coordinates; the same type serves as Primary and Secondary in registration-data addresses.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataResponseEnderecosExtendedAddresses
    {
        [DataMember]
        public string Typology { get; set; }
        [DataMember]
        public string AddressMain { get; set; }
        [DataMember]
        public string Number { get; set; }
        [DataMember]
        public string Complement { get; set; }
        [DataMember]
        public string Neighborhood { get; set; }
        [DataMember]
        public string ZipCode { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string State { get; set; }
        [DataMember]
        public string Country { get; set; }
        /// <summary>
        /// Latitude and Longitude are non-nullable doubles, so a coordinate missing from the
        /// payload deserializes as 0 and cannot be told apart from a real zero.
        /// </summary>
        [DataMember]
        public double Latitude { get; set; }
        [DataMember]
        public double Longitude { get; set; }
    }
}
