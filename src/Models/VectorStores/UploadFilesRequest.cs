/*
 * Describes an upload into a named file group, with each file's content carried as FileChunk
 * entries.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;

[DataContract]
public class UploadFilesRequest
{
    [DataMember(Order = 1)]
    public string? FileGroupName { get; set; }

    [DataMember(Order = 2)]
    public List<FileChunk>? Files { get; set; }
}

[DataContract]
public class FileChunk
{
    [DataMember(Order = 1)]
    public string? FileName { get; set; }

    [DataMember(Order = 2)]
    public string? ContentType { get; set; }

    [DataMember(Order = 3)]
    public byte[]? Content { get; set; }

    /// <summary>
    /// Ties this chunk's bytes to a file, while IsFirstChunk marks where that file's content
    /// begins.
    /// </summary>
    [DataMember(Order = 4)]
    public int FileIndex { get; set; }

    [DataMember(Order = 5)]
    public bool IsFirstChunk { get; set; }
}
