/*
 * Asks for the next steps of one call record; the id may be null.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;

[DataContract]
public class GetNextStepsRequest
{
    [DataMember(Order = 1)]
    public string? CallRecordId { get; set; }
}
