/*
 * Resolves an IAIProcessorService through the base DiscoverableService, always looking it up by
 * the name taken from AIProcessorContract.
 */
using Microsoft.Extensions.Configuration;
using ServiceRegister;
using CYVITIX.Service.Base.Services.Discovery;

namespace CYVITIX.AIProcessor.Contract.Services;

[SingletonService(false)]
public class DiscoverableAIProcessorService : DiscoverableService<IAIProcessorService>
{
    /// <summary>
    /// A private contract instance supplies the name, so the lookup name always matches
    /// AIProcessorContract.ServiceName.
    /// </summary>
    private readonly AIProcessorContract _contract = new();

    public DiscoverableAIProcessorService(IServiceProvider services, IConfiguration configuration)
        : base(services, configuration)
    {
    }

    public override string ServiceName => _contract.ServiceName;

    /// <summary>
    /// Passes the contract's name to the base lookup, so callers cannot choose another service
    /// through this method.
    /// </summary>
    public override Task<IAIProcessorService> GetServiceAsync(CancellationToken cancellationToken = default) =>
        base.GetServiceAsync(_contract.ServiceName, cancellationToken);
}
