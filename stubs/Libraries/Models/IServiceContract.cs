// Stand-in for the discovery contract of the CYVITIX.Service.Base library, which no registry serves.
namespace CYVITIX.Service.Base.Models.Discovery;

/// <summary>
/// Marks the class that describes a service for discovery.
/// </summary>
public interface IServiceContract;
