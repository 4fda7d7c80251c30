/*
 * Lists the available form type names; the array defaults to empty, not null.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class AvailableFormsResponse
{
    [DataMember(Order = 1)]
    public string[] AvailableFormTypes { get; set; } = [];
}
