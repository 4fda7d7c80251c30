/*
 * Carries the end-of-call analysis for one call record: short and detailed summaries, overall
 * sentiment with its scores, primary and other topics, an optional customer name, next steps and
 * coaching tips. Unlike the data-contract models, it has no DataMember ordering, and its lists
 * start empty.
 */
namespace CYVITIX.AIProcessor.Contract.Models;

public class CallEndAnalysisMessage
{
    public string CallRecordId { get; set; } = string.Empty;
    public string ConversationSummary { get; set; } = string.Empty;
    public string DetailedSummary { get; set; } = string.Empty;
    public string OverallSentiment { get; set; } = string.Empty;
    public double SentimentScore { get; set; }
    public double ConfidenceScore { get; set; }
    public string PrimaryTopic { get; set; } = string.Empty;
    public List<string> OtherTopics { get; set; } = [];
    public string? CustomerFirstName { get; set; }
    public string? CustomerLastName { get; set; }
    public List<NextStepItem> NextSteps { get; set; } = [];
    public List<CoachingTipItem> CoachingTips { get; set; } = [];
    public string? ModelVersion { get; set; }
    public DateTime Timestamp { get; set; }
}
