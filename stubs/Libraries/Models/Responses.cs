// Stand-in for the response types of the CYVITIX.Service.Base library, which no registry serves.
namespace CYVITIX.Service.Base.Models.Responses;

/// <summary>
/// Base of the service answers; not a data contract, the derived classes number the members.
/// </summary>
public abstract class GrpcResponse
{
    public virtual GrpcError? Error { get; set; }
}

public abstract class GrpcDataResponse<T> : GrpcResponse
{
    public virtual T? Data { get; set; }
}

public abstract class GrpcListResponse<T> : GrpcResponse
{
    public virtual T[]? Data { get; set; }
}

/// <summary>
/// The body of a 503 answer: no instance of the service was found.
/// </summary>
public class ServiceNotAvaliableResponse
{
    public ServiceNotAvaliableResponse(string serviceName)
    {
        ServiceName = serviceName;
    }

    public string ServiceName { get; }

    public string Message => $"{ServiceName} is not available";
}

/// <summary>
/// The body of an error answer.
/// </summary>
public class ErrorResponse
{
    public ErrorResponse(string message)
    {
        Message = message;
    }

    public string Message { get; }
}
