/*
 * Wraps either a single value or an error for gRPC responses; the DataMember order numbers fix the
 * serialized layout.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using CYVITIX.Service.Base.Models;
using CYVITIX.Service.Base.Models.Responses;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class AIGenericResponse<T> : GrpcDataResponse<T>
{
    /// <summary>
    /// Success path: stores the value, which may itself be null, and sets IsError to false.
    /// </summary>
    public AIGenericResponse(T? data)
    {
        Data = data;
        IsError = false;
    }

    /// <summary>
    /// Failure path: leaves Data unset and sets IsError to true.
    /// </summary>
    public AIGenericResponse(GrpcError error)
    {
        Error = error;
        IsError = true;
    }

    /// <summary>
    /// Parameterless constructor for serializers, which leaves IsError null.
    /// </summary>
    protected AIGenericResponse()
    {
    }

    /// <summary>
    /// Error is left out of JSON output but is still serialized through the data contract.
    /// </summary>
    [JsonIgnore]
    [DataMember(Order = 1)]
    public override GrpcError? Error { get; set; }

    [DataMember(Order = 2)]
    public override T? Data { get; set; }

    [DataMember(Order = 3)]
    public int? TotalItems { get; set; }

    [DataMember(Order = 4)]
    public Pagination? Pagination { get; set; }

    [DataMember(Order = 5)]
    public bool? IsError { get; set; }
}
