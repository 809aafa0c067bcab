// Stand-in for the OneSignalSDK.Xamarin package, which NuGet does not serve here. The push server is not
// rebuilt: the phone delivers a notification that the user opened through Open.
using System.Collections.Generic;
using System.Threading.Tasks;
using OneSignalSDK.Xamarin.Core;

namespace OneSignalSDK.Xamarin
{
    public delegate void NotificationOpenedDelegate(NotificationOpenedResult result);

    public delegate Notification NotificationWillShowDelegate(Notification notification);

    public class OneSignal
    {
        public static OneSignal Default { get; } = new OneSignal();

        public event NotificationOpenedDelegate NotificationOpened;

        public event NotificationWillShowDelegate NotificationWillShow;

        public void Initialize(string appId)
        {
        }

        public Task<bool> PromptForPushNotificationsWithUserResponse() => Task.FromResult(true);

        /// <summary>
        /// A push with this data arrives, is shown unless NotificationWillShow drops it, and is opened.
        /// </summary>
        public void Open(IDictionary<string, object> additionalData)
        {
            var notification = new Notification { additionalData = additionalData };
            if (NotificationWillShow != null)
                notification = NotificationWillShow(notification);
            if (notification != null)
                NotificationOpened?.Invoke(new NotificationOpenedResult { notification = notification });
        }
    }
}

namespace OneSignalSDK.Xamarin.Core
{
    public class Notification
    {
        public IDictionary<string, object> additionalData;
    }

    public class NotificationOpenedResult
    {
        public Notification notification;
    }
}
