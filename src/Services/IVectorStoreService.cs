/*
 * Groups vector store operations: creating stores, uploading files singly, as chunk streams or
 * from a stream, attaching and deleting files, waiting for processing, asking questions against a
 * store and generating embeddings. Every member takes a CancellationToken, which
 * UploadMultipleFilesAsync, AskQuestionAsync and GenerateEmbeddingAsync require explicitly.
 */
using CYVITIX.AIProcessor.Contract.Models.VectorStores;

namespace CYVITIX.AIProcessor.Contract.Services;

/// <summary>
/// Interface for managing vector stores.
/// </summary>
public interface IVectorStoreService
{
    Task<CreateVectorStoreResponse> CreateStoreAsync(string name,
        CancellationToken cancellationToken = default);

    Task<string> UploadFileAsync(FileChunk file,
        CancellationToken cancellationToken = default);

    Task<bool> DeleteFilesAsync(List<string> fileIds,
        string vectorStoreId,
        CancellationToken cancellationToken = default);

    Task<bool> DeleteFileFromVectorStoreAsync(string vectorStoreId,
        string fileId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// fileGroupName is optional and nullable, so a stream can be uploaded without naming a group.
    /// </summary>
    Task<UploadFilesResponse> UploadFilesAsync(IAsyncEnumerable<FileChunk> fileChunks,
        string? fileGroupName = null,
        CancellationToken cancellationToken = default);

    Task<string> UploadMultipleFilesAsync(string fileName,
        Stream stream,
        CancellationToken cancellationToken);

    /// <summary>
    /// optionalContext is nullable, so a question can be asked with no extra context.
    /// </summary>
    Task<string> AskQuestionAsync(string vectorStoreId,
        string question,
        string? optionalContext,
        CancellationToken cancellationToken);

    Task<float[]> GenerateEmbeddingAsync(string question,
        CancellationToken cancellationToken);

    /// <summary>
    /// Defaults are maxAttempts 10 and delaySeconds 3, the same as the vector-store variant below.
    /// </summary>
    Task<bool> WaitForFileProcessingAsync(string fileId,
        int maxAttempts = 10,
        int delaySeconds = 3,
        CancellationToken cancellationToken = default);

    Task<bool> WaitForVectorStoreFileProcessingAsync(string vectorStoreId,
        string vectorStoreFileId,
        int maxAttempts = 10,
        int delaySeconds = 3,
        CancellationToken cancellationToken = default);

    Task<string> AddFileToVectorStoreAsync(string vectorStoreId,
        string fileId,
        CancellationToken cancellationToken = default);
}
