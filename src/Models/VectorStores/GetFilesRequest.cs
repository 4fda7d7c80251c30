/*
 * Names a tenant and a list of file identifiers; both members are nullable.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;

[DataContract]
public class GetFilesRequest
{
    [DataMember(Order = 1)]
    public string? TenantCode { get; set; }

    [DataMember(Order = 2)]
    public List<string>? FileIds { get; set; }


}
