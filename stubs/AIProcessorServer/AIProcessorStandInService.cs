// Stand-in for the AIProcessor service: the real one (language models, vector stores, a database) is
// not rebuilt. State lives in memory for the life of the process; every answer is computed from what
// was sent: words stand in for embeddings, and shared words for a model's answers.
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using ProtoBuf.Grpc;
using CYVITIX.AIProcessor.Contract.Models;
using CYVITIX.AIProcessor.Contract.Models.Data;
using CYVITIX.AIProcessor.Contract.Models.VectorStores;
using CYVITIX.AIProcessor.Contract.Services;
using CYVITIX.Service.Base.Models;

namespace CYVITIX.AIProcessor.StandIn;

/// <summary>
/// In-memory implementation of <see cref="IAIProcessorService"/>.
/// </summary>
public class AIProcessorStandInService : IAIProcessorService
{
    private static readonly double QuestionSimilarityThreshold = new OpenAIConfiguration().QuestionSimilarityThreshold ?? 0.9;

    private readonly object _lock = new();
    private readonly Dictionary<string, StoredFile> _files = new();
    private readonly Dictionary<string, CacheContextRequest> _contexts = new();
    private readonly Dictionary<string, List<NextStep>> _nextSteps = new();
    private readonly Dictionary<string, UpdateFormRequest> _forms = new();
    private readonly List<Dictionary<string, int>> _questionVectors = [];

    public Task<TemplateResponse> GetWelcomeMessageAsync(TemplateRequest request, CallContext context = default) =>
        Task.FromResult(new TemplateResponse { Message = $"Welcome, {request.Name}!" });

    public Task<AIGenericResponse<CreateVectorStoreResponse>> CreateVectorStoreAsync(CreateVectorStoreRequest request,
        CallContext context = default)
    {
        if (string.IsNullOrEmpty(request.Name))
        {
            return Fail<CreateVectorStoreResponse>("Name is required");
        }

        return Answer(new CreateVectorStoreResponse { Name = request.Name, Id = $"vs_{NewId()}" });
    }

    public Task<AIGenericResponse<DeleteFilesResponse>> DeleteFilesAsync(DeleteFilesRequest request, CallContext context = default)
    {
        var byIds = request.FileIds is { Count: > 0 };
        if (!byIds && string.IsNullOrEmpty(request.FileGroupId))
        {
            return Fail<DeleteFilesResponse>("FileIds or FileGroupId is required");
        }

        lock (_lock)
        {
            var removed = TenantFiles(request.TenantCode)
                .Where(file => byIds ? request.FileIds!.Contains(file.Id) : file.FileGroupId == request.FileGroupId)
                .Select(file => file.Id)
                .ToList();
            removed.ForEach(id => _files.Remove(id));
            return Answer(new DeleteFilesResponse { FileIds = removed });
        }
    }

    public Task<AIGenericResponse<DeleteFilesResponse>> ChangeFileStatusAsync(FileStatusChangeRequest request,
        CallContext context = default)
    {
        lock (_lock)
        {
            var changed = TenantFiles(request.TenantCode).Where(file => request.FileIds?.Contains(file.Id) == true).ToList();
            changed.ForEach(file => file.IsActive = request.isActive ?? false);
            return Answer(new DeleteFilesResponse { FileIds = changed.Select(file => file.Id).ToList() });
        }
    }

    public Task<AIGenericResponse<FilesResponse>> GetFilesAsync(GetFilesRequest request, CallContext context = default)
    {
        lock (_lock)
        {
            return Answer(new FilesResponse { FileDatas = ListedFiles(request) });
        }
    }

    public Task<AIGenericResponse<NextStepsResponse>> GetNextStepsAsync(GetNextStepsRequest request, CallContext context = default)
    {
        lock (_lock)
        {
            if (!_nextSteps.TryGetValue(request.CallRecordId ?? string.Empty, out var steps))
            {
                return Fail<NextStepsResponse>($"No context is kept for call {request.CallRecordId}", 404);
            }

            return Answer(new NextStepsResponse { NextSteps = steps.ToList() });
        }
    }

    public Task<AIGenericResponse<NextStepsResponse>> GetNextStepsV2Async(GetNextStepsRequest request, CallContext context = default) =>
        GetNextStepsAsync(request, context);

