/*
 * Returns the name and identifier of a created vector store, both empty until assigned.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;

[DataContract]
public class CreateVectorStoreResponse
{
    [DataMember(Order = 1)]
    public string Name { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public string Id { get; set; } = string.Empty;
}
