/*
 * Loads the school's notifications, newest first, and reports them through a callback instead of a
 * return value. The request goes through the app service's re-authorising wrapper, and the answer
 * is turned into a result array that the callback's event receives.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using PrineNex.Model;
using PrineNex.Utils;
using static FirestoreLib.FireDocument;
using static FirestoreLib.FireLibrary;

namespace PrineNex.Services
{
    /// <summary>The school's notifications feed (school_collections/{school}/notifications), newest first.</summary>
    [Serializable]
    public class FeedService
    {
        internal AppServiceModule.AppService appService = AppServiceModule.sharedAppService;

        internal RootNode getNotificationsNode()
        {
            RootNode node = appService.getSchoolNode().Collection("notifications");
            // The server sorts by notification_date descending, so no sorting happens on the
            // device.
            node.addFilter(FilterParam.OrderBy, "notification_date desc", ParamType.First);
            return node;
        }

        /// <summary>Reports [Success, notifications] or [Error] on the callback.</summary>
        internal FSharpAsync<Unit> getNotificationFeedsAction(Callbacks callback)
        {
            FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            // Delay builds the node and sends the request only when the async runs, not when the
            // action is created.
            return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unitVar =>
                builder.Bind(appService.withReAuth(() => getNotificationsNode().getDocuments()), FuncConvert.FromFunc<ResponseType, FSharpAsync<Unit>>(response =>
                {
                    // An error payload is an array whose second element is the message text passed
                    // on to the caller.
                    object[] result = response is ResponseType.Success success
                        ? new object[] { ResultType.Success, JsonConvert.DeserializeObject<NotificationModule.Documents>((string)success.Item).getDocCol() }
                        : new object[] { ResultType.NewError((string)((object[])((ResponseType.Error)response).Item)[1]) };
                    callback.@event.Trigger(result);
                    return builder.Zero();
                }))));
        }

        public void getNotificationFeeds(Callbacks callback) => FSharpAsync.Start(getNotificationFeedsAction(callback), null);
    }
}
