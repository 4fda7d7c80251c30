/*
 * Holds one opportunity record as a serializable contract written in DataMember Order sequence.
 * Text members, including the dates, start as empty strings. Amount and Probability are nullable
 * decimals that stay null until set, so a missing figure differs from zero.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;
[DataContract]
public class Opportunity
{
    [DataMember(Order = 1)]
    public string Id { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public string Name { get; set; } = string.Empty;

    [DataMember(Order = 3)]
    public string StageName { get; set; } = string.Empty;

    [DataMember(Order = 4)]
    public decimal? Amount { get; set; }

    /// <summary>
    /// Kept as a string and not parsed, like CreatedDate and LastModifiedDate.
    /// </summary>
    [DataMember(Order = 5)]
    public string CloseDate { get; set; } = string.Empty;

    [DataMember(Order = 6)]
    public string AccountId { get; set; } = string.Empty;

    [DataMember(Order = 7)]
    public string AccountName { get; set; } = string.Empty;

    [DataMember(Order = 8)]
    public string OwnerId { get; set; } = string.Empty;

    [DataMember(Order = 9)]
    public string OwnerName { get; set; } = string.Empty;

    [DataMember(Order = 10)]
    public string Type { get; set; } = string.Empty;

    [DataMember(Order = 11)]
    public string CreatedDate { get; set; } = string.Empty;

    [DataMember(Order = 12)]
    public string LastModifiedDate { get; set; } = string.Empty;

    /// <summary>
    /// No range is enforced here, so any decimal value the sender supplies is accepted.
    /// </summary>
    [DataMember(Order = 13)]
    public decimal? Probability { get; set; }

    [DataMember(Order = 14)]
    public string Description { get; set; } = string.Empty;

    [DataMember(Order = 15)]
    public string NextStep { get; set; } = string.Empty;
}