    public Task<AIGenericResponse<FileGroupResponse>> GetFileGroupsAsync(GetFilesRequest request, CallContext context = default)
    {
        lock (_lock)
        {
            var groups = ListedFiles(request)
                .GroupBy(file => file.FileGroupId)
                .Select(group => new FileGroupData
                {
                    FileGroupId = group.Key,
                    Name = group.First().FileGroupName,
                    IsActive = group.Any(file => file.IsActive),
                    Files = group.ToList(),
                    CreatedDate = group.Min(file => file.CreatedDate)
                })
                .ToList();
            return Answer(new FileGroupResponse { FileGroups = groups });
        }
    }

    public Task<AIGenericResponse<QuestionResponse>> AskQuestionAsync(AskQuestionRequest request, CallContext context = default)
    {
        if (string.IsNullOrEmpty(request.Question))
        {
            return Fail<QuestionResponse>("Question is required");
        }

        var questionWords = Words(request.Question).ToHashSet();
        string[] lines;
        lock (_lock)
        {
            lines = _files.Values.Where(file => file.Data.IsActive)
                .SelectMany(file => Encoding.UTF8.GetString(file.Content).Split('\n'))
                .ToArray();
        }

        var best = lines
            .Select(line => (Line: line.Trim(), Shared: Words(line).Distinct().Count(questionWords.Contains)))
            .Where(candidate => candidate.Shared > 0)
            .OrderByDescending(candidate => candidate.Shared)
            .FirstOrDefault();
        return Answer(new QuestionResponse { Answer = best.Line ?? "No answer found." });
    }

    public Task<AIGenericResponse<bool>> CacheContextAsync(CacheContextRequest request, CallContext context = default)
    {
        if (string.IsNullOrEmpty(request.OngoingCallRecordId))
        {
            return Fail<bool>("OngoingCallRecordId is required");
        }

        var steps = (request.Opportunities ?? [])
            .Where(opportunity => !string.IsNullOrEmpty(opportunity.NextStep))
            .Select(opportunity => new NextStep
            {
                Action = opportunity.NextStep,
                SObject = "Opportunity",
                RecordId = opportunity.Id,
                Id = NewId()
            })
            .ToList();
        lock (_lock)
        {
            _contexts[request.OngoingCallRecordId] = request;
            _nextSteps[request.OngoingCallRecordId] = steps;
        }

        return Answer(true);
    }

    public Task<AIGenericResponse<bool>> FilterQuestionAsync(FilterQuestionRequest request, CallContext context = default)
    {
        if (string.IsNullOrEmpty(request.Question))
        {
            return Answer(false);
        }

        var vector = WordCounts(request.Question);
        lock (_lock)
        {
            return Answer(_questionVectors.Any(kept => CosineSimilarity(vector, kept) >= QuestionSimilarityThreshold));
        }
    }

    public Task<AIGenericResponse<bool>> GenerateQuestionEmbeddingsAsync(GenerateQuestionEmbeddingsRequest request,
        CallContext context = default)
    {
        if (request.Questions is not { Count: > 0 })
        {
            return Answer(false);
        }

        lock (_lock)
        {
            _questionVectors.AddRange(request.Questions.Select(WordCounts));
        }

        return Answer(true);
    }

    public async Task<AIGenericResponse<UploadFilesResponse>> UploadFilesAsync(IAsyncEnumerable<FileChunk> fileChunks,
        CallContext context = default)
    {
        var files = new Dictionary<int, (string FileName, MemoryStream Content)>();
        await foreach (var chunk in fileChunks.WithCancellation(context.CancellationToken).ConfigureAwait(false))
        {
            if (chunk.IsFirstChunk || !files.ContainsKey(chunk.FileIndex))
            {
                files[chunk.FileIndex] = (chunk.FileName ?? string.Empty, new MemoryStream());
            }

            files[chunk.FileIndex].Content.Write(chunk.Content ?? []);
        }

        var response = new UploadFilesResponse { FileGroupId = NewId() };
        foreach (var (fileName, content) in files.Values)
        {
            response.FileIds.Add(Store(fileName, content.ToArray(), string.Empty, response.FileGroupId, string.Empty).Id);
        }

        return new AIGenericResponse<UploadFilesResponse>(response);
    }

