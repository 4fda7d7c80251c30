/*
 * Result of a next-step update: a success flag, the call record and SObjectId it concerned, and a
 * message.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class UpdateNextStepResponse
{
    [DataMember(Order = 1)]
    public bool Success { get; set; }

    [DataMember(Order = 2)]
    public string CallRecordId { get; set; } = string.Empty;

    [DataMember(Order = 3)]
    public string SObjectId { get; set; } = string.Empty;

    [DataMember(Order = 4)]
    public string Message { get; set; } = string.Empty;
}
