/*
 * Calls the AIProcessor service interface directly for operations no gateway route exposes.
 * DiscoverAsync builds a fresh container from configuration that points at the fixture's server,
 * registers AIProcessorModule and asks its discoverable-service wrapper for the client. Each test
 * then calls one operation and checks the reply. All tests in the class share the fixture's single
 * server.
 */
using System.Text.Json;
using CYVITIX.AIProcessor.Contract.Models;
using CYVITIX.AIProcessor.Contract.Models.VectorStores;
using CYVITIX.AIProcessor.Contract.Services;
using CYVITIX.Service.Base.Services.Discovery;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using ServiceRegister;

namespace CYVITIX.AIProcessor.Contract.Tests;

/// <summary>
/// The operations no HTTP route reaches, called as a caller does: through the module's discovery.
/// </summary>
public class ServiceTests : IClassFixture<StandInServerFixture>
{
    private readonly StandInServerFixture _server;

    public ServiceTests(StandInServerFixture server)
    {
        _server = server;
    }

    /// <summary>
    /// Builds a new service provider on every call, so each test resolves the service the way a
    /// caller would: from the module's registrations and the configured URL.
    /// </summary>
    private async Task<IAIProcessorService> DiscoverAsync()
    {
        var configuration = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string?> { ["Services:CYVITIX.AIProcessor:ServiceUrl"] = _server.Url })
            .Build();
        var services = new ServiceCollection().AddSingleton<IConfiguration>(configuration).AddModule<AIProcessorModule>().BuildServiceProvider();
        return await services.GetRequiredService<IDiscoverableService<IAIProcessorService>>().GetServiceAsync();
    }

    [Fact]
    public async Task GetWelcomeMessage_GreetsByName()
    {
        var response = await (await DiscoverAsync()).GetWelcomeMessageAsync(new TemplateRequest { Name = "Ada" });

        Assert.Equal("Welcome, Ada!", response.Message);
    }

    [Fact]
    public async Task UploadFiles_JoinsEachFilesChunksByIndexIntoOneGroup()
    {
        var service = await DiscoverAsync();

        // Uploads the streamed chunks, then reads the files back by the returned ids with an empty
        // tenant code.
        var response = await service.UploadFilesAsync(Chunks());
        var files = await service.GetFilesAsync(new GetFilesRequest { TenantCode = string.Empty, FileIds = response.Data!.FileIds });

        // a.txt receives [1,2] then [3,4,5], giving 5 bytes; b.csv receives [1,2,3] then [4,5,6],
        // giving 6 bytes. Both files carry the single group id that was returned.
        Assert.Equal(2, response.Data.FileIds.Count);
        Assert.Equal(
            [("a.txt", 5L, "txt", response.Data.FileGroupId), ("b.csv", 6L, "csv", response.Data.FileGroupId)],
            files.Data!.FileDatas.OrderBy(file => file.FileName).Select(file => (file.FileName, file.FileSize, file.FileType, file.FileGroupId)));

        // Only the first chunks carry a file name. Later chunks identify their file by FileIndex
        // alone, and the chunks of the two files interleave.
        static async IAsyncEnumerable<FileChunk> Chunks()
        {
            yield return new FileChunk { FileName = "a.txt", FileIndex = 0, IsFirstChunk = true, Content = [1, 2] };
            yield return new FileChunk { FileName = "b.csv", FileIndex = 1, IsFirstChunk = true, Content = [1, 2, 3] };
            yield return new FileChunk { FileIndex = 0, Content = [3, 4, 5] };
            // Yields control partway through, so the sequence completes asynchronously instead of
            // all at once.
            await Task.Yield();
            yield return new FileChunk { FileIndex = 1, Content = [4, 5, 6] };
        }
    }

    [Fact]
    public async Task GenerateTriggerKeywords_GivesTheDistinctLongWordsInOrder()
    {
        var response = await (await DiscoverAsync()).GenerateTriggerKeywordsAsync(
            new GenerateTriggerKeywordsRequest { Prompt = "Flag a Refund or a refund policy, and cancel orders." });

        // Words are lowercased and kept in first-seen order with duplicates dropped, so Refund and
        // refund give one keyword. Punctuation is stripped, and a, or and and are left out.
        Assert.Equal(["flag", "refund", "policy", "cancel", "orders"], response.Data!.Keywords);
    }

    [Fact]
    public async Task CompleteJson_AnswersAJsonObjectBuiltFromTheRequest()
    {
        var response = await (await DiscoverAsync()).CompleteJsonAsync(
            new CompleteJsonRequest { Feature = "briefing", Instructions = "Summarise", UserContent = "The call went well." });

        // The reply's content is itself JSON text; it is parsed here to check that it echoes the
        // user content and the instructions.
        using var content = JsonDocument.Parse(response.Data!.Content);
        Assert.Equal("The call went well.", content.RootElement.GetProperty("content").GetString());
        Assert.Equal("Summarise", content.RootElement.GetProperty("instructions").GetString());
        // The provider is the name that the fixture's server reports for itself.
        Assert.Equal("stand-in", response.Data.Provider);
    }
}
