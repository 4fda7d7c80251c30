using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;

[DataContract]
public class DeleteFilesRequest
{
    /// <summary>
    /// These members are nullable, so the server has to handle requests that omit any of them.
    /// </summary>
    [DataMember(Order = 1)]
    public string? TenantCode { get; set; }

    [DataMember(Order = 2)]
    public string? FileGroupId { get; set; }

    /// <summary>
    /// When this is null, the request does not limit which files are affected.
    /// </summary>
    [DataMember(Order = 3)]
    public List<string>? FileIds { get; set; }
}

[DataContract]
public class DeleteFilesResponse
{
    /// <summary>
    /// Starts as an empty list, so a response that deletes nothing still deserializes to an empty
    /// list, not null.
    /// </summary>
    [DataMember(Order = 1)]
    public List<string> FileIds { get; set; } = new();
}
