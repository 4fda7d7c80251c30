/*
 * Declares a code-first gRPC contract, marked with ServiceContract and using protobuf-net's
 * CallContext, that the v2 controller calls to reach the AI processor. Its operations cover vector
 * store files and file groups, question answering and context caching, next steps, active forms,
 * trigger keywords, transcript search and JSON completion. Apart from GetWelcomeMessageAsync, each
 * wraps its payload in AIGenericResponse, whose Error the controller checks before using the
 * result. Every operation takes an optional CallContext that defaults when the caller omits it.
 */
using ProtoBuf.Grpc;
using System.ServiceModel;
using CYVITIX.AIProcessor.Contract.Models;
using CYVITIX.AIProcessor.Contract.Models.VectorStores;

namespace CYVITIX.AIProcessor.Contract.Services;

[ServiceContract]
public interface IAIProcessorService
{
    #region UAT routes

    /// <summary>
    /// Grouped under UAT routes and, unlike the other operations, returns TemplateResponse directly
    /// rather than wrapped in AIGenericResponse.
    /// </summary>
    [OperationContract]
    Task<TemplateResponse> GetWelcomeMessageAsync(TemplateRequest request,
        CallContext context = default);

    #endregion

    [OperationContract]
    Task<AIGenericResponse<CreateVectorStoreResponse>> CreateVectorStoreAsync(CreateVectorStoreRequest request,
        CallContext context = default);

    [OperationContract]
    Task<AIGenericResponse<DeleteFilesResponse>> DeleteFilesAsync(DeleteFilesRequest request,
        CallContext context = default);

    [OperationContract]
    Task<AIGenericResponse<DeleteFilesResponse>> ChangeFileStatusAsync(FileStatusChangeRequest request,
        CallContext context = default);

    [OperationContract]
    Task<AIGenericResponse<FilesResponse>> GetFilesAsync(GetFilesRequest request,
        CallContext context = default);

    [OperationContract]
    Task<AIGenericResponse<NextStepsResponse>> GetNextStepsAsync(GetNextStepsRequest request,
        CallContext context = default);

    /// <summary>
    /// Same request and response types as GetNextStepsAsync; the v2 controller's GetNextSteps calls
    /// this V2 variant.
    /// </summary>
    [OperationContract]
    Task<AIGenericResponse<NextStepsResponse>> GetNextStepsV2Async(GetNextStepsRequest request,
        CallContext context = default);

    [OperationContract]
    Task<AIGenericResponse<FileGroupResponse>> GetFileGroupsAsync(GetFilesRequest request,
        CallContext context = default);

    [OperationContract]
    Task<AIGenericResponse<QuestionResponse>> AskQuestionAsync(AskQuestionRequest request,
        CallContext context = default);

    [OperationContract]
    Task<AIGenericResponse<bool>> CacheContextAsync(CacheContextRequest request,
        CallContext context = default);

    [OperationContract]
    Task<AIGenericResponse<bool>> FilterQuestionAsync(FilterQuestionRequest request,
        CallContext context = default);

    [OperationContract]
    Task<AIGenericResponse<bool>> GenerateQuestionEmbeddingsAsync(GenerateQuestionEmbeddingsRequest request,
        CallContext context = default);

    /// <summary>
    /// Takes an IAsyncEnumerable of chunks, making this a client-streaming call where the content
    /// arrives as a sequence of messages instead of one request.
    /// </summary>
    [OperationContract]
    Task<AIGenericResponse<UploadFilesResponse>> UploadFilesAsync(IAsyncEnumerable<FileChunk> fileChunks,
        CallContext context = default);

    /// <summary>
    /// Client-streaming like UploadFilesAsync, but over MultiFileChunkRequest elements and with its
    /// own response type.
    /// </summary>
    [OperationContract]
    Task<AIGenericResponse<UploadMultipleFilesResponse>> UploadMultipleFilesAsync(IAsyncEnumerable<MultiFileChunkRequest> fileChunks,
        CallContext context = default);

    [OperationContract]
    Task<AIGenericResponse<UpdateFormResponse>> UpdateActiveFormAsync(UpdateFormRequest request,
        CallContext context = default);

    /// <summary>
    /// Takes the call record id as a plain string rather than a request object, as
    /// GetActiveFormStructureAsync does.
    /// </summary>
    [OperationContract]
    Task<AIGenericResponse<ActiveFormResponse>> GetActiveFormAsync(string callRecordId,
        CallContext context = default);

    [OperationContract]
    Task<AIGenericResponse<FormStructureResponse>> GetActiveFormStructureAsync(string callRecordId,
        CallContext context = default);

    [OperationContract]
    Task<AIGenericResponse<UpdateNextStepResponse>> UpdateNextStepAsync(UpdateNextStepRequest request,
        CallContext context = default);

    /// <summary>
    /// Same signature as UpdateNextStepAsync; the v2 controller's UpdateNextStep calls this
    /// variant.
    /// </summary>
    [OperationContract]
    Task<AIGenericResponse<UpdateNextStepResponse>> UpdateNextStepV2Async(UpdateNextStepRequest request,
        CallContext context = default);

    #region Call parser

    [OperationContract]
    Task<AIGenericResponse<GenerateTriggerKeywordsResponse>> GenerateTriggerKeywordsAsync(GenerateTriggerKeywordsRequest request,
        CallContext context = default);

    #endregion

    #region Transcript search

    /// <summary>
    /// The payload is an array of SearchTranscriptMoment inside the wrapper rather than a dedicated
    /// response type.
    /// </summary>
    [OperationContract]
    Task<AIGenericResponse<SearchTranscriptMoment[]>> SearchTranscriptsAsync(SearchTranscriptsRequest request,
        CallContext context = default);

    #endregion

    #region Complete JSON

    [OperationContract]
    Task<AIGenericResponse<CompleteJsonResponse>> CompleteJsonAsync(CompleteJsonRequest request,
        CallContext context = default);

    #endregion
}
