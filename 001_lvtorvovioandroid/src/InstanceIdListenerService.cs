/*
 * When the token refreshes, the sent flag is cleared so that GcmRegisterService, started right
 * after, posts the new token to the server.
 */
using Android.App;
using Android.Content;
using Android.Gms.Gcm.Iid;

namespace lv.torvovio.android
{
    [Service(Exported = false), IntentFilter(new[] { "com.google.android.gms.iid.InstanceID" })]
    public class InstanceIdListenerService : InstanceIDListenerService
    {
        public InstanceIdListenerService () { }

        public override void OnTokenRefresh ()
        {
            PrefHelper.GcmTokenSent = false;
            var intent = new Intent (this, typeof(GcmRegisterService));
            StartService (intent);
        }
    }
}
