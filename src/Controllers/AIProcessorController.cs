/*
 * Exposes authorized HTTP endpoints that relay each request to an IAIProcessorService instance
 * found through service discovery. Every action follows the same sequence: resolve the service,
 * return a service-unavailable response if none is found, build a call context from the
 * per-request data, invoke the matching service method, and format either the response's Error or
 * the whole response. Some actions take a body model as is, while others assemble a request object
 * from route and query values. Uploads differ: the posted form files become a lazily produced
 * async stream of chunk messages, sent with a separate upload call context.
 */
using ProtoBuf.Grpc;
using CYVITIX.AIProcessor.Contract.Models.VectorStores;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using CYVITIX.AIProcessor.Contract.Models;
using CYVITIX.AIProcessor.Contract.Services;
using CYVITIX.Service.Base.Controllers;
using CYVITIX.Service.Base.Models.Responses;
using CYVITIX.Service.Base.Services.Context;
using CYVITIX.Service.Base.Services.Discovery;
namespace CYVITIX.AIProcessor.Contract.Controllers;

/// <summary>
/// Applied at class level, so every action here requires an authorized caller before any of its
/// code runs.
/// </summary>
[Authorize]
public class AIProcessorController : ApiController
{
    /// <summary>
    /// Actions query this on every request rather than caching a result, so each call may get a
    /// different instance, or null when none is available.
    /// </summary>
    private readonly IDiscoverableService<IAIProcessorService> _aiProcessorServiceDiscovery;
    /// <summary>
    /// Request-scoped data handed to the base class's context builders on each call, so the
    /// downstream call is made on behalf of the current request.
    /// </summary>
    private readonly IRequestData _requestData;

    /// <summary>
    /// The logger is only forwarded to the base controller; this class keeps just the discovery
    /// wrapper and the request data.
    /// </summary>
    public AIProcessorController(
    IDiscoverableService<IAIProcessorService> aiProcessorServiceDiscovery,
    ILogger<AIProcessorController> logger,
    IRequestData requestData) 
    : base(logger)
    {
      _aiProcessorServiceDiscovery = aiProcessorServiceDiscovery;
      _requestData = requestData;
    }


