/*
 * Carries context for an ongoing call: one main record, plus related call activities,
 * opportunities and cases. Record and CallActivity are declared alongside the request, and every
 * type uses ordered data members for its serialized layout. Most strings default to empty, while
 * the lists and flags are nullable, so a collection that is not sent arrives as null rather than
 * empty and consumers must check for null.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;

[DataContract]
public class CacheContextRequest
{
    [DataMember(Order = 1)]
    public string? OngoingCallRecordId { get; set; }

    /// <summary>
    /// Nullable, so an unset value is distinct from false.
    /// </summary>
    [DataMember(Order = 2)]
    public bool? Success { get; set; }

    /// <summary>
    /// The record type label, which defaults to empty when not sent.
    /// </summary>
    [DataMember(Order = 3)]
    public string RecordType { get; set; } = string.Empty;

    [DataMember(Order = 4)]
    public Record? Record { get; set; }

    [DataMember(Order = 5)]
    public List<CallActivity>? CallActivities { get; set; }

    [DataMember(Order = 6)]
    public List<Opportunity>? Opportunities { get; set; }

    [DataMember(Order = 7)]
    public List<Case>? Cases { get; set; }
}

/// <summary>
/// A contact-style record: identity, name, email and phone numbers, job title, opt-out flags and
/// the fields of the linked account.
/// </summary>
[DataContract]
public class Record
{
    [DataMember(Order = 1)]
    public string Id { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public string Type { get; set; } = string.Empty;

    [DataMember(Order = 3)]
    public string Email { get; set; } = string.Empty;

    [DataMember(Order = 4)]
    public string FirstName { get; set; } = string.Empty;

    [DataMember(Order = 5)]
    public string LastName { get; set; } = string.Empty;

    [DataMember(Order = 6)]
    public string MobilePhone { get; set; } = string.Empty;

    [DataMember(Order = 7)]
    public string Phone { get; set; } = string.Empty;

    [DataMember(Order = 8)]
    public string JobTitle { get; set; } = string.Empty;

    /// <summary>
    /// DoNotCall and HasOptedOutOfEmail are nullable, so an unknown preference is kept apart from
    /// an explicit false.
    /// </summary>
    [DataMember(Order = 9)]
    public bool? DoNotCall { get; set; }

    [DataMember(Order = 10)]
    public bool? HasOptedOutOfEmail { get; set; }

    [DataMember(Order = 11)]
    public string AccountId { get; set; } = string.Empty;

    [DataMember(Order = 12)]
    public string AccountName { get; set; } = string.Empty;

    [DataMember(Order = 13)]
    public string AccountPhone { get; set; } = string.Empty;
}

/// <summary>
/// One logged call activity with its subject, status, call type, duration, outcome fields, phones,
/// topics, sentiment, owner, timestamps and optional bookmarks.
/// </summary>
[DataContract]
public class CallActivity
{
    [DataMember(Order = 1)]
    public string Id { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public string Subject { get; set; } = string.Empty;

    [DataMember(Order = 3)]
    public string Status { get; set; } = string.Empty;

    [DataMember(Order = 4)]
    public string CallType { get; set; } = string.Empty;

    /// <summary>
    /// The duration is nullable, and its unit is not fixed by this type.
    /// </summary>
    [DataMember(Order = 5)]
    public int? CallDuration { get; set; }

    [DataMember(Order = 6)]
    public string CallDisposition { get; set; } = string.Empty;

    [DataMember(Order = 7)]
    public string CallStatus { get; set; } = string.Empty;

    [DataMember(Order = 8)]
    public string CallOrigin { get; set; } = string.Empty;

    [DataMember(Order = 9)]
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// Dates in this type are plain strings, so deserialization does no parsing or format check;
    /// consumers must parse them.
    /// </summary>
    [DataMember(Order = 10)]
    public string CompletedDateTime { get; set; } = string.Empty;

    [DataMember(Order = 11)]
    public string ReferenceId { get; set; } = string.Empty;

    [DataMember(Order = 12)]
    public string CustomerPhone { get; set; } = string.Empty;

    [DataMember(Order = 13)]
    public string AgentPhone { get; set; } = string.Empty;

    [DataMember(Order = 14)]
    public string TopicsDiscussed { get; set; } = string.Empty;

    [DataMember(Order = 15)]
    public string Sentiment { get; set; } = string.Empty;

    [DataMember(Order = 16)]
    public string OwnerId { get; set; } = string.Empty;

    [DataMember(Order = 17)]
    public string OwnerName { get; set; } = string.Empty;

    [DataMember(Order = 18)]
    public string CreatedDate { get; set; } = string.Empty;

    [DataMember(Order = 19)]
    public string LastModifiedDate { get; set; } = string.Empty;

    /// <summary>
    /// Nullable bookmark list.
    /// </summary>
    [DataMember(Order = 20)]
    public List<Bookmark>? Bookmarks { get; set; }
}
