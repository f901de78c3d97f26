/*
 * Three string members serialized in the fixed order type, path_pdf_signed, key.
 */
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    [DataContract]
    public class QiTechPDFAssinado
    {
        /// <summary>
        /// With IsRequired and EmitDefaultValue false together, a null member throws when
        /// serializing and a missing one throws when deserializing.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true, Name = "type", Order = 1)]
        public string type { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true, Name = "path_pdf_signed", Order = 2)]
        public string path_pdf_signed { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true, Name = "key", Order = 3)]
        public string key { get; set; }
    }

}
