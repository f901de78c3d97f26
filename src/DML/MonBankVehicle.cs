/*
 * Data contract describing a vehicle, including type, brand, model, plate, chassis, documents,
 * fuel and years, plus an optional linked person or company. Property names are lowercase
 * camelCase and serialize under those names.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract()]
    public class MonBankVehicle
    {        
        /// <summary>
        /// Every identifier and year here is a string, so no numeric parsing happens during
        /// serialization.
        /// </summary>
        [DataMember]
        public string vehicleTypeID { get; set; }

        [DataMember]
        public string brandID { get; set; }

        [DataMember]
        public string modelID { get; set; }

        [DataMember]
        public string color { get; set; }

        [DataMember]
        public string licensePlate { get; set; }

        [DataMember]
        public string chassisNumber { get; set; }

        [DataMember]
        public string vehicleDocumentNumber { get; set; }

        [DataMember]
        public string lienStateID { get; set; }

        [DataMember]
        public string invoiceNumber { get; set; }

        [DataMember]
        public string fuelTypeID { get; set; }

        [DataMember]
        public string manufacturingYear { get; set; }

        [DataMember]
        public string vehicleModelYearID { get; set; }

        /// <summary>
        /// Person and company are separate nested contracts; both may be set or left null.
        /// </summary>
        [DataMember]
        public MonBankPerson person { get; set;}

        [DataMember]
        public MonBankCompany company { get; set; }
    }
}
