/*
 * A question asked in the context of one call record, carrying the question's own id.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;

[DataContract]
public class AskQuestionRequest
{
    [DataMember(Order = 1)]
    public string Question { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public string CallRecordId { get; set; } = string.Empty;

    [DataMember(Order = 3)]
    public string QuestionId { get; set; } = string.Empty;
}
