/*
 * Carries a single answer text, which starts as an empty string.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;

[DataContract]
public class QuestionResponse
{
    [DataMember(Order = 1)]
    public string Answer { get; set; } = string.Empty;
}
