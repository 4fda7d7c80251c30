// Stand-in for an attribute of the CYVITIX.Service.Base library, which no registry serves. A plain
// marker: the storage that issues shared access tokens is not here.
namespace CYVITIX.Service.Base.Attributes;

/// <summary>
/// Marks a file path that should carry a shared access token.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class AttachSharedAccessTokenAttribute : Attribute;
