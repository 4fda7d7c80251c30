/*
 * Result of a form update: a success flag, the call record, the resulting active form id if any,
 * and a message.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class UpdateFormResponse
{
    [DataMember(Order = 1)]
    public bool Success { get; set; }

    [DataMember(Order = 2)]
    public string CallRecordId { get; set; } = string.Empty;

    [DataMember(Order = 3)]
    public string? ActiveFormId { get; set; }

    [DataMember(Order = 4)]
    public string Message { get; set; } = string.Empty;
}
