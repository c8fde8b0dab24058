/*
 * Keeps the home screen's notification list and passes load results on to the view.
 * getNotificationsFeed asks the shared feed service to load and hands it
 * notificationsFeedCallback. The constructor has already subscribed notificationsFeedCallbackEvent
 * to that callback. That handler stores the returned collection and its count, then triggers
 * view_notificationCallback so the view, subscribed through NotificationCallback, can read
 * getNotifications.
 */
using System;
using System.Collections.ObjectModel;

using PrineNex.Model;
using PrineNex.Services;

namespace PrineNex.ViewModel
{
    public static class HomeViewModelModule
    {
        [Serializable]
        public class HomeViewModel
        {
            #region init
            public HomeViewModel()
            {
                notificationCol = new ObservableCollection<NotificationModule.NotificationFeeds>();
                notificationsFeedCallback = new Utils.Callbacks("notificationsFeedCb");
                view_homeViewCallback = new Utils.Callbacks("viewHomeViewCb");
                view_notificationCallback = new Utils.Callbacks("homeViewNotificationCb");

                // Without this subscription, feed results would reach no handler and the view
                // would never be told.
                notificationsFeedCallback.@event.Publish.AddHandler((sender, arg) => notificationsFeedCallbackEvent(arg));
            }
            #endregion

            #region Notification Feeds
            /// <summary>
            /// Field initializers run before the constructor body, so the shared service is set
            /// before any load can be requested.
            /// </summary>
            internal ServiceModule.Service service = ServiceModule.sharedInstance;
            internal Utils.Callbacks notificationsFeedCallback;
            internal Utils.Callbacks view_homeViewCallback;
            internal Utils.Callbacks view_notificationCallback;
            internal ObservableCollection<NotificationModule.NotificationFeeds> notificationCol;
            internal int notificationCount = 0; // number of notifications

            public void getNotificationsFeed() => this.service.feedService.getNotificationFeeds(notificationsFeedCallback);

            internal void notificationsFeedCallbackEvent(Object arg)
            {
                // The argument must be an object array with a ResultType at index 0 and, on
                // success, the collection at index 1. Any other shape throws InvalidCastException.
                object[] o = (object[])arg;
                switch ((Utils.ResultType)o[0])
                {
                    case Utils.ResultType.Error: 
                        // On error, the previous list and count stay as they were and the view
                        // gets no event.
                        return;

                    default:
                        var col = ((ObservableCollection<NotificationModule.NotificationFeeds>)o[1]);
                        // The reference is replaced rather than refilled, so anything bound to the
                        // old ObservableCollection will not see the new items.
                        this.notificationCol = col;
                        this.notificationCount = col.Count;

                        // The payload is a flag plus the feed type, so the view can tell which
                        // home feed changed.
                        Object[] param = { true, Utils.HomeViewFeedTypes.Notifications };
                        view_notificationCallback.@event.Trigger(param);
                    return;
                }
            }
            #endregion

            #region Helpers
            public string getMonthStr(int value)
            {
                var dateMonthString = new Utils.DateMonthString();
                return dateMonthString.getMonth(value);
            }

            public SchoolInfoModule.SchoolInfoModel schoolInfo()
            {
                var studentService = service.studentService;
                var appService = studentService.appService;
                return appService.schoolInfo;
            }

            public Utils.Callbacks HomeViewCallback
            {
                get { return view_homeViewCallback; }
            }

            public Utils.Callbacks NotificationCallback
            {
                get { return view_notificationCallback; }
            }

            /// <summary>
            /// Each read copies into a new List, so callers cannot change notificationCol through
            /// it. For example, three stored feeds give a fresh three-item list.
            /// </summary>
            public System.Collections.Generic.List<NotificationModule.NotificationFeeds> getNotifications => new System.Collections.Generic.List<NotificationModule.NotificationFeeds>(notificationCol);
            #endregion
        }
    }
}
