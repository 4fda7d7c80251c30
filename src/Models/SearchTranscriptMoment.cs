/*
 * One transcript search hit: the call id, score, snippet, speaker and offset into the call, plus
 * an optional call start time and agent name.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class SearchTranscriptMoment
{
    [DataMember(Order = 1)]
    public string CallId { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public double Score { get; set; }

    [DataMember(Order = 3)]
    public string Snippet { get; set; } = string.Empty;

    [DataMember(Order = 4)]
    public string Speaker { get; set; } = string.Empty;

    /// <summary>
    /// The offset is stored in whole seconds, so fractions of a second cannot be carried.
    /// </summary>
    [DataMember(Order = 5)]
    public int StartOffsetSec { get; set; }

    [DataMember(Order = 6)]
    public DateTime? CallStartTime { get; set; }

    [DataMember(Order = 7)]
    public string? AgentName { get; set; }
}
