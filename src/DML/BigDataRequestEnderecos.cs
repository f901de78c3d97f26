/*
 * Query for the addresses_extended dataset; Limit and Datasets are fixed constants, so only q is
 * set by the caller.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataRequestEnderecos
    {
        [DataMember]
        public int Limit => 1;

        [DataMember]
        public string q { get; set; }

        [DataMember]
        public string Datasets => "addresses_extended";
    }
}
