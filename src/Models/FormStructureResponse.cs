/*
 * Returns a call record's form structure as a string, together with the active form id and a flag
 * that says whether a form is active.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class FormStructureResponse
{
    [DataMember(Order = 1)]
    public string CallRecordId { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public string? FormStructure { get; set; }

    [DataMember(Order = 3)]
    public string? ActiveFormId { get; set; }

    [DataMember(Order = 4)]
    public bool HasActiveForm { get; set; }
}