    [HttpPost("filterQuestion")]
    [ProducesResponseType(typeof(AIGenericResponse<bool>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    public async Task<IActionResult> FilterQuestionAsync([FromBody] FilterQuestionRequest request,  CancellationToken cancellationToken = default)
    {
      // The request's cancellation token is passed to discovery, so an aborted request stops
      // waiting for a service to be resolved.
      var service = await _aiProcessorServiceDiscovery.GetServiceAsync(cancellationToken).ConfigureAwait(false);

      // A null service means discovery found nothing; the action then answers with
      // ServiceNotAvaliableResponse, which the attributes document as a 503.
      if (service == null)
      {
        return FormatResponse(new ServiceNotAvaliableResponse("IAIProcessorService"), nameof(FilterQuestionAsync));
      }

      // The call context is only built once a service exists, so an unavailable service skips this
      // work entirely.
      var callContext = ConfigureCallContext(_requestData, cancellationToken);

      var response = await service.FilterQuestionAsync(request, callContext).ConfigureAwait(false);
      
      // When the service reports an Error, only that error is formatted and returned, without the
      // action name; the attributes document this as the 400 case.
      if(response.Error is not null)
      {
        return FormatResponse(response.Error);
      }

      // On success the whole response is formatted, and the action name is passed along with it.
      return FormatResponse(response, nameof(FilterQuestionAsync));
    }

    [HttpPost("searchTranscripts")]
    [ProducesResponseType(typeof(AIGenericResponse<SearchTranscriptMoment[]>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    public async Task<IActionResult> SearchTranscriptsAsync(
      [FromBody] SearchTranscriptsRequest request,  
      CancellationToken cancellationToken = default)
    {
      var service = await _aiProcessorServiceDiscovery.GetServiceAsync(cancellationToken).ConfigureAwait(false);

      if (service == null)
      {
        return FormatResponse(new ServiceNotAvaliableResponse("IAIProcessorService"), nameof(SearchTranscriptsAsync));
      }

      var callContext = ConfigureCallContext(_requestData, cancellationToken);

      var response = await service.SearchTranscriptsAsync(request, callContext).ConfigureAwait(false);
      
      if(response.Error is not null)
      {
        return FormatResponse(response.Error);
      }

      return FormatResponse(response, nameof(SearchTranscriptsAsync));
    }

    /// <summary>
    /// Same relay sequence as the other body-based actions, written with braceless ifs; the request
    /// body goes to the service unchanged.
    /// </summary>
    [HttpPost("generate-question-embeddings")]
    [ProducesResponseType(typeof(AIGenericResponse<bool>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    public async Task<IActionResult> GenerateQuestionEmbeddingsAsync([FromBody] GenerateQuestionEmbeddingsRequest request, CancellationToken cancellationToken = default)
    {
      var service = await _aiProcessorServiceDiscovery.GetServiceAsync(cancellationToken).ConfigureAwait(false);

      if (service == null)
        return FormatResponse(new ServiceNotAvaliableResponse("IAIProcessorService"), nameof(GenerateQuestionEmbeddingsAsync));

      var callContext = ConfigureCallContext(_requestData, cancellationToken);

      var response = await service.GenerateQuestionEmbeddingsAsync(request, callContext).ConfigureAwait(false);

      if (response.Error is not null)
        return FormatResponse(response.Error);

      return FormatResponse(response, nameof(GenerateQuestionEmbeddingsAsync));
    }


    /// <summary>
    /// A GET carries no body, so the route value is wrapped into a GetNextStepsRequest before the
    /// service call.
    /// </summary>
    [HttpGet("next-steps/{callRecordId}")]
    [ProducesResponseType(typeof(AIGenericResponse<FilesResponse>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    public async Task<IActionResult> GetNextSteps(
      [FromRoute] string callRecordId,
      CancellationToken ct = default)
    {
      var service = await _aiProcessorServiceDiscovery.GetServiceAsync(ct).ConfigureAwait(false);

      if (service == null)
      {
        return FormatResponse(new ServiceNotAvaliableResponse("IAIProcessorService"), nameof(GetNextSteps));
      }

      var callContext = ConfigureCallContext(_requestData, ct);

      // Only CallRecordId is set; any other request fields keep their defaults.
      var request = new GetNextStepsRequest
      {
        CallRecordId = callRecordId
      };

      var response = await service.GetNextStepsAsync(request, callContext).ConfigureAwait(false);

      if (response.Error is not null)
      {
        return FormatResponse(response.Error);
      }

      return FormatResponse(response, nameof(GetNextSteps));
    }
    
    /// <summary>
    /// All four inputs arrive separately, one from the route and three from the query string, and
    /// are copied one-to-one into an UpdateNextStepRequest.
    /// </summary>
    [HttpPut("next-steps/{callRecordId}")]
    [ProducesResponseType(typeof(AIGenericResponse<UpdateNextStepResponse>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    public async Task<IActionResult> UpdateNextStep(
      [FromRoute] string callRecordId,
      [FromQuery] string sObjectId,
      [FromQuery] bool isCompleted,
      [FromQuery] string nextStepId,
      CancellationToken ct = default)
    {
      var service = await _aiProcessorServiceDiscovery.GetServiceAsync(ct).ConfigureAwait(false);

      if (service == null)
      {
        return FormatResponse(new ServiceNotAvaliableResponse("IAIProcessorService"), nameof(UpdateNextStep));
      }

      var callContext = ConfigureCallContext(_requestData, ct);

      var request = new UpdateNextStepRequest
      {
        CallRecordId = callRecordId,
        SObjectId = sObjectId,
        IsCompleted = isCompleted,
        NextStepId = nextStepId
      };

      var response = await service.UpdateNextStepAsync(request, callContext).ConfigureAwait(false);

      if (response.Error is not null)
      {
        return FormatResponse(response.Error);
      }

      return FormatResponse(response, nameof(UpdateNextStep));
    }


    /// <summary>
    /// The route name differs from the method: posting to send-context calls the service's
    /// CacheContextAsync with the body unchanged.
    /// </summary>
    [HttpPost("send-context")]
    [ProducesResponseType(typeof(AIGenericResponse<bool>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    public async Task<IActionResult> CacheContextAsync(
      [FromBody] CacheContextRequest request,
      CancellationToken cancellationToken = default)
    {
      var service = await _aiProcessorServiceDiscovery.GetServiceAsync(cancellationToken).ConfigureAwait(false);

      if (service == null)
      {
        return FormatResponse(new ServiceNotAvaliableResponse("IAIProcessorService"), nameof(CacheContextAsync));
      }

      var callContext = ConfigureCallContext(_requestData, cancellationToken);

      var response = await service.CacheContextAsync(request, callContext).ConfigureAwait(false);
      
      if(response.Error is not null)
      {
        return FormatResponse(response.Error);
      }

      return FormatResponse(response, nameof(CacheContextAsync));
    }

    /// <summary>
    /// The fileIds list binds from repeated query keys, so fileIds=a&amp;fileIds=b yields a list of
    /// two ids.
    /// </summary>
    [HttpGet("file-groups/{tenantCode}")]
    [ProducesResponseType(typeof(AIGenericResponse<FileGroupResponse>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    public async Task<IActionResult> GetFileGroups(
      [FromRoute] string tenantCode,
      [FromQuery] List<string> fileIds, 
      CancellationToken ct = default)
    {
      var service = await _aiProcessorServiceDiscovery.GetServiceAsync(ct).ConfigureAwait(false);

      if (service == null)
      {
        return FormatResponse(new ServiceNotAvaliableResponse("IAIProcessorService"), nameof(GetFileGroups));
      }

      var callContext = ConfigureCallContext(_requestData, ct);

      // This request shape is the same one GetFiles builds; only the service method called
      // differs.
      var request = new GetFilesRequest
      {
        TenantCode = tenantCode,
        FileIds = fileIds,
      };
      
      var response = await service.GetFileGroupsAsync(request, callContext).ConfigureAwait(false);

      if (response.Error is not null)
      {
        return FormatResponse(response.Error);
      }

      return FormatResponse(response, nameof(GetFileGroups));
    }

    /// <summary>
    /// Builds the same GetFilesRequest as the file-groups action but calls GetFilesAsync.
    /// </summary>
    [HttpGet("files/{tenantCode}")]
    [ProducesResponseType(typeof(AIGenericResponse<FilesResponse>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    public async Task<IActionResult> GetFiles(
      [FromRoute] string tenantCode,
      [FromQuery] List<string> fileIds, 
      CancellationToken ct = default)
    {
      var service = await _aiProcessorServiceDiscovery.GetServiceAsync(ct).ConfigureAwait(false);

      if (service == null)
      {
        return FormatResponse(new ServiceNotAvaliableResponse("IAIProcessorService"), nameof(GetFiles));
      }

      var callContext = ConfigureCallContext(_requestData, ct);

      var request = new GetFilesRequest
      {
        TenantCode = tenantCode,
        FileIds = fileIds,
      };
      
      var response = await service.GetFilesAsync(request, callContext).ConfigureAwait(false);

      if (response.Error is not null)
      {
        return FormatResponse(response.Error);
      }

      return FormatResponse(response, nameof(GetFiles));
    }

    /// <summary>
    /// No 400 response type is declared here, yet a service Error is still returned through the
    /// same error branch.
    /// </summary>
    [HttpPost("ask")]
    [ProducesResponseType(typeof(AIGenericResponse<TemplateResponse>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    public async Task<IActionResult> AskQuestionAsync([FromBody] AskQuestionRequest request, CancellationToken cancellationToken = default)
    {
      var service = await _aiProcessorServiceDiscovery.GetServiceAsync(cancellationToken).ConfigureAwait(false);

      if (service == null)
      {
        return FormatResponse(new ServiceNotAvaliableResponse("IAIProcessorService"), nameof(AskQuestionAsync));
      }

      var callContext = ConfigureCallContext(_requestData, cancellationToken);

      var response = await service.AskQuestionAsync(request, callContext).ConfigureAwait(false);
      
      if(response.Error is not null)
      {
        return FormatResponse(response.Error);
      }

      return FormatResponse(response, nameof(AskQuestionAsync));
    }

    /// <summary>
    /// The body binds to a bare string, so the JSON body must be a string literal such as "docs",
    /// not an object.
    /// </summary>
    [HttpPost("vector-store")]
    [ProducesResponseType(typeof(AIGenericResponse<TemplateResponse>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    public async Task<IActionResult> CreateVectorStoreAsync([FromBody] string name, CancellationToken cancellationToken = default)
    {
      var service = await _aiProcessorServiceDiscovery.GetServiceAsync(cancellationToken).ConfigureAwait(false);

      if (service == null)
      {
        return FormatResponse(new ServiceNotAvaliableResponse("IAIProcessorService"), nameof(CreateVectorStoreAsync));
      }

      var callContext = ConfigureCallContext(_requestData, cancellationToken);

      // The name from the body is the only field placed on the request.
      var request = new CreateVectorStoreRequest
      {
        Name = name
      };

      var response = await service.CreateVectorStoreAsync(request, callContext).ConfigureAwait(false);
      
      if(response.Error is not null)
      {
        return FormatResponse(response.Error);
      }

      return FormatResponse(response, nameof(CreateVectorStoreAsync));
    }

    /// <summary>
    /// fileGroupId is optional and may be null; it is passed through together with fileIds, and the
    /// service decides how the two are combined.
    /// </summary>
    [HttpDelete("files/{tenantCode}")]
    [ProducesResponseType(typeof(AIGenericResponse<DeleteFilesResponse>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    public async Task<IActionResult> DeleteFiles(
      [FromRoute] string tenantCode,
      [FromQuery] string? fileGroupId, 
      [FromQuery] List<string> fileIds, 
      CancellationToken ct = default)
    {
      var service = await _aiProcessorServiceDiscovery.GetServiceAsync(ct).ConfigureAwait(false);

      if (service == null)
      {
        return FormatResponse(new ServiceNotAvaliableResponse("IAIProcessorService"), nameof(DeleteFiles));
      }

      var callContext = ConfigureCallContext(_requestData, ct);

      var request = new DeleteFilesRequest
      {
        TenantCode = tenantCode,
        FileGroupId = fileGroupId,
        FileIds = fileIds
      };
      
      var response = await service.DeleteFilesAsync(request, callContext).ConfigureAwait(false);

      if (response.Error is not null)
      {
        return FormatResponse(response.Error);
      }

      return FormatResponse(response, nameof(DeleteFiles));
    }
      
    /// <summary>
    /// The isActive query flag is copied into the request's lowercase isActive property for
    /// ChangeFileStatusAsync.
    /// </summary>
    [HttpPut("files/status/{tenantCode}")]
    [ProducesResponseType(typeof(AIGenericResponse<DeleteFilesResponse>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    public async Task<IActionResult> SetFilesStatusAsync(
      [FromRoute] string tenantCode,
      [FromQuery] List<string> fileIds, 
      [FromQuery] bool isActive,
      CancellationToken ct = default)
    {
      var service = await _aiProcessorServiceDiscovery.GetServiceAsync(ct).ConfigureAwait(false);

      if (service == null)
      {
        return FormatResponse(new ServiceNotAvaliableResponse("IAIProcessorService"), nameof(SetFilesStatusAsync));
      }

      var callContext = ConfigureCallContext(_requestData, ct);

      var request = new FileStatusChangeRequest
      {
        TenantCode = tenantCode,
        FileIds = fileIds,
        isActive = isActive
      };


      var response = await service.ChangeFileStatusAsync(request, callContext).ConfigureAwait(false);

      if (response.Error is not null)
      {
        return FormatResponse(response.Error);
      }

      return FormatResponse(response, nameof(SetFilesStatusAsync));
    }

    /// <summary>
    /// DisableRequestSizeLimit lifts the request body size limit for this action only, since
    /// several whole files may be posted in one multipart form.
    /// </summary>
    [HttpPost("upload-multiple/{tenantCode}")]
    [DisableRequestSizeLimit]
    [ProducesResponseType(typeof(AIGenericResponse<UploadMultipleFilesResponse>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    public async Task<IActionResult> UploadMultiple(
      [FromRoute] string tenantCode,
      [FromQuery] string? fileGroupName,
      [FromQuery] string? fileGroupId, 
      [FromForm] List<IFormFile> files,
      CancellationToken ct = default)
    {
      var service = await _aiProcessorServiceDiscovery.GetServiceAsync(ct).ConfigureAwait(false);

      if (service == null)
      {
        return FormatResponse(new ServiceNotAvaliableResponse("IAIProcessorService"), nameof(UploadMultiple));
      }

      // Nothing is read here: the async iterator only runs as the service enumerates it, so the
      // files are read during the upload call below.
      var requestStream = StreamFilesByName(files, tenantCode, fileGroupId, fileGroupName, ct);
      
      // Uploads use ConfigureFileUploadContext instead of ConfigureCallContext, unlike every other
      // action in this controller.
      var callContext = ConfigureFileUploadContext(_requestData, ct);
      
      var response = await service.UploadMultipleFilesAsync(requestStream, callContext).ConfigureAwait(false);

      if (response.Error is not null)
      {
        return FormatResponse(response.Error);
      }

      return FormatResponse(response, nameof(UploadMultiple));
    }

    /// <summary>
    /// Turns the posted files into a sequence of chunk messages, one file after another and never
    /// interleaved. Each read of up to 1 MiB yields one chunk, and every file ends with a chunk
    /// whose Data is empty and LastChunk is true. A file of 2,500,000 bytes read in full blocks
    /// gives chunks of 1,048,576, 1,048,576 and 402,848 bytes plus the terminator, four messages in
    /// all. An empty file yields only the terminator. Every chunk repeats the tenant code and both
    /// group fields.
    /// </summary>
    public static async IAsyncEnumerable<MultiFileChunkRequest> StreamFilesByName(
      List<IFormFile> files, string tenantCode, string? fileGroupId, string? fileGroupName, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken ct)
    {
      foreach (var file in files)
      {
        // await using disposes each file's stream when its loop iteration ends, which happens
        // after its terminating chunk has been yielded.
        await using var stream = file.OpenReadStream();

        // One buffer per file is reused for every read, which is why each chunk gets its own copy
        // of the bytes below.
        var buffer = new byte[1024 * 1024];
        int bytesRead;

        // The loop ends when ReadAsync returns 0 at end of stream. A read may return fewer bytes
        // than the buffer holds, so chunk sizes are not guaranteed to be a full 1 MiB.
        while ((bytesRead = await stream.ReadAsync(buffer.AsMemory(0, buffer.Length), ct).ConfigureAwait(false)) > 0)
        {
          // The range buffer[..bytesRead] creates a new array, so a chunk the consumer still holds
          // is not overwritten by the next read into the shared buffer.
          yield return new MultiFileChunkRequest
          {
            FileName = file.FileName,
            Data = buffer[..bytesRead],
            LastChunk = false,
            TenantCode = tenantCode,
            FileGroupId = fileGroupId,
            FileGroupName = fileGroupName
          };
        }

        // The empty terminator marks the end of this file's data; a receiver grouping chunks by
        // FileName needs it to know the file is complete.
        yield return new MultiFileChunkRequest
        {
          FileName = file.FileName,
          Data = [],
          LastChunk = true,
          TenantCode = tenantCode,
          FileGroupId = fileGroupId,
          FileGroupName = fileGroupName
        };
      }
    }

    /// <summary>
    /// The body model goes to UpdateActiveFormAsync unchanged, following the same discovery,
    /// context and error steps.
    /// </summary>
    [HttpPost("update-active-form")]
    [ProducesResponseType(typeof(AIGenericResponse<UpdateFormResponse>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    public async Task<IActionResult> UpdateActiveForm([FromBody] UpdateFormRequest request,  CancellationToken cancellationToken = default)
    {
      var service = await _aiProcessorServiceDiscovery.GetServiceAsync(cancellationToken).ConfigureAwait(false);

      if (service == null)
      {
        return FormatResponse(new ServiceNotAvaliableResponse("IAIProcessorService"), nameof(UpdateActiveForm));
      }

      var callContext = ConfigureCallContext(_requestData, cancellationToken);

      var response = await service.UpdateActiveFormAsync(request, callContext).ConfigureAwait(false);
      
      if(response.Error is not null)
      {
        return FormatResponse(response.Error);
      }

      return FormatResponse(response, nameof(UpdateActiveForm));
    }

    /// <summary>
    /// Unlike the other route-based actions, the raw callRecordId string goes straight to the
    /// service without a request wrapper.
    /// </summary>
    [HttpGet("active-form/{callRecordId}")]
    [ProducesResponseType(typeof(AIGenericResponse<ActiveFormResponse>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    public async Task<IActionResult> GetActiveForm([FromRoute] string callRecordId,  CancellationToken cancellationToken = default)
    {
      var service = await _aiProcessorServiceDiscovery.GetServiceAsync(cancellationToken).ConfigureAwait(false);

      if (service == null)
      {
        return FormatResponse(new ServiceNotAvaliableResponse("IAIProcessorService"), nameof(GetActiveForm));
      }

      var callContext = ConfigureCallContext(_requestData, cancellationToken);

      var response = await service.GetActiveFormAsync(callRecordId, callContext).ConfigureAwait(false);
      
      if(response.Error is not null)
      {
        return FormatResponse(response.Error);
      }

      return FormatResponse(response, nameof(GetActiveForm));
    }

    /// <summary>
    /// Same shape as GetActiveForm, but it calls GetActiveFormStructureAsync and documents a
    /// FormStructureResponse payload.
    /// </summary>
    [HttpGet("active-form-structure/{callRecordId}")]
    [ProducesResponseType(typeof(AIGenericResponse<FormStructureResponse>), 200)]
    [ProducesResponseType(typeof(ServiceNotAvaliableResponse), 503)]
    [ProducesResponseType(typeof(ErrorResponse), 400)]
    public async Task<IActionResult> GetActiveFormStructure([FromRoute] string callRecordId, CancellationToken cancellationToken = default)
    {
      var service = await _aiProcessorServiceDiscovery.GetServiceAsync(cancellationToken).ConfigureAwait(false);

      if (service == null)
      {
        return FormatResponse(new ServiceNotAvaliableResponse("IAIProcessorService"), nameof(GetActiveFormStructure));
      }

      var callContext = ConfigureCallContext(_requestData, cancellationToken);

      var response = await service.GetActiveFormStructureAsync(callRecordId, callContext).ConfigureAwait(false);

      if (response.Error is not null)
      {
        return FormatResponse(response.Error);
      }

      return FormatResponse(response, nameof(GetActiveFormStructure));
    }
  }
