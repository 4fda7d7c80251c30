// Stand-in for the error types of the CYVITIX.Service.Base library, which no registry serves.
using System.Runtime.Serialization;

namespace CYVITIX.Service.Base.Models;

/// <summary>
/// A service error. It crosses the wire, so it is a data contract.
/// </summary>
[DataContract]
public class GrpcError
{
    [DataMember(Order = 1)]
    public int StatusCode { get; set; } = 400;

    [DataMember(Order = 2)]
    public string Message { get; set; } = string.Empty;

    public static implicit operator ApiError(GrpcError error) => new(error.StatusCode, error.Message);
}

/// <summary>
/// An error as the HTTP API answers it.
/// </summary>
public class ApiError
{
    public ApiError(int statusCode, string message)
    {
        StatusCode = statusCode;
        Message = message;
    }

    public int StatusCode { get; }

    public string Message { get; }
}
