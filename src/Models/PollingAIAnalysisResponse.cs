/*
 * Holds a raw JSON analysis result with its coaching tip type, model version and token counts; the
 * timestamp defaults to the UTC time of creation.
 */
using CYVITIX.Service.Datastore.Postgres.Enums;

namespace CYVITIX.AIProcessor.Contract.Models;

public class PollingAIAnalysisResponse
{
    public string FullResponseJson { get; set; } = string.Empty;
    public CoachingTip Type { get; set; }
    public DateTime Timestamp { get; set; } = DateTime.UtcNow;
    public string? ModelVersion { get; set; }
    public long InputTokens { get; set; }
    public long CachedTokens { get; set; }
    public long OutputTokens { get; set; }
}
