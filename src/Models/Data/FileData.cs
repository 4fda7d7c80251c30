using System.Runtime.Serialization;
using CYVITIX.Service.Base.Attributes;

namespace CYVITIX.AIProcessor.Contract.Models.Data;


/// <summary>
/// Field numbers are not in declaration order; Id is 11. Never reuse or change a number, since
/// stored and in-flight messages depend on it.
/// </summary>
[DataContract]
public class FileData
{
    /// <summary>
    /// Declared first but numbered 11, so a new member must take 14 or higher, not the next slot in
    /// the source.
    /// </summary>
    [DataMember(Order = 11)]
    public string Id { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the LLM provider's file ID
    /// </summary>
    [DataMember(Order = 1)]
    public string ProviderFileId { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the unique identifier for the file group that this file belongs to
    /// </summary>
    [DataMember(Order = 2)]
    public string FileGroupId { get; set; } = "";

    /// <summary>
    /// Gets or sets the unique identifier for the vector store that contains this file
    /// </summary>
    [DataMember(Order = 3)]
    public string VectorStoreId { get; set; } = string.Empty;


    /// <summary>
    /// Gets or sets the name of the file
    /// </summary>
    [DataMember(Order = 4)]
    public string FileName { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the description of the file
    /// </summary>
    [DataMember(Order = 5)]
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the path where the file is stored
    /// </summary>
    [DataMember(Order = 6)]
    [AttachSharedAccessToken]
    public string FilePath { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets a value indicating whether the file is active and available for use
    /// </summary>
    [DataMember(Order = 7)]
    public bool IsActive { get; set; } = false;

    /// <summary>
    /// Gets or sets the file type extension (e.g., jpg, png, pdf, etc.)
    /// </summary>
    [DataMember(Order = 8)]
    public string FileType { get; set; } = string.Empty;

    /// <summary>
    /// In bytes as reported by the server; the default is 0, so an unknown size cannot be told
    /// apart from an empty file.
    /// </summary>
    [DataMember(Order = 9)]
    public long FileSize { get; set; } = 0;

    /// <summary>
    /// Gets or sets the tenant code, serving as the unique identifier of the tenant
    /// </summary>
    [DataMember(Order = 10)]
    public string TenantCode { get; set; } = string.Empty;
    

    /// <summary>
    /// Gets or sets the date and time when the file was created
    /// </summary>
    [DataMember(Order = 12)]
    public DateTime? CreatedDate { get; set; } = DateTime.UtcNow;


    /// <summary>
    /// Numbered 13 after CreatedDate at 12. This copies the group name so a file can be shown
    /// without looking up its group.
    /// </summary>
    [DataMember(Order = 13)]
    public string FileGroupName { get; set; } = string.Empty;
}
