/*
 * Request that names a template; the name defaults to empty.
 */
using System.Runtime.Serialization;

namespace CYVITIX.AIProcessor.Contract.Models;

[DataContract]
public class TemplateRequest
{
    [DataMember(Order = 1)]
    public string Name { get; set; } = string.Empty;
}