    public async Task<AIGenericResponse<UploadMultipleFilesResponse>> UploadMultipleFilesAsync(
        IAsyncEnumerable<MultiFileChunkRequest> fileChunks, CallContext context = default)
    {
        var uploadGroupId = NewId();
        var contents = new Dictionary<string, MemoryStream>();
        var response = new UploadMultipleFilesResponse();
        await foreach (var chunk in fileChunks.WithCancellation(context.CancellationToken).ConfigureAwait(false))
        {
            if (!contents.TryGetValue(chunk.FileName, out var content))
            {
                contents[chunk.FileName] = content = new MemoryStream();
            }

            content.Write(chunk.Data);
            if (!chunk.LastChunk)
            {
                continue;
            }

            contents.Remove(chunk.FileName);
            var groupId = string.IsNullOrEmpty(chunk.FileGroupId) ? uploadGroupId : chunk.FileGroupId;
            var file = Store(chunk.FileName, content.ToArray(), chunk.TenantCode ?? string.Empty, groupId, chunk.FileGroupName ?? string.Empty);
            response.FileResults.Add(new UploadedFileResult
            {
                FilePath = file.FilePath,
                ProviderFileId = file.ProviderFileId,
                FileName = file.FileName,
                CreatedDate = file.CreatedDate,
                Id = file.Id,
                FileGroupId = file.FileGroupId,
                FileSize = file.FileSize,
                TenantCode = file.TenantCode,
                FileType = file.FileType
            });
        }

        return new AIGenericResponse<UploadMultipleFilesResponse>(response);
    }

    public Task<AIGenericResponse<UpdateFormResponse>> UpdateActiveFormAsync(UpdateFormRequest request, CallContext context = default)
    {
        if (string.IsNullOrEmpty(request.CallRecordId))
        {
            return Fail<UpdateFormResponse>("CallRecordId is required");
        }

        lock (_lock)
        {
            _forms[request.CallRecordId] = request;
        }

        return Answer(new UpdateFormResponse
        {
            Success = true,
            CallRecordId = request.CallRecordId,
            ActiveFormId = request.Id,
            Message = $"Active form {request.Id} kept for call {request.CallRecordId}"
        });
    }

    public Task<AIGenericResponse<ActiveFormResponse>> GetActiveFormAsync(string callRecordId, CallContext context = default)
    {
        var form = ActiveForm(callRecordId);
        return Answer(new ActiveFormResponse { CallRecordId = callRecordId, ActiveFormId = form?.Id, SessionFound = form is not null });
    }

    public Task<AIGenericResponse<FormStructureResponse>> GetActiveFormStructureAsync(string callRecordId, CallContext context = default)
    {
        var form = ActiveForm(callRecordId);
        return Answer(new FormStructureResponse
        {
            CallRecordId = callRecordId,
            FormStructure = form?.FormStructureJson,
            ActiveFormId = form?.Id,
            HasActiveForm = form is not null
        });
    }

    public Task<AIGenericResponse<UpdateNextStepResponse>> UpdateNextStepAsync(UpdateNextStepRequest request, CallContext context = default)
    {
        NextStep? step = null;
        lock (_lock)
        {
            if (_nextSteps.TryGetValue(request.CallRecordId, out var steps))
            {
                step = steps.Find(candidate => candidate.Id == request.NextStepId);
            }

            step?.IsCompleted = request.IsCompleted;
        }

        return Answer(new UpdateNextStepResponse
        {
            Success = step is not null,
            CallRecordId = request.CallRecordId,
            SObjectId = request.SObjectId,
            Message = step is null ? $"Next step {request.NextStepId} not found" : $"Next step {request.NextStepId} updated"
        });
    }

    public Task<AIGenericResponse<UpdateNextStepResponse>> UpdateNextStepV2Async(UpdateNextStepRequest request,
        CallContext context = default) =>
        UpdateNextStepAsync(request, context);

    public Task<AIGenericResponse<GenerateTriggerKeywordsResponse>> GenerateTriggerKeywordsAsync(GenerateTriggerKeywordsRequest request,
        CallContext context = default)
    {
        if (string.IsNullOrEmpty(request.Prompt))
        {
            return Fail<GenerateTriggerKeywordsResponse>("Prompt is required");
        }

        return Answer(new GenerateTriggerKeywordsResponse { Keywords = Words(request.Prompt).Where(word => word.Length >= 4).Distinct().ToList() });
    }

