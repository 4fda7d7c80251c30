/*
 * Asks for trigger keywords generated from a prompt within a tenant, optionally tied to a user id.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class GenerateTriggerKeywordsRequest
{
    [DataMember(Order = 1)]
    public string Prompt { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public string TenantCode { get; set; } = string.Empty;

    [DataMember(Order = 3)]
    public string? UserId { get; set; }
}
