/*
 * Fetches a GCM registration token for this app instance, subscribes it to a topic chosen by the
 * device language and, unless a preference says it was already sent, posts it to the server with
 * the stored session id. Each intent is handled on a worker thread. The static lock stops two
 * handlers from running the fetch, subscribe and send at the same time. GcmTokenSent is the shared
 * state: it is set true only once the server confirms the save.
 */
using System;

using Android.App;
using Android.Content;
using Android.Gms.Gcm;
using Android.Gms.Gcm.Iid;
using Android.OS;

using lv.torvovio.android.tracking;
using lv.torvovio.shared;

namespace lv.torvovio.android
{
    [Service]
    public class GcmRegisterService : IntentService
    {
        static readonly string TAG = "GcmRegisterService";
        static readonly object locker = new object();

        public GcmRegisterService () { }

        protected override void OnHandleIntent (Intent intent)
        {
            try
            {
                // The lock object is static, so it covers every instance of the service.
                lock (locker)
                {
                    InstanceID instanceID = InstanceID.GetInstance (this);
                    var token = instanceID.GetToken ("YOUR_GCM_SENDER_ID", GoogleCloudMessaging.InstanceIdScope);

                    Subscribe (token);

                    // Subscription runs on every intent, but the server post repeats only until
                    // one succeeds.
                    if (!PrefHelper.GcmTokenSent)
                    {
                        SendToServer (token);
                    }
                }
            }
            catch (Java.IO.IOException)
            {
                Analytics.Instance.TrackEvent(EventCategory.GCM, "IOException, while getting the token");
            }
        }

        void SendToServer (string token)
        {
            // .Result blocks this worker thread, still holding the lock, until the server answers.
            var saved = ApiController.SaveGcmToken (token, PrefHelper.PHPSessionId).Result;

            if (saved)
            {
                PrefHelper.GcmTokenSent = true;
                Analytics.Instance.TrackEvent(EventCategory.GCM, "Server save GCM token", token);
            }
            else
            {
                Analytics.Instance.TrackEvent(EventCategory.GCM, "Server didn't save the GCM token", token);
            }
        }

        void Subscribe (String token)
        {
            var pubSub = GcmPubSub.GetInstance (this);

            // Only the Latvian locale gets the lv topic, and every other language gets en.
            if (Java.Util.Locale.Default.Language.Equals ("lv"))
            {
                pubSub.Subscribe (token, "/topics/global-lv", null);
            }
            else
            {
                pubSub.Subscribe (token, "/topics/global-en", null);
            }
        }
    }
}
