/*
 * Requests a JSON completion from instructions and user content, scoped by tenant and feature,
 * with an optional JSON schema and a correlation id; every string except the schema defaults to
 * empty.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class CompleteJsonRequest
{
    [DataMember(Order = 1)]
    public string TenantCode { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public string Feature { get; set; } = string.Empty;

    [DataMember(Order = 3)]
    public string Instructions { get; set; } = string.Empty;

    [DataMember(Order = 4)]
    public string UserContent { get; set; } = string.Empty;

    [DataMember(Order = 5)]
    public string? JsonSchema { get; set; }

    [DataMember(Order = 6)]
    public string CorrelationId { get; set; } = string.Empty;
}
