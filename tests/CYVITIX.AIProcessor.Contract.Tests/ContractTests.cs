/*
 * Tests two controller helpers without a server: one drains the async stream that
 * StreamFilesByName yields for uploaded form files and checks chunk sizes, order, end markers and
 * the metadata on every chunk; the other takes MVC's default value provider factories and checks
 * which ones the form-binding attribute removes from a resource context.
 */
using CYVITIX.AIProcessor.Contract.Controllers;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace CYVITIX.AIProcessor.Contract.Tests;

public class ContractTests
{
    [Fact]
    public async Task StreamFilesByName_CutsEachFileIntoMebibyteChunksEndedByAnEmptyLastChunk()
    {
        const int mebibyte = 1024 * 1024;
        var data = Enumerable.Range(0, mebibyte * 5 / 2).Select(i => (byte)i).ToArray();
        List<IFormFile> files =
        [
            new FormFile(new MemoryStream(data), 0, data.Length, "files", "big.bin"),
            new FormFile(new MemoryStream(), 0, 0, "files", "empty.txt")
        ];

        var chunks = new List<MultiFileChunkRequest>();
        await foreach (var chunk in AIProcessorController.StreamFilesByName(files, "acme", "group-1", "Policies", CancellationToken.None))
        {
            chunks.Add(chunk);
        }

        // Each file ends with an empty chunk marked LastChunk, so an empty file yields only that
        // one chunk.
        Assert.Equal(
            [("big.bin", mebibyte, false), ("big.bin", mebibyte, false), ("big.bin", mebibyte / 2, false), ("big.bin", 0, true), ("empty.txt", 0, true)],
            chunks.Select(chunk => (chunk.FileName, chunk.Data.Length, chunk.LastChunk)));
        Assert.Equal(data, chunks.Take(3).SelectMany(chunk => chunk.Data));
        Assert.All(chunks, chunk => Assert.Equal(("acme", "group-1", "Policies"), (chunk.TenantCode, chunk.FileGroupId, chunk.FileGroupName)));
    }

    [Fact]
    public void DisableFormValueModelBinding_RemovesOnlyTheFormValueProviderFactories()
    {
        var factories = new ServiceCollection().AddLogging().AddMvcCore().Services.BuildServiceProvider()
            .GetRequiredService<IOptions<MvcOptions>>().Value.ValueProviderFactories;
        // Built with ToList before the attribute runs, so it keeps the expected survivors even if
        // the attribute edits the shared list in place; the count check on the next line proves
        // all three form factories were present to remove.
        var others = factories.Where(factory => factory is not (FormValueProviderFactory or FormFileValueProviderFactory or JQueryFormValueProviderFactory)).ToList();
        Assert.Equal(3, factories.Count - others.Count);
        var context = new ResourceExecutingContext(
            new ActionContext(new DefaultHttpContext(), new RouteData(), new ActionDescriptor()), [], factories);

        new DisableFormValueModelBindingAttribute().OnResourceExecuting(context);

        // Compares in order, so the remaining factories must also keep their original sequence.
        Assert.Equal(others, context.ValueProviderFactories);
    }
}
