/*
 * Optional paging values (count, offset and limit), each nullable so that an absent value can be
 * told apart from zero.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class Pagination
{
    [DataMember(Order = 1)]
    public int? Count { get; set; }
    
    [DataMember(Order = 2)]
    public int? Offset { get; set; }
    
    [DataMember(Order = 3)]
    public int? Limit { get; set; }
}
