/*
 * Request to update a call record's form with the given structure JSON, identified by a form id.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class UpdateFormRequest
{
    [DataMember(Order = 1)]
    public string CallRecordId { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public string FormStructureJson { get; set; } = string.Empty;

    [DataMember(Order = 3)]
    public string Id { get; set; } = string.Empty;
}
