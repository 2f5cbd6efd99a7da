/*
 * Turns an incoming GCM message into a system notification, with the "type" field deciding what
 * tapping it opens. "update" leads to the store page for this package, but only when the pushed
 * version code is newer than the installed one. "web" opens the URL from the message, and any
 * other type opens MainActivity. The title and text come from the message itself, except for
 * updates, which use app string resources.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Gcm;
using Android.OS;
using Android.Util;

using lv.torvovio.android.tracking;

namespace lv.torvovio.android
{
    [Service(Exported = false), IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" })]
    public class MyGcmListenerService : GcmListenerService
    {
        const string TAG = "MyGcmListenerService";

        /// <summary>
        /// Static, so ids keep counting when the service is made again and a new push does not
        /// replace an earlier notification.
        /// </summary>
        static int notifId;

        public MyGcmListenerService () { }

        public override void OnMessageReceived (string from, Bundle data)
        {
            // A missing "type" gives null, which matches no case and falls to default.
            var type = data.GetString ("type");

            Intent activity;
            string title;
            string message;

            switch (type)
            {
                case "update":
                    int version;
                    // A missing or non-numeric version drops the message silently, with no
                    // notification and no analytics event.
                    if (!Int32.TryParse (data.GetString ("version"), out version))
                    {
                        return;
                    }

                    var appVersion = PackageManager.GetPackageInfo (PackageName, 0).VersionCode;
                    // Example: installed version code 12 with pushed version 12 or lower shows
                    // nothing, while a pushed 13 shows the update notification.
                    if (appVersion >= version)
                    {
                        Analytics.Instance.TrackEvent(EventCategory.GCM, "Update notification not shown (user has newer version)");
                        return;
                    }

                    var uri = Android.Net.Uri.Parse (string.Format ("market://details?id={0}", PackageName));
                    activity = new Intent (Intent.ActionView, uri);
                    title = GetString (Resource.String.Gcm_Updater_Title_Text);
                    message = GetString (Resource.String.Gcm_Updater_Message_Text);
                    break;
                case "web":
                    title = data.GetString ("title");
                    message = data.GetString ("message");
                    var url = data.GetString ("url");
                    activity = new Intent (Intent.ActionView, Android.Net.Uri.Parse (url));
                    break;
                default:
                    title = data.GetString ("title");
                    message = data.GetString ("message");
                    activity = new Intent (this, typeof(MainActivity));
                    break;
            }

            // OneShot lets the pending intent fire only once, and every notification uses request
            // code 0.
            PendingIntent pendingIntent = PendingIntent.GetActivity (this, 0, activity, PendingIntentFlags.OneShot);
            var builder = new Notification.Builder (this)
                .SetSmallIcon (Resource.Drawable.ic_stat_notification)
                .SetContentTitle (title)
                .SetContentText (message)
                .SetAutoCancel (true)
                .SetContentIntent (pendingIntent);

            var notification = NotificationManager.FromContext (this);
            // The post-increment gives the first notification id 0, the next 1, and so on.
            notification.Notify (notifId++, builder.Build ());

            // Only shown notifications reach this event, because the skipped update cases return
            // earlier.
            Analytics.Instance.TrackEvent(EventCategory.GCM, "Notification received", type);
        }
    }
}
