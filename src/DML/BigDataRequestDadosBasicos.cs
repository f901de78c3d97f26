/*
 * Query for the basic_data dataset; Limit and Datasets are constants without setters, so the
 * caller sets only q.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class BigDataRequestDadosBasicos
    {
        [DataMember]
        public int Limit => 1;

        [DataMember]
        public string q { get; set; }

        [DataMember]
        public string Datasets => "basic_data";
    }
}
