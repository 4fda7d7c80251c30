using System.Runtime.Serialization;
using CYVITIX.Service.Base.Attributes;

namespace CYVITIX.AIProcessor.Contract.Models.VectorStores;

/// <summary>
/// Model for service response containing multiple uploaded files
/// </summary>
[DataContract]
public class UploadMultipleFilesResponse
{
    /// <summary>
    /// Collection of uploaded file results
    /// </summary>
    [DataMember(Order = 1)]
    public List<UploadedFileResult> FileResults { get; set; } = new List<UploadedFileResult>();
}

/// <summary>
/// Model representing a single uploaded file result
/// </summary>
[DataContract]
public class UploadedFileResult
{
    /// <summary>
    /// Path to the stored file
    /// </summary>
    [DataMember(Order = 1)]
    [AttachSharedAccessToken]
    public string? FilePath { get; set; }

    /// <summary>
    /// LLM provider's file ID
    /// </summary>
    [DataMember(Order = 2)]
    public string? ProviderFileId { get; set; }

    /// <summary>
    /// Original file name
    /// </summary>
    [DataMember(Order = 3)]
    public string? FileName { get; set; }

    /// <summary>
    /// Created date and time
    /// </summary>
    [DataMember(Order = 5)]
    public DateTime? CreatedDate { get; set; } = DateTime.UtcNow;

    /// <summary>
    /// Order 4 is declared after Order 5. The wire uses the number, not the position in source, so
    /// the numbers here must not be renumbered to match the layout.
    /// </summary>
    [DataMember(Order = 4)]
    public string? Id { get; set; }


    /// <summary>
    /// Numbering resumes at 6; every value from 1 to 10 is used once in this class.
    /// </summary>
    [DataMember(Order = 6)]
    public string? FileGroupId { get; set; }

    /// <summary>
    /// This is the store that holds the file, unlike FileGroupId.
    /// </summary>
    [DataMember(Order = 7)]
    public string? VectorStoreId { get; set; }

    /// <summary>
    /// Nullable, so an unknown size is not reported as 0.
    /// </summary>
    [DataMember(Order = 8)]
    public long? FileSize { get; set; }

    /// <summary>
    /// Each file result carries its own tenant code.
    /// </summary>
    [DataMember(Order = 9)]
    public string? TenantCode { get; set; }

    /// <summary>
    /// Nullable, unlike FileData.FileType.
    /// </summary>
    [DataMember(Order = 10)]
    public string? FileType { get; set; }
}
