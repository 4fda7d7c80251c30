/*
 * One coaching tip made of a type label, a title and body text.
 */
namespace CYVITIX.AIProcessor.Contract.Models;

public class CoachingTipItem
{
    public string TipType { get; set; } = string.Empty;
    public string Title { get; set; } = string.Empty;
    public string Content { get; set; } = string.Empty;
}
