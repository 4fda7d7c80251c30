/*
 * The latest running summary text for one call record, with its timestamp.
 */
namespace CYVITIX.AIProcessor.Contract.Models;

public class RunningSummaryMessage
{
    public string CallRecordId { get; set; } = string.Empty;
    public string RunningSummary { get; set; } = string.Empty;
    public DateTime Timestamp { get; set; }
}
