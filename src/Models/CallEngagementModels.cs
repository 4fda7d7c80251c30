/*
 * Defines the data contracts that a call-engagement lookup exchanges: a request naming a call,
 * plus an optional analysis version and an optional window or time to focus on, and a response
 * that bundles an overall summary, per-segment score bars, speaker activity, bookmarks, events and
 * one detailed window. The types hold data only and have no behaviour, so any rules about how
 * fields relate are kept by the code that fills them. Each DataMember Order fixes where that
 * member sits in the serialized form. Renumbering or reusing an Order value changes the contract
 * that existing clients read, so a new member should take the next unused number.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models
{
    /// <summary>
    /// Only CallId has a non-null default. The other three fields are nullable, so leaving them
    /// unset is distinct from sending zero, and window index 0 or time 0 stays a real selection.
    /// </summary>
    [DataContract]
    public class GetCallEngagementRequest
    {
        [DataMember(Order = 1)]
        public string CallId { get; set; } = string.Empty;

        [DataMember(Order = 2)]
        public string? AnalysisVersion { get; set; }

        /// <summary>
        /// Both focus selectors may be sent at once. Nothing in this type says which one wins.
        /// </summary>
        [DataMember(Order = 3)]
        public int? SelectedWindowIndex { get; set; }

        [DataMember(Order = 4)]
        public int? SelectedTimeMs { get; set; }
    }

    /// <summary>
    /// A newly built response reports no data: Available is false and Status is "not_available"
    /// until a producer sets them. Its list members start empty rather than null.
    /// </summary>
    [DataContract]
    public class CallEngagementResponse
    {
        [DataMember(Order = 1)]
        public string CallId { get; set; } = string.Empty;

        [DataMember(Order = 2)]
        public bool Available { get; set; }

        [DataMember(Order = 3)]
        public string Status { get; set; } = "not_available";

        [DataMember(Order = 4)]
        public bool IsProvisional { get; set; }

        [DataMember(Order = 5)]
        public string? AnalysisVersion { get; set; }

        [DataMember(Order = 6)]
        public string? ScoringVersion { get; set; }

        [DataMember(Order = 7)]
        public string? Provider { get; set; }

        [DataMember(Order = 8)]
        public string? Model { get; set; }

        /// <summary>
        /// Summary, SpeakerActivity and SelectedWindow are nullable, so a response can carry a
        /// status with any of these sections left out.
        /// </summary>
        [DataMember(Order = 9)]
        public EngagementSummary? Summary { get; set; }

        [DataMember(Order = 10)]
        public List<EngagementScoreBar> ScoreBars { get; set; } = new();

        [DataMember(Order = 11)]
        public SpeakerActivitySummary? SpeakerActivity { get; set; }

        [DataMember(Order = 12)]
        public List<EngagementBookmarkMarker> Bookmarks { get; set; } = new();

        [DataMember(Order = 13)]
        public List<EngagementEventItem> Events { get; set; } = new();

        /// <summary>
        /// The same window type also appears in ScoreBars in condensed form. This member adds that
        /// window's metrics, events and bookmarks.
        /// </summary>
        [DataMember(Order = 14)]
        public EngagementWindowDetail? SelectedWindow { get; set; }

        [DataMember(Order = 15)]
        public System.DateTime? UpdatedAt { get; set; }
    }

    /// <summary>
    /// MaxScore defaults to 5, which gives the scale that OverallScore is read against unless a
    /// producer sets a different maximum.
    /// </summary>
    [DataContract]
    public class EngagementSummary
    {
        [DataMember(Order = 1)]
        public double OverallScore { get; set; }

        [DataMember(Order = 2)]
        public int MaxScore { get; set; } = 5;

        [DataMember(Order = 3)]
        public double? Confidence { get; set; }

        /// <summary>
        /// Durations are int milliseconds, so the largest value they can hold is int.MaxValue,
        /// 2,147,483,647 ms, or about 596 hours.
        /// </summary>
        [DataMember(Order = 4)]
        public int DurationMs { get; set; }

        [DataMember(Order = 5)]
        public int SegmentDurationMs { get; set; }

        [DataMember(Order = 6)]
        public int SegmentCount { get; set; }

        [DataMember(Order = 7)]
        public string? Trajectory { get; set; }

        [DataMember(Order = 8)]
        public List<string> RiskFlags { get; set; } = new();
    }

    /// <summary>
    /// One bar per segment. HasEvents and HasBookmarks are plain flags kept apart from the Events
    /// and Bookmarks lists on the response, so the producer must keep them consistent with those
    /// lists.
    /// </summary>
    [DataContract]
    public class EngagementScoreBar
    {
        [DataMember(Order = 1)]
        public int Index { get; set; }

        [DataMember(Order = 2)]
        public int StartMs { get; set; }

        [DataMember(Order = 3)]
        public int EndMs { get; set; }

        [DataMember(Order = 4)]
        public double Score { get; set; }

        [DataMember(Order = 5)]
        public int Level { get; set; }

        [DataMember(Order = 6)]
        public double? Confidence { get; set; }

        /// <summary>
        /// State defaults to "final", so a bar whose producer never sets State reads as final.
        /// </summary>
        [DataMember(Order = 7)]
        public string State { get; set; } = "final";

        [DataMember(Order = 8)]
        public List<string> RiskFlags { get; set; } = new();

        [DataMember(Order = 9)]
        public bool HasEvents { get; set; }

        [DataMember(Order = 10)]
        public bool HasBookmarks { get; set; }

        [DataMember(Order = 11)]
        public bool IsPartial { get; set; }
    }

    /// <summary>
    /// The call-level percentages sit beside per-strip breakdowns. Overlap is a percent at this
    /// level but OverlapMs in each strip.
    /// </summary>
    [DataContract]
    public class SpeakerActivitySummary
    {
        [DataMember(Order = 1)]
        public double AgentPercent { get; set; }

        [DataMember(Order = 2)]
        public double CustomerPercent { get; set; }

        [DataMember(Order = 3)]
        public double SilencePercent { get; set; }

        [DataMember(Order = 4)]
        public double OverlapPercent { get; set; }

        [DataMember(Order = 5)]
        public List<SpeakerActivityStrip> Strips { get; set; } = new();
    }

    [DataContract]
    public class SpeakerActivityStrip
    {
        [DataMember(Order = 1)]
        public int Index { get; set; }

        [DataMember(Order = 2)]
        public int StartMs { get; set; }

        [DataMember(Order = 3)]
        public int EndMs { get; set; }

        [DataMember(Order = 4)]
        public double AgentPercent { get; set; }

        [DataMember(Order = 5)]
        public double CustomerPercent { get; set; }

        [DataMember(Order = 6)]
        public double SilencePercent { get; set; }

        [DataMember(Order = 7)]
        public int OverlapMs { get; set; }
    }

    /// <summary>
    /// WindowIndex is nullable, so a bookmark not tied to a window can be told apart from one in
    /// window 0.
    /// </summary>
    [DataContract]
    public class EngagementBookmarkMarker
    {
        [DataMember(Order = 1)]
        public string Id { get; set; } = string.Empty;

        [DataMember(Order = 2)]
        public int TimestampMs { get; set; }

        [DataMember(Order = 3)]
        public string? Title { get; set; }

        [DataMember(Order = 4)]
        public string? Category { get; set; }

        [DataMember(Order = 5)]
        public string? Channel { get; set; }

        [DataMember(Order = 6)]
        public string? MatchedText { get; set; }

        [DataMember(Order = 7)]
        public int? WindowIndex { get; set; }
    }

    /// <summary>
    /// Type and Severity are free strings. Severity defaults to "Info", EndMs is optional for point
    /// events, and EvidenceSegmentIds starts empty.
    /// </summary>
    [DataContract]
    public class EngagementEventItem
    {
        [DataMember(Order = 1)]
        public string Id { get; set; } = string.Empty;

        [DataMember(Order = 2)]
        public string Type { get; set; } = string.Empty;

        [DataMember(Order = 3)]
        public int TimestampMs { get; set; }

        [DataMember(Order = 4)]
        public int? EndMs { get; set; }

        [DataMember(Order = 5)]
        public string Severity { get; set; } = "Info";

        [DataMember(Order = 6)]
        public double? Confidence { get; set; }

        [DataMember(Order = 7)]
        public string? Reason { get; set; }

        [DataMember(Order = 8)]
        public int? WindowIndex { get; set; }

        [DataMember(Order = 9)]
        public double? ScoreDelta { get; set; }

        [DataMember(Order = 10)]
        public List<string> EvidenceSegmentIds { get; set; } = new();
    }

    /// <summary>
    /// Orders 1 to 8 use the same names and types as in EngagementScoreBar. From Order 9 on, this
    /// type carries Metrics, Events and Bookmarks, and IsPartial moves to Order 12.
    /// </summary>
    [DataContract]
    public class EngagementWindowDetail
    {
        [DataMember(Order = 1)]
        public int Index { get; set; }

        [DataMember(Order = 2)]
        public int StartMs { get; set; }

        [DataMember(Order = 3)]
        public int EndMs { get; set; }

        [DataMember(Order = 4)]
        public double Score { get; set; }

        [DataMember(Order = 5)]
        public int Level { get; set; }

        [DataMember(Order = 6)]
        public double? Confidence { get; set; }

        [DataMember(Order = 7)]
        public string State { get; set; } = "final";

        [DataMember(Order = 8)]
        public List<string> RiskFlags { get; set; } = new();

        [DataMember(Order = 9)]
        public EngagementWindowMetrics? Metrics { get; set; }

        [DataMember(Order = 10)]
        public List<EngagementEventItem> Events { get; set; } = new();

        [DataMember(Order = 11)]
        public List<EngagementBookmarkMarker> Bookmarks { get; set; } = new();

        [DataMember(Order = 12)]
        public bool IsPartial { get; set; }
    }

    /// <summary>
    /// Raw counts (milliseconds, turns, words, questions) travel together with the percentages.
    /// Nothing here links the two, so whoever fills this type must compute the percentages to match
    /// the counts.
    /// </summary>
    [DataContract]
    public class EngagementWindowMetrics
    {
        [DataMember(Order = 1)]
        public int AgentTalkMs { get; set; }

        [DataMember(Order = 2)]
        public int CustomerTalkMs { get; set; }

        [DataMember(Order = 3)]
        public int SilenceMs { get; set; }

        [DataMember(Order = 4)]
        public int OverlapMs { get; set; }

        [DataMember(Order = 5)]
        public int AgentTurns { get; set; }

        [DataMember(Order = 6)]
        public int CustomerTurns { get; set; }

        [DataMember(Order = 7)]
        public int AgentWords { get; set; }

        [DataMember(Order = 8)]
        public int CustomerWords { get; set; }

        [DataMember(Order = 9)]
        public int CustomerQuestions { get; set; }

        [DataMember(Order = 10)]
        public double AgentPercent { get; set; }

        [DataMember(Order = 11)]
        public double CustomerPercent { get; set; }

        [DataMember(Order = 12)]
        public double SilencePercent { get; set; }
    }
}
