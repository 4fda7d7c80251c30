/*
 * Returns a list of next steps, which is empty by default.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class NextStepsResponse
{
    [DataMember(Order = 1)]
    public List<NextStep> NextSteps { get; set; } = new();
}
