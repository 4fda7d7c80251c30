/*
 * Carries a single optional question text, which may be null.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;

[DataContract]
public class FilterQuestionRequest
{
    [DataMember(Order = 1)]
    public string? Question { get; set; }
}
