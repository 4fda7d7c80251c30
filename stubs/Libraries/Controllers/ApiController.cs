// Stand-in for the ApiController base class of the CYVITIX.Service.Base library, which no registry serves.
using Grpc.Core;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using ProtoBuf.Grpc;
using CYVITIX.Service.Base.Models;
using CYVITIX.Service.Base.Models.Responses;
using CYVITIX.Service.Base.Services.Context;

namespace CYVITIX.Service.Base.Controllers;

/// <summary>
/// Versioned API controller base: formats service answers and builds the gRPC call context.
/// </summary>
[ApiController]
[Route("api/v{version:apiVersion}/[controller]")]
public abstract class ApiController : ControllerBase
{
    private readonly ILogger _logger;

    protected ApiController(ILogger logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// 503 for a <see cref="ServiceNotAvaliableResponse"/>, else 200 with the response as body.
    /// </summary>
    protected IActionResult FormatResponse(object response, string actionName)
    {
        var statusCode = response is ServiceNotAvaliableResponse ? 503 : 200;
        _logger.LogInformation("{Action} answered {StatusCode}", actionName, statusCode);
        return StatusCode(statusCode, response);
    }

    protected IActionResult FormatResponse(ApiError error) =>
        StatusCode(error.StatusCode, new ErrorResponse(error.Message));

    /// <summary>
    /// Forwards the caller's Authorization header as gRPC metadata, with the cancellation token.
    /// </summary>
    protected CallContext ConfigureCallContext(IRequestData requestData, CancellationToken cancellationToken)
    {
        var headers = new Metadata();
        if (!string.IsNullOrEmpty(requestData.Authorization))
        {
            headers.Add("Authorization", requestData.Authorization);
        }

        return new CallContext(new CallOptions(headers, cancellationToken: cancellationToken));
    }

    protected CallContext ConfigureFileUploadContext(IRequestData requestData, CancellationToken cancellationToken) =>
        ConfigureCallContext(requestData, cancellationToken);
}
