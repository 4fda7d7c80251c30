/*
 * Result of a JSON completion: the returned content, plus the optional names of the provider and
 * model that produced it.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class CompleteJsonResponse
{
    [DataMember(Order = 1)]
    public string Content { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public string? Provider { get; set; }

    [DataMember(Order = 3)]
    public string? Model { get; set; }
}
