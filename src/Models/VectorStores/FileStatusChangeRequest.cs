/*
 * Names a tenant, the files to change and their new active state.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;

[DataContract]
public class FileStatusChangeRequest
{
    [DataMember(Order = 1)]
    public string? TenantCode { get; set; }

    [DataMember(Order = 2)]
    public List<string>? FileIds { get; set; }

    /// <summary>
    /// A new instance starts at false rather than null.
    /// </summary>
    [DataMember(Order = 3)]
    public bool? isActive { get; set; } = false;

}
