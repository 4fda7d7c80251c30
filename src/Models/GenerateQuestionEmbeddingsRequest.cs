/*
 * Holds the question texts to embed; the list may be null.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class GenerateQuestionEmbeddingsRequest
{
    [DataMember(Order = 1)]
    public List<string>? Questions { get; set; }
}
