/*
 * Nested shape for a geocoding-style reply: a results list, each result holding address components
 * with a long and short name and a list of type tags.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
  [DataContract]
  public class ValviVexGeoLocalizacao
  {
    [DataMember]
    public List<ValviVexGeoLocalizacaoResults> results { get; set; }
  }

  [DataContract]
  public class ValviVexGeoLocalizacaoResults
  {
    /// <summary>
    /// The member keeps the snake_case key of the reply, since a DataMember without a Name maps to
    /// the property name as written.
    /// </summary>
    [DataMember]
    public List<ValviVexGeoLocalizacaoResultsComponents> address_components { get; set; }
  }

  [DataContract]
  public class ValviVexGeoLocalizacaoResultsComponents
  {
    [DataMember]
    public string long_name { get; set; }
    [DataMember]
    public string short_name { get; set; }
    [DataMember]
    public List<string> types { get; set; }
  }
}
