/*
 * Wraps a list of file groups; a fresh instance holds an empty list, not null.
 */
using System.Runtime.Serialization;
using CYVITIX.AIProcessor.Contract.Models.Data;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;

[DataContract]
public class FileGroupResponse
{
    [DataMember(Order = 1)]
    public List<FileGroupData> FileGroups { get; set; } = new();
}
