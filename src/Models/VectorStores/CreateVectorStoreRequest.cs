/*
 * Carries only the name to give a new vector store, defaulting to empty.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;

[DataContract]
public class CreateVectorStoreRequest
{
    [DataMember(Order = 1)]
    public string Name { get; set; } = string.Empty;
}
