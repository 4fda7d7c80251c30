/*
 * Exposes version 2.0 HTTP endpoints that read and update a call record's next steps by forwarding
 * to an IAIProcessorService found through service discovery. Each action resolves the service on
 * every request and returns a service-not-available result when none is found. Otherwise it builds
 * a call context from the current request data and cancellation token, then calls the V2
 * operation. A response carrying an Error is formatted as that error; any other response is
 * formatted whole under the action's name.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using CYVITIX.AIProcessor.Contract.Models;
using CYVITIX.AIProcessor.Contract.Models.VectorStores;
using CYVITIX.AIProcessor.Contract.Services;
using CYVITIX.Service.Base.Controllers;
using CYVITIX.Service.Base.Models.Responses;
using CYVITIX.Service.Base.Services.Context;
using CYVITIX.Service.Base.Services.Discovery;

namespace CYVITIX.AIProcessor.Contract.Controllers.v2;

/// <summary>
/// Every action requires an authenticated caller and is mapped to API version 2.0.
/// </summary>
[Authorize]
[ApiVersion("2.0")]
public class AIProcessorController : ApiController
{
    #region Constructor

    public AIProcessorController(IDiscoverableService<IAIProcessorService> aiProcessorServiceDiscovery,
        ILogger<AIProcessorController> logger,
        IRequestData requestData) : base(logger)
    {
        _aiProcessorServiceDiscovery = aiProcessorServiceDiscovery;
        _requestData = requestData;
    }

    #endregion

    #region Fields

    /// <summary>
    /// The discovery wrapper is kept instead of a service instance, so each action looks up a
    /// service when it runs rather than once at construction.
    /// </summary>
    private readonly IDiscoverableService<IAIProcessorService> _aiProcessorServiceDiscovery;
    private readonly IRequestData _requestData;

    #endregion

    #region NextStep

    /// <summary>
    /// Gets the next steps for a call record
    /// </summary>
    [HttpGet("next-steps/{callRecordId}")]
    [ProducesResponseType(typeof(AIGenericResponse<NextStepsResponse>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    public async Task<IActionResult> GetNextSteps([FromRoute] string callRecordId, CancellationToken ct = default)
    {
        // The request's cancellation token is passed to the lookup as well as to the call context
        // below.
        var service = await _aiProcessorServiceDiscovery.GetServiceAsync(ct).ConfigureAwait(false);
        // A null result means no service was found; returning here, before any context is built,
        // keeps the call below from running on null, and 503 is the status declared for this case.
        if (service == null)
        {
            return FormatResponse(new ServiceNotAvaliableResponse(nameof(IAIProcessorService)), nameof(GetNextSteps));
        }

        // The context is built only once a service exists, from the injected request data and the
        // same token.
        var context = ConfigureCallContext(_requestData, ct);
        var request = new GetNextStepsRequest
        {
            CallRecordId = callRecordId
        };

        var nextStepsResponse = await service.GetNextStepsV2Async(request, context).ConfigureAwait(false);
        
        // Errors are checked before the success path, so a failed call goes through the error
        // overload without the action name.
        if (nextStepsResponse.Error is not null)
            return FormatResponse(nextStepsResponse.Error);

        return FormatResponse(nextStepsResponse, nameof(GetNextSteps));
    }

    /// <summary>
    /// Updates the completion status of a next step
    /// </summary>
    [HttpPut("next-steps/{callRecordId}")]
    [ProducesResponseType(typeof(AIGenericResponse<UpdateNextStepResponse>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    public async Task<IActionResult> UpdateNextStep([FromRoute] string callRecordId,
        [FromQuery] string sObjectId,
        [FromQuery] bool isCompleted,
        [FromQuery] string nextStepId,
        CancellationToken ct = default)
    {
        var service = await _aiProcessorServiceDiscovery.GetServiceAsync(ct).ConfigureAwait(false);
        if (service == null)
        {
            return FormatResponse(new ServiceNotAvaliableResponse(nameof(IAIProcessorService)), nameof(UpdateNextStep));
        }

        var context = ConfigureCallContext(_requestData, ct);
        // Route and query values are copied into the request as bound, with no validation here.
        var request = new UpdateNextStepRequest
        {
            CallRecordId = callRecordId,
            SObjectId = sObjectId,
            IsCompleted = isCompleted,
            NextStepId = nextStepId
        };

        // Uses the V2 operation, as GetNextSteps does; the contract also declares
        // UpdateNextStepAsync with the same signature.
        var updateResponse = await service.UpdateNextStepV2Async(request, context).ConfigureAwait(false);

        if (updateResponse.Error is not null)
            return FormatResponse(updateResponse.Error);

        return FormatResponse(updateResponse, nameof(UpdateNextStep));
    }

    #endregion
}
