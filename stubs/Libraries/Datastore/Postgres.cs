// Stand-in for the CYVITIX.Service.Datastore.Postgres library, which no registry serves. Empty: the
// contract calls no member of these types.
namespace CYVITIX.Service.Datastore.Postgres.DomainModels
{
    public class CallRecord;

    public class User;
}

namespace CYVITIX.Service.Datastore.Postgres.Enums
{
    public enum CoachingTip;
}

namespace CYVITIX.Service.Datastore.Postgres.Models.Tenant
{
    public class AiSettings;
}
