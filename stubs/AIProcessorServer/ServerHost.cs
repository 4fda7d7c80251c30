// Stand-in for the AIProcessor service host: the real service is not rebuilt.
using CYVITIX.AIProcessor.Contract;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using ProtoBuf.Grpc.Server;

namespace CYVITIX.AIProcessor.StandIn;

/// <summary>
/// Serves <see cref="AIProcessorStandInService"/> over HTTP/2 at the contract's ServiceUrl, bound
/// from the section <c>Services:CYVITIX.AIProcessor</c>.
/// </summary>
public static class ServerHost
{
    public static void Main(string[] args) => Build(args).Run();

    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        var contract = new AIProcessorContract();
        builder.Configuration.GetSection($"Services:{contract.ServiceName}").Bind(contract);

        builder.WebHost.UseUrls(contract.ServiceUrl);
        builder.WebHost.ConfigureKestrel(options =>
            options.ConfigureEndpointDefaults(endpoint => endpoint.Protocols = HttpProtocols.Http2));
        builder.Services.AddCodeFirstGrpc();
        builder.Services.AddSingleton<AIProcessorStandInService>();

        var app = builder.Build();
        app.MapGrpcService<AIProcessorStandInService>();
        return app;
    }
}
