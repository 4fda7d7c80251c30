// Stand-in for the service discovery of the CYVITIX.Service.Base library, which no registry serves.
using System.Collections.Concurrent;
using Grpc.Net.Client;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ProtoBuf.Grpc.Client;

namespace CYVITIX.Service.Base.Services.Discovery;

/// <summary>
/// Finds a service; null when no instance is known.
/// </summary>
public interface IDiscoverableService<T> where T : class
{
    Task<T> GetServiceAsync(CancellationToken cancellationToken = default);
}

/// <summary>
/// Reads <c>Services:{serviceName}:ServiceUrl</c> on each call and gives a code-first gRPC client
/// for that URL, or null when the setting is missing.
/// </summary>
public abstract class DiscoverableService<T> : IDiscoverableService<T> where T : class
{
    private readonly IServiceProvider _services;
    private readonly IConfiguration _configuration;
    private readonly ConcurrentDictionary<string, GrpcChannel> _channels = new();

    protected DiscoverableService(IServiceProvider services, IConfiguration configuration)
    {
        _services = services;
        _configuration = configuration;
    }

    public abstract string ServiceName { get; }

    public virtual Task<T> GetServiceAsync(CancellationToken cancellationToken = default) =>
        GetServiceAsync(ServiceName, cancellationToken);

    protected Task<T> GetServiceAsync(string serviceName, CancellationToken cancellationToken)
    {
        var url = _configuration[$"Services:{serviceName}:ServiceUrl"];
        if (string.IsNullOrEmpty(url))
        {
            return Task.FromResult<T>(null!);
        }

        var channel = _channels.GetOrAdd(url, address => GrpcChannel.ForAddress(address, new GrpcChannelOptions
        {
            LoggerFactory = _services.GetService<ILoggerFactory>()
        }));
        return Task.FromResult(channel.CreateGrpcService<T>());
    }
}
