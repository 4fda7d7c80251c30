/*
 * Carries one bookmark record as a serializable contract whose members are written in the order
 * their DataMember Order values give. Text fields start as empty strings. The four created flags
 * are nullable and stay null until set, so an unset flag differs from false.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;

/// <summary>
/// Represents a bookmark entity from the database with business logic specific properties
/// </summary>
[DataContract]
public class Bookmark
{
    [DataMember(Order = 1)]
    public string Name { get; set; } = string.Empty;

    [DataMember(Order = 2)]
    public string RocketPhone_Call__c { get; set; } = string.Empty;

    [DataMember(Order = 3)]
    public string Bookmark_Timestamp__c { get; set; } = string.Empty;

    [DataMember(Order = 4)]
    public string Bookmark_Transcription__c { get; set; } = string.Empty;

    /// <summary>
    /// Null means the value was never set, which is distinct from false.
    /// </summary>
    [DataMember(Order = 5)]
    public bool? Case_Created__c { get; set; }

    [DataMember(Order = 6)]
    public bool? Opportunity_Created__c { get; set; }

    [DataMember(Order = 7)]
    public bool? Task_Created__c { get; set; }

    [DataMember(Order = 8)]
    public string Contact__c { get; set; } = string.Empty;

    [DataMember(Order = 9)]
    public bool? Lead_Created__c { get; set; }

    [DataMember(Order = 10)]
    public string Status__c { get; set; } = string.Empty;

    [DataMember(Order = 11)]
    public string Type__c { get; set; } = string.Empty;

    [DataMember(Order = 12)]
    public string Task_Ref_Id__c { get; set; } = string.Empty;
}
