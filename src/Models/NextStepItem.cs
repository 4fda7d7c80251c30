/*
 * Next-step entry used by CallEndAnalysisMessage. Unlike NextStep, it has SObjectType, an optional
 * SObjectId and content text, and it has no id or completion flag.
 */
namespace CYVITIX.AIProcessor.Contract.Models;

public class NextStepItem
{
    public string Action { get; set; } = string.Empty;
    public string SObjectType { get; set; } = string.Empty;
    public string? SObjectId { get; set; }
    public string Content { get; set; } = string.Empty;
    public string Rationale { get; set; } = string.Empty;
    public string TranscriptQuote { get; set; } = string.Empty;
    public Dictionary<string, string>? Fields { get; set; }
}
