/*
 * Reports for one call record whether a session was found, and which form type and form id are
 * active, if any.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class ActiveFormResponse
{
    [DataMember(Order = 1)]
    public string CallRecordId { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public string? ActiveFormType { get; set; }

    [DataMember(Order = 3)]
    public string? ActiveFormId { get; set; }

    [DataMember(Order = 4)]
    public bool SessionFound { get; set; }
}
