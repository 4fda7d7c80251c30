/*
 * Customer sentiment update for one segment of a call record, with a label, a sentiment score, a
 * confidence score and a timestamp.
 */
namespace CYVITIX.AIProcessor.Contract.Models;

public class SentimentUpdateMessage
{
    public string CallRecordId { get; set; } = string.Empty;
    public string CustomerSentiment { get; set; } = string.Empty;
    public double SentimentScore { get; set; }
    public double ConfidenceScore { get; set; }
    public string SegmentId { get; set; } = string.Empty;
    public DateTime Timestamp { get; set; }
}
