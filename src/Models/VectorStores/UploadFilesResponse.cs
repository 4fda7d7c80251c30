/*
 * Returns the file group identifier and name used for an upload, with the identifiers of its
 * files; the list starts empty.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;

[DataContract]
public class UploadFilesResponse
{
    [DataMember(Order = 1)]
    public string FileGroupId { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public string FileGroupName { get; set; } = string.Empty;

    [DataMember(Order = 3)]
    public List<string> FileIds { get; set; } = new List<string>();
}
