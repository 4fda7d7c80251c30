/*
 * Response carrying a message string and an error that is left out of JSON but kept in the gRPC
 * data contract.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using CYVITIX.Service.Base.Models;
using CYVITIX.Service.Base.Models.Responses;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class TemplateResponse : GrpcResponse
{
    [JsonIgnore]
    [DataMember(Order = 1)]
    public override GrpcError? Error { get; set; }

    [DataMember(Order = 2)]
    public string Message { get; set; } = string.Empty;
}
