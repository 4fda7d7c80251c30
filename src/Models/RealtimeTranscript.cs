/*
 * One transcript segment of a call, with its tenant, user, medium, start and end times, final and
 * call-end flags, and per-feature switches that travel with every segment.
 */
namespace CYVITIX.AIProcessor.Contract.Models;

public class RealtimeTranscript
{
    /// <summary>
    /// Each new instance gets a fresh GUID string as its id unless the caller overwrites it.
    /// </summary>
    public string Id { get; set; } = $"{Guid.NewGuid()}";
    public string Transcript { get; set; } = string.Empty;
    public string CallRecordId { get; set; } = string.Empty;
    public string UserId { get; set; } = string.Empty;
    public string TenantCode { get; set; } = string.Empty;
    public string CallMedium { get; set; } = string.Empty;
    public double StartTime { get; set; }
    public double EndTime { get; set; }
    /// <summary>
    /// IsFinal and IsCallEnd are separate flags, and nothing in this type ties one to the other.
    /// </summary>
    public bool IsFinal { get; set; }
    public bool IsCallEnd { get; set; }
    public bool QuestionDetectionEnabled { get; set; }
    public bool LegacyBookmarkEnabled { get; set; }
    public bool FormFillingEnabled { get; set; }
    public bool AIBookmarkDetectionEnabled { get; set; }
    public bool ContextualAIFeaturesEnabled { get; set; }
    public bool AutomatedBookmarkingEnabled { get; set; }
    public bool PCIDetectionEnabled { get; set; }
    public bool RealtimeSummaryEnabled { get; set; }
    public bool RealtimeSentimentEnabled { get; set; }
    /// <summary>
    /// Optional speaker label, null when not supplied.
    /// </summary>
    public string? SpeakerName { get; set; }
}
