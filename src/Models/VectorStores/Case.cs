/*
 * Holds one case record as a serializable contract with seventeen members, written in DataMember
 * Order sequence. Every member is a string that starts empty, so a missing value reads as an empty
 * string rather than null.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;
[DataContract]
public class Case
{
    [DataMember(Order = 1)]
    public string Id { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public string CaseNumber { get; set; } = string.Empty;

    [DataMember(Order = 3)]
    public string Subject { get; set; } = string.Empty;

    [DataMember(Order = 4)]
    public string Status { get; set; } = string.Empty;

    [DataMember(Order = 5)]
    public string Priority { get; set; } = string.Empty;

    [DataMember(Order = 6)]
    public string Origin { get; set; } = string.Empty;

    /// <summary>
    /// Dates are kept as plain strings and are neither parsed nor checked here, so their format is
    /// whatever the sender supplies.
    /// </summary>
    [DataMember(Order = 7)]
    public string CreatedDate { get; set; } = string.Empty;

    [DataMember(Order = 8)]
    public string LastModifiedDate { get; set; } = string.Empty;

    [DataMember(Order = 9)]
    public string OwnerId { get; set; } = string.Empty;

    [DataMember(Order = 10)]
    public string OwnerName { get; set; } = string.Empty;

    [DataMember(Order = 11)]
    public string Description { get; set; } = string.Empty;

    [DataMember(Order = 12)]
    public string AccountId { get; set; } = string.Empty;

    [DataMember(Order = 13)]
    public string AccountName { get; set; } = string.Empty;

    [DataMember(Order = 14)]
    public string ContactId { get; set; } = string.Empty;

    [DataMember(Order = 15)]
    public string ContactName { get; set; } = string.Empty;

    /// <summary>
    /// Like the other date members, this stays an empty string when no value is given, and no
    /// ordering against CreatedDate is enforced.
    /// </summary>
    [DataMember(Order = 16)]
    public string ClosedDate { get; set; } = string.Empty;

    [DataMember(Order = 17)]
    public string Type { get; set; } = string.Empty;
}
