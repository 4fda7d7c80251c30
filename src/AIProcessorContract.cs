/*
 * Describes the AI processor service for discovery: a fixed service name, a version read from this
 * assembly's metadata, and a settable key and settable URLs with defaults.
 */
using CYVITIX.Service.Base.Models.Discovery;

namespace CYVITIX.AIProcessor.Contract;

public class AIProcessorContract : IServiceContract
{
    public string ServiceName => "CYVITIX.AIProcessor";
    public string ServiceVersion { get; } = $"{typeof(AIProcessorContract).Assembly.GetName().Version}";
    public string SecurityKey { get; set; } = string.Empty;
    public string ServiceUrl { get; set; } = "https://localhost:5053";
    public string GatewayUrl { get; set; } = "https://localhost:5000";
}
