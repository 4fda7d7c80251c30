/*
 * Settings for the OpenAI integration: key, chat model, system message, embedding URL and JSON
 * schemas. It also holds tuning values that default to 20 results, a 60-minute cache TTL, a 0.9
 * similarity threshold and 6 Polly retries.
 */
namespace CYVITIX.AIProcessor.Contract.Models;

public class OpenAIConfiguration
{
    public string? OpenAPIKey { get; set; }
    public string? OpenAPIChatModel { get; set; }
    public string? QuestionAnsweringSystemMessage { get; set; }
    public int? MaxNumberOfResultsToTake { get; set; } = 20;
    public double? ContextCacheTtlInMinutes { get; set; } = 60;
    public double? QuestionSimilarityThreshold { get; set; } = 0.9;
    public int? PollyRetryCount { get; set; } = 6;
    public string? EmbeddingUrl { get; set; }
    public string? BookmarkGenerationJsonSchema { get; set; }
    public string? ContactBriefingGenerationJsonSchema { get; set; }
}
