// Stand-in for the CYVITIX.Services.Messaging library, which no registry serves. Empty: the contract
// calls no member of these messages.
namespace CYVITIX.Services.Messaging.Models
{
    public class ContactCoachingTipsSyncMessage;
}

namespace CYVITIX.Services.Messaging.Models.PublishStream
{
    public class CompleteTranscriptionMessage;
}
