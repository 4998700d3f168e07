// Stand-in for Plugin.FirebasePushNotification (not served): the five events of the push service.
// No push server is reached; the host delivers a notification the user opened through Open.
using System;
using System.Collections.Generic;

namespace Plugin.FirebasePushNotification
{
    public class FirebasePushNotificationEventArgs : EventArgs
    {
        public IDictionary<string, object> Data { get; set; } = new Dictionary<string, object>();
    }

    public class FirebasePushNotification
    {
        public event EventHandler<FirebasePushNotificationEventArgs> OnTokenRefresh;
        public event EventHandler<FirebasePushNotificationEventArgs> OnNotificationReceived;
        public event EventHandler<FirebasePushNotificationEventArgs> OnNotificationOpened;
        public event EventHandler<FirebasePushNotificationEventArgs> OnNotificationDeleted;
        public event EventHandler<FirebasePushNotificationEventArgs> OnNotificationError;

        /// <summary>A notification arrives and the user opens it.</summary>
        public void Open(IDictionary<string, object> data)
        {
            var args = new FirebasePushNotificationEventArgs { Data = data };
            OnNotificationReceived?.Invoke(this, args);
            OnNotificationOpened?.Invoke(this, args);
        }
    }

    public static class CrossFirebasePushNotification
    {
        public static FirebasePushNotification Current { get; } = new FirebasePushNotification();
    }
}
