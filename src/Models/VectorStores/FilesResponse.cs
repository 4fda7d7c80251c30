/*
 * Returns a list of file records; a fresh instance holds an empty list, not null.
 */
using System.Runtime.Serialization;
using CYVITIX.AIProcessor.Contract.Models.Data;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;

[DataContract]
public class FilesResponse
{
    [DataMember(Order = 1)]
    public List<FileData> FileDatas { get; set; } = new();
}
