/*
 * Alert for a PCI detection in one segment of a call, with its type, severity, timestamp and the
 * content in masked form.
 */
namespace CYVITIX.AIProcessor.Contract.Models;

public class PCIAlertMessage
{
    public string CallRecordId { get; set; } = string.Empty;
    public DateTime Timestamp { get; set; }
    public string PCIType { get; set; } = string.Empty;
    public string Severity { get; set; } = string.Empty;
    public string SegmentId { get; set; } = string.Empty;
    public string MaskedContent { get; set; } = string.Empty;
}
