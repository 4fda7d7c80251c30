/*
 * A transcript search query with optional filters for speaker, date range, teams and agent names,
 * and an optional single-user restriction.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class SearchTranscriptsRequest
{
    [DataMember(Order = 1)]
    public string Query { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public string? Speaker { get; set; }

    [DataMember(Order = 3)]
    public DateTime? From { get; set; }

    [DataMember(Order = 4)]
    public DateTime? To { get; set; }

    [DataMember(Order = 5)]
    public List<string>? TeamIds { get; set; }

    [DataMember(Order = 6)]
    public List<string>? RestrictAgentNames { get; set; }

    [DataMember(Order = 7)]
    public string? RestrictUserId { get; set; }

    /// <summary>
    /// Returns up to 20 results when the caller leaves the limit unset.
    /// </summary>
    [DataMember(Order = 8)]
    public int Limit { get; set; } = 20;

    /// <summary>
    /// Uses embedding version 1 unless the caller sets another.
    /// </summary>
    [DataMember(Order = 9)]
    public int EmbeddingVersion { get; set; } = 1;
}
