using System.Runtime.Serialization;
using CYVITIX.Service.Base.Attributes;

namespace CYVITIX.AIProcessor.Contract.Models.Data;

/// <summary>
/// One group and its files. Marking Files with AttachSharedAccessToken applies the attribute's
/// handling to the nested file paths.
/// </summary>
[DataContract]
public class FileGroupData
{
    /// <summary>
    /// Gets or sets the unique identifier of the file group
    /// </summary>
    [DataMember(Order = 1)]
    public string FileGroupId { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the name of the file group
    /// </summary>
    [DataMember(Order = 2)]
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the description of the file group
    /// </summary>
    [DataMember(Order = 3)]
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets whether the file group is active and available for use
    /// </summary>
    [DataMember(Order = 4)]
    public bool IsActive { get; set; } = false;

    /// <summary>
    /// Empty, not null, for a group with no files.
    /// </summary>
    [DataMember(Order = 5)]
    [AttachSharedAccessToken]
    public List<FileData> Files { get; set; } = new List<FileData>();
    
    /// <summary>
    /// Gets or sets the date and time when the file group was created
    /// </summary>
    [DataMember(Order = 6)]
    public DateTime? CreatedDate { get; set; } = DateTime.UtcNow;
}
