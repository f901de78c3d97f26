/*
 * Paging details for a list response: page counts, neighbouring page numbers, and first and last
 * page flags.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class PageInfo
    {
        [DataMember]
        public int total_pages { get; set; }

        [DataMember]
        public int current_page { get; set; }

        [DataMember]
        public int next_page { get; set; }

        [DataMember]
        public int prev_page { get; set; }

        /// <summary>
        /// These key names end in a question mark, which a C# property name cannot contain, so the
        /// Name setting maps them.
        /// </summary>
        [DataMember(Name = "first_page?")]
        public bool first_page { get; set; }

        [DataMember(Name = "last_page?")]
        public bool last_page { get; set; }
    }
}
