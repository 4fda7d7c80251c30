/*
 * Drives the gateway app in memory through WebApplicationFactory, configured to find the
 * AIProcessor service at the server the class fixture runs on loopback, so each request goes
 * through the gateway to that server and back. xUnit builds a new class instance per test, so each
 * test gets its own gateway factory, which Dispose releases, while the server behind it is shared
 * by the whole class. Tests send JSON or multipart bodies through a client that carries a bearer
 * token and unwrap the response envelope: DataAsync checks for 200 and returns data, and
 * ErrorAsync returns the status with message. A test that reads state back relies on writes it
 * made earlier in the same method.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;

namespace CYVITIX.AIProcessor.Contract.Tests;

/// <summary>
/// Every route end to end: gateway, controller, discovery, gRPC, stand-in server and back.
/// </summary>
public class GatewayTests : IClassFixture<StandInServerFixture>, IDisposable
{
    /// <summary>
    /// Route prefix for the v1 API; the next-steps tests format their own prefix so they can cover
    /// both v1 and v2.
    /// </summary>
    private const string V1 = "/api/v1/AIProcessor";
    private readonly WebApplicationFactory<Program> _gateway;

    public GatewayTests(StandInServerFixture server)
    {
        _gateway = Gateway(server.Url);
    }

    public void Dispose() => _gateway.Dispose();

    /// <summary>
    /// Overrides Services:CYVITIX.AIProcessor:ServiceUrl with in-memory configuration so the
    /// gateway's discovery resolves the service at serviceUrl; the error-path test passes an empty
    /// string to get a gateway that finds no service.
    /// </summary>
    private static WebApplicationFactory<Program> Gateway(string serviceUrl) =>
        new WebApplicationFactory<Program>().WithWebHostBuilder(builder => builder.ConfigureAppConfiguration((_, configuration) =>
            configuration.AddInMemoryCollection(new Dictionary<string, string?> { ["Services:CYVITIX.AIProcessor:ServiceUrl"] = serviceUrl })));

    private static HttpClient Client(WebApplicationFactory<Program> gateway)
    {
        var client = gateway.CreateClient();
        // Every call made through this helper carries this fixed bearer token; the error-path test
        // builds a client without it and expects 401.
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", "alice");
        return client;
    }

    private static async Task<JsonElement> DataAsync(HttpResponseMessage response)
    {
        // Checks the status before parsing, so a failed call reports its status rather than a
        // missing data property.
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("data");
    }

    /// <summary>
    /// Returns the status together with the envelope's message so a test can compare both in one
    /// tuple; it does not check the status itself.
    /// </summary>
    private static async Task<(HttpStatusCode Status, string? Message)> ErrorAsync(HttpResponseMessage response) =>
        (response.StatusCode, (await response.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("message").GetString());

    private static StringContent Json(string json) => new(json, Encoding.UTF8, "application/json");

    [Fact]
    public async Task VectorStore_CreatesTheNamedStore_AndForwardsTheServiceError()
    {
        var client = Client(_gateway);

        // The body is a JSON string literal, which is why the quotes sit inside the C# string.
        var store = await DataAsync(await client.PostAsync($"{V1}/vector-store", Json("\"my-store\"")));

        Assert.Equal("my-store", store.GetProperty("name").GetString());
        Assert.StartsWith("vs_", store.GetProperty("id").GetString());
        // An empty name comes back as 400, with the service's message passed through.
        Assert.Equal((HttpStatusCode.BadRequest, "Name is required"), await ErrorAsync(await client.PostAsync($"{V1}/vector-store", Json("\"\""))));
    }

    [Fact]
    public async Task UploadedFile_IsListedGroupedAnsweredFromSwitchedOffAndDeleted()
    {
        var client = Client(_gateway);
        // Each filler line has 27 characters, so 45,000 of them plus one 35-character line give
        // 1,215,035 ASCII characters. The byte count therefore equals text.Length, as asserted
        // below. The only line that answers the question comes after more than a megabyte of
        // filler.
        var text = string.Concat(Enumerable.Repeat("lorem ipsum dolor sit amet\n", 45_000)) + "Shipping takes five business days.\n";
        var form = new MultipartFormDataContent { { new ByteArrayContent(Encoding.UTF8.GetBytes(text)), "files", "policy.txt" } };

        // The tenant is the path segment and the group name is a query value; the form field is
        // named files and the file policy.txt.
        var uploaded = (await DataAsync(await client.PostAsync($"{V1}/upload-multiple/acme?fileGroupName=Policies", form))).GetProperty("fileResults")[0];
        var id = uploaded.GetProperty("id").GetString();
        var groupId = uploaded.GetProperty("fileGroupId").GetString();
        Assert.Equal(text.Length, uploaded.GetProperty("fileSize").GetInt64());
        // The stored path is the tenant, then the new group id, then the file name.
        Assert.Equal($"acme/{groupId}/policy.txt", uploaded.GetProperty("filePath").GetString());

        // Single requires exactly one file under this tenant on the class's shared server.
        var file = (await DataAsync(await client.GetAsync($"{V1}/files/acme"))).GetProperty("fileDatas").EnumerateArray().Single();
        Assert.Equal((id, "Policies", true), (file.GetProperty("id").GetString(), file.GetProperty("fileGroupName").GetString(), file.GetProperty("isActive").GetBoolean()));
        var group = (await DataAsync(await client.GetAsync($"{V1}/file-groups/acme"))).GetProperty("fileGroups").EnumerateArray().Single();
        Assert.Equal((groupId, "Policies", 1), (group.GetProperty("fileGroupId").GetString(), group.GetProperty("name").GetString(), group.GetProperty("files").GetArrayLength()));

        var ask = Json("""{"question":"How long does shipping take?"}""");
        Assert.Equal("Shipping takes five business days.", (await DataAsync(await client.PostAsync($"{V1}/ask", ask))).GetProperty("answer").GetString());
        // Switching the file off through query values makes the same question return No answer
        // found, so the test expects ask to skip inactive files.
        var switchedOff = await DataAsync(await client.PutAsync($"{V1}/files/status/acme?fileIds={id}&isActive=false", null));
        Assert.Equal(id, switchedOff.GetProperty("fileIds")[0].GetString());
        Assert.Equal("No answer found.", (await DataAsync(await client.PostAsync($"{V1}/ask", ask))).GetProperty("answer").GetString());

        // Deleting by group id removes the group's file and returns its id; the listing afterwards
        // is empty.
        var deleted = await DataAsync(await client.DeleteAsync($"{V1}/files/acme?fileGroupId={groupId}"));
        Assert.Equal(id, deleted.GetProperty("fileIds")[0].GetString());
        Assert.Equal(0, (await DataAsync(await client.GetAsync($"{V1}/files/acme"))).GetProperty("fileDatas").GetArrayLength());
    }

    [Theory]
    [InlineData("v1")]
    [InlineData("v2")]
    public async Task NextSteps_ComeFromTheContextsOpportunities_AndCanBeCompleted(string version)
    {
        var client = Client(_gateway);
        // The call id carries the version, so the v1 and v2 cases keep separate contexts on the
        // shared server.
        var call = $"call-steps-{version}";
        // $$ makes single braces literal JSON while {{call}} interpolates. The second opportunity
        // has no nextStep, so Single below expects exactly one step, from 006A, typed Opportunity.
        var context = $$"""{"ongoingCallRecordId":"{{call}}","opportunities":[{"id":"006A","nextStep":"Send the quote"},{"id":"006B"}]}""";
        Assert.True((await DataAsync(await client.PostAsync($"{V1}/send-context", Json(context)))).GetBoolean());

        var step = (await DataAsync(await client.GetAsync($"/api/{version}/AIProcessor/next-steps/{call}"))).GetProperty("nextSteps").EnumerateArray().Single();
        Assert.Equal(("Send the quote", "Opportunity", "006A"),
            (step.GetProperty("action").GetString(), step.GetProperty("sObject").GetString(), step.GetProperty("recordId").GetString()));

        // Marks the step complete using the id the previous GET returned, together with the
        // opportunity id and the call id.
        var update = $"/api/{version}/AIProcessor/next-steps/{call}?sObjectId=006A&isCompleted=true&nextStepId={step.GetProperty("id").GetString()}";
        var updated = await DataAsync(await client.PutAsync(update, null));
        Assert.Equal((true, call, "006A"),
            (updated.GetProperty("success").GetBoolean(), updated.GetProperty("callRecordId").GetString(), updated.GetProperty("sObjectId").GetString()));

        // Re-reading the steps shows the completion was stored, not just echoed in the PUT reply.
        step = (await DataAsync(await client.GetAsync($"/api/{version}/AIProcessor/next-steps/{call}"))).GetProperty("nextSteps")[0];
        Assert.True(step.GetProperty("isCompleted").GetBoolean());
    }

    [Fact]
    public async Task FilterQuestion_MatchesOnlyQuestionsCloseToAKeptOne()
    {
        var client = Client(_gateway);

        // Stores an embedding for one question, then checks two variants against it.
        var kept = await DataAsync(await client.PostAsync($"{V1}/generate-question-embeddings", Json("""{"questions":["What is the refund policy?"]}""")));
        // This differs from the kept question only in case and the missing question mark, and is
        // expected to match; the next one changes a word and is expected not to.
        var close = await DataAsync(await client.PostAsync($"{V1}/filterQuestion", Json("""{"question":"what is the REFUND policy"}""")));
        var far = await DataAsync(await client.PostAsync($"{V1}/filterQuestion", Json("""{"question":"what is the refund window"}""")));

        Assert.Equal((true, true, false), (kept.GetBoolean(), close.GetBoolean(), far.GetBoolean()));
    }

    [Fact]
    public async Task SearchTranscripts_RanksTheKeptBookmarksByTheShareOfQueryWords()
    {
        var client = Client(_gateway);
        // Two activities with one bookmark each; their timestamps are written as 42 and as 1:05.
        var context = """
            {"ongoingCallRecordId":"call-search","callActivities":[
              {"id":"act-1","ownerName":"Bob","bookmarks":[{"bookmark_Timestamp__c":"42","bookmark_Transcription__c":"customer wants a refund"}]},
              {"id":"act-2","ownerName":"Eve","bookmarks":[{"bookmark_Timestamp__c":"1:05","bookmark_Transcription__c":"refund policy for damaged parcels"}]}]}
            """;
        await DataAsync(await client.PostAsync($"{V1}/send-context", Json(context)));

        var moments = await DataAsync(await client.PostAsync($"{V1}/searchTranscripts", Json("""{"query":"refund policy parcels"}""")));

        // The query has three words. act-2's transcription contains all three, scoring 1.0, while
        // act-1's contains only refund, scoring 1/3, so act-2 ranks first. The timestamp 42
        // becomes 42 seconds, while 1:05 is expected as 0.
        Assert.Equal([("act-2", 1.0, 0, "Eve"), ("act-1", 1.0 / 3, 42, "Bob")], moments.EnumerateArray().Select(moment => (
            moment.GetProperty("callId").GetString(), moment.GetProperty("score").GetDouble(),
            moment.GetProperty("startOffsetSec").GetInt32(), moment.GetProperty("agentName").GetString())));
    }

    [Fact]
    public async Task ActiveForm_IsKeptForTheCall()
    {
        var client = Client(_gateway);

        // Stores the form id and its structure string against call-form; the structure is itself
        // escaped JSON text.
        var updated = await DataAsync(await client.PostAsync($"{V1}/update-active-form",
            Json("""{"callRecordId":"call-form","id":"form-7","formStructureJson":"{\"fields\":[]}"}""")));
        var form = await DataAsync(await client.GetAsync($"{V1}/active-form/call-form"));
        var structure = await DataAsync(await client.GetAsync($"{V1}/active-form-structure/call-form"));
        // A call with no stored form is expected to report sessionFound false rather than an error
        // status.
        var none = await DataAsync(await client.GetAsync($"{V1}/active-form/call-none"));

        Assert.Equal((true, "form-7"), (updated.GetProperty("success").GetBoolean(), updated.GetProperty("activeFormId").GetString()));
        Assert.Equal((true, "form-7"), (form.GetProperty("sessionFound").GetBoolean(), form.GetProperty("activeFormId").GetString()));
        Assert.Equal((true, "{\"fields\":[]}"), (structure.GetProperty("hasActiveForm").GetBoolean(), structure.GetProperty("formStructure").GetString()));
        Assert.False(none.GetProperty("sessionFound").GetBoolean());
    }

    [Fact]
    public async Task ErrorPaths_NoTokenIs401_NoServiceIs503_AndV2ForwardsTheServiceStatus()
    {
        // This client is built without the helper, so it sends no Authorization header.
        var anonymous = _gateway.CreateClient();
        Assert.Equal(HttpStatusCode.Unauthorized, (await anonymous.GetAsync($"{V1}/files/acme")).StatusCode);

        // On v2 the service's not-found status and its message reach the caller.
        Assert.Equal((HttpStatusCode.NotFound, "No context is kept for call call-unknown"),
            await ErrorAsync(await Client(_gateway).GetAsync("/api/v2/AIProcessor/next-steps/call-unknown")));

        // Builds a second gateway with an empty service URL; using disposes this extra factory at
        // the end of the test.
        using var withoutService = Gateway(string.Empty);
        var response = await Client(withoutService).GetAsync($"{V1}/files/acme");
        // With no service resolvable, the gateway answers 503 and names the missing service
        // interface in the body.
        Assert.Equal(HttpStatusCode.ServiceUnavailable, response.StatusCode);
        Assert.Equal("IAIProcessorService", (await response.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("serviceName").GetString());
    }
}
