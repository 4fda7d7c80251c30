/*
 * One chunk of an uploaded file: its name, bytes and a last-chunk flag, plus an optional tenant
 * and an optional file group id and name.
 */
using System.Runtime.Serialization;

[DataContract]
public class MultiFileChunkRequest
{
    [DataMember(Order = 1)]
    public string FileName { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public byte[] Data { get; set; } = [];

    [DataMember(Order = 3)]
    public bool LastChunk { get; set; }

    [DataMember(Order = 4)]
    public string? TenantCode { get; set; }

    [DataMember(Order = 5)]
    public string? FileGroupId { get; set; }

    [DataMember(Order = 6)]
    public string? FileGroupName { get; set; }
}
