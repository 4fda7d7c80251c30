/*
 * Declares one service operation taking a completed-transcription message and AI settings and
 * returning a PollingAIAnalysisResponse; callDispositionEnum defaults to "[]" and bookmarkRules to
 * null.
 */
using System.ServiceModel;
using CYVITIX.AIProcessor.Contract.Models;
using CYVITIX.Services.Messaging.Models.PublishStream;
using CYVITIX.Service.Datastore.Postgres.Models.Tenant;

namespace CYVITIX.AIProcessor.Contract.Services;

[ServiceContract]
public interface IPollingOpenAiService
{
    [OperationContract]
    public Task<PollingAIAnalysisResponse> GetSummaryAndCoachingTips(
        CompleteTranscriptionMessage syncMessage,
        AiSettings aiSettings,
        bool nextStepsEnabled,
        string callDispositionEnum = "[]",
        string bookmarkRules = null);
}