    public Task<AIGenericResponse<SearchTranscriptMoment[]>> SearchTranscriptsAsync(SearchTranscriptsRequest request,
        CallContext context = default)
    {
        if (string.IsNullOrEmpty(request.Query))
        {
            return Fail<SearchTranscriptMoment[]>("Query is required");
        }

        var queryWords = Words(request.Query).Distinct().ToArray();
        List<CallActivity> activities;
        lock (_lock)
        {
            activities = _contexts.Values.SelectMany(kept => kept.CallActivities ?? []).ToList();
        }

        var moments = activities
            .SelectMany(activity => (activity.Bookmarks ?? [])
                .Where(bookmark => !string.IsNullOrEmpty(bookmark.Bookmark_Transcription__c))
                .Select(bookmark =>
                {
                    var words = Words(bookmark.Bookmark_Transcription__c).ToHashSet();
                    return new SearchTranscriptMoment
                    {
                        CallId = activity.Id,
                        Score = (double)queryWords.Count(words.Contains) / queryWords.Length,
                        Snippet = bookmark.Bookmark_Transcription__c,
                        StartOffsetSec = int.TryParse(bookmark.Bookmark_Timestamp__c, out var seconds) ? seconds : 0,
                        AgentName = activity.OwnerName
                    };
                }))
            .Where(moment => moment.Score > 0)
            .OrderByDescending(moment => moment.Score)
            .Take(request.Limit)
            .ToArray();
        return Answer(moments);
    }

    public Task<AIGenericResponse<CompleteJsonResponse>> CompleteJsonAsync(CompleteJsonRequest request, CallContext context = default)
    {
        if (string.IsNullOrEmpty(request.UserContent))
        {
            return Fail<CompleteJsonResponse>("UserContent is required");
        }

        var content = JsonSerializer.Serialize(new
        {
            feature = request.Feature,
            instructions = request.Instructions,
            content = request.UserContent
        });
        return Answer(new CompleteJsonResponse { Content = content, Provider = "stand-in" });
    }

    private FileData Store(string fileName, byte[] content, string tenantCode, string fileGroupId, string fileGroupName)
    {
        var file = new FileData
        {
            Id = NewId(),
            ProviderFileId = $"file_{NewId()}",
            FileName = fileName,
            FileType = Path.GetExtension(fileName).TrimStart('.'),
            FileSize = content.Length,
            TenantCode = tenantCode,
            FileGroupId = fileGroupId,
            FileGroupName = fileGroupName,
            IsActive = true,
            FilePath = $"{tenantCode}/{fileGroupId}/{fileName}",
            CreatedDate = DateTime.UtcNow
        };
        lock (_lock)
        {
            _files[file.Id] = new StoredFile(file, content);
        }

        return file;
    }

    private IEnumerable<FileData> TenantFiles(string? tenantCode) =>
        _files.Values.Select(file => file.Data).Where(file => file.TenantCode == (tenantCode ?? string.Empty));

    private List<FileData> ListedFiles(GetFilesRequest request) =>
        TenantFiles(request.TenantCode).Where(file => request.FileIds is not { Count: > 0 } || request.FileIds.Contains(file.Id)).ToList();

    private UpdateFormRequest? ActiveForm(string callRecordId)
    {
        lock (_lock)
        {
            return _forms.GetValueOrDefault(callRecordId ?? string.Empty);
        }
    }

    private static string NewId() => Guid.NewGuid().ToString("N");

    private static string[] Words(string text) =>
        Regex.Split(text.ToLowerInvariant(), @"[^\p{L}\p{N}]+").Where(word => word.Length > 0).ToArray();

    private static Dictionary<string, int> WordCounts(string text) =>
        Words(text).GroupBy(word => word).ToDictionary(group => group.Key, group => group.Count());

    private static double CosineSimilarity(Dictionary<string, int> a, Dictionary<string, int> b)
    {
        var dot = a.Sum(pair => pair.Value * (double)b.GetValueOrDefault(pair.Key));
        var norms = Math.Sqrt(a.Values.Sum(count => (double)count * count)) * Math.Sqrt(b.Values.Sum(count => (double)count * count));
        return norms == 0 ? 0 : dot / norms;
    }

    private static Task<AIGenericResponse<T>> Answer<T>(T data) => Task.FromResult(new AIGenericResponse<T>(data));

    private static Task<AIGenericResponse<T>> Fail<T>(string message, int statusCode = 400) =>
        Task.FromResult(new AIGenericResponse<T>(new GrpcError { StatusCode = statusCode, Message = message }));

    private sealed record StoredFile(FileData Data, byte[] Content);
}
