/*
 * Sets the completion flag of one next step, identified by call record, SObjectId and next-step
 * id.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class UpdateNextStepRequest
{
    [DataMember(Order = 1)]
    public string CallRecordId { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public string SObjectId { get; set; } = string.Empty;

    [DataMember(Order = 3)]
    public bool IsCompleted { get; set; }

    [DataMember(Order = 4)]
    public string NextStepId { get; set; } = string.Empty;
}
