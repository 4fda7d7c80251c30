/*
 * Returns the generated keywords; the list starts empty rather than null.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class GenerateTriggerKeywordsResponse
{
    [DataMember(Order = 1)]
    public List<string> Keywords { get; set; } = new();
}
