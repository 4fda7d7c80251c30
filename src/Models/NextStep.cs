/*
 * One suggested follow-up action on a record of a given SObject type, with optional field values,
 * a rationale, a supporting transcript quote, its own id and a nullable completion flag.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class NextStep
{
    [DataMember(Order = 1)]
    public string Action { get; set; } = string.Empty;
    
    [DataMember(Order = 2)]
    public string SObject { get; set; } = string.Empty; 
    
    [DataMember(Order = 3)]
    public string RecordId { get; set; } = string.Empty;
    
    /// <summary>
    /// Pairs of field name and value; may be null.
    /// </summary>
    [DataMember(Order = 4)]
    public Dictionary<string, string>? Fields { get; set; }
    
    [DataMember(Order = 5)]
    public string Rationale { get; set; } = string.Empty;
    
    [DataMember(Order = 6)]
    public string TranscriptQuote { get; set; } = string.Empty;
    
    [DataMember(Order = 7)]
    public string Id { get; set; } = string.Empty;
    
    [DataMember(Order = 8)]
    public bool? IsCompleted { get; set; }
}
