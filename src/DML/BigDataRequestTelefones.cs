/*
 * Query for the registration_data dataset; Limit and Datasets are fixed constants, so only q is
 * set by the caller.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataRequestTelefones
    {
        [DataMember]
        public int Limit => 1;

        [DataMember]
        public string q { get; set; }

        [DataMember]
        public string Datasets => "registration_data";
    }
}
