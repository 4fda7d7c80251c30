/*
 * Declares one service operation that takes a coaching-tips sync message, call record and user and
 * returns a coaching tip, summary, titles and call disposition together; callDispositionEnum
 * defaults to "[null]".
 */
using System.ServiceModel;
using CYVITIX.Services.Messaging.Models;
using CYVITIX.Service.Datastore.Postgres.DomainModels;
using CYVITIX.Service.Datastore.Postgres.Enums;

namespace CYVITIX.AIProcessor.Contract.Services;

[ServiceContract]
public interface IOpenAiService
{
    [OperationContract]
    public Task<(CoachingTip Value, string summary, string titles, string callDisposition)> GetSummaryAndCoachingTips(
        ContactCoachingTipsSyncMessage syncMessage,
        CallRecord callRecord,
        User user,
        bool nextStepsEnabled,
        string callDispositionEnum = "[null]");
}
