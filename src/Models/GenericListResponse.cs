/*
 * Wraps either an array result or an error for gRPC list responses, with ordered data members.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using CYVITIX.Service.Base.Models;
using CYVITIX.Service.Base.Models.Responses;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class GenericListResponse<T> : GrpcListResponse<T>
{
    /// <summary>
    /// Data may be null here, unlike in the other two constructors.
    /// </summary>
    public GenericListResponse(T[]? data)
    {
        Data = data;
        IsError = false;
    }

    /// <summary>
    /// The error path also sets Data to an empty array, so readers see no items instead of null.
    /// </summary>
    public GenericListResponse(GrpcError error)
    {
        Error = error;
        Data = [];
        IsError = true;
    }

    /// <summary>
    /// Serializer constructor: starts with an empty array and leaves IsError null.
    /// </summary>
    protected GenericListResponse()
    {
        Data = [];
    }

    /// <summary>
    /// Left out of JSON output but kept in the data contract.
    /// </summary>
    [JsonIgnore]
    [DataMember(Order = 1)]
    public override GrpcError? Error { get; set; }

    [DataMember(Order = 2)]
    public override T[]? Data { get; set; }

    [DataMember(Order = 3)]
    public int? TotalItems { get; set; }

    [DataMember(Order = 4)]
    public Pagination? Pagination { get; set; }

    [DataMember(Order = 5)]
    public bool? IsError { get; set; }
}
