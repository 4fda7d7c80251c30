using CYVITIX.AIProcessor.StandIn;
using Microsoft.AspNetCore.Builder;

namespace CYVITIX.AIProcessor.Contract.Tests;

/// <summary>
/// Starts the stand-in AIProcessor server in-process on a free loopback port.
/// </summary>
public sealed class StandInServerFixture : IAsyncLifetime
{
    private readonly WebApplication _server = ServerHost.Build(["--Services:CYVITIX.AIProcessor:ServiceUrl=http://127.0.0.1:0"]);

    public string Url => _server.Urls.Single();

    public Task InitializeAsync() => _server.StartAsync();

    public async Task DisposeAsync()
    {
        await _server.StopAsync();
        await _server.DisposeAsync();
    }
}
