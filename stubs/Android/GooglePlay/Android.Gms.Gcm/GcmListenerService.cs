// Stands in for Google Play services' GCM client: the app's listener gets the push messages the device is given (Phone.Push),
// topic subscriptions are kept in the device's folder (Phone.Topics).
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Host;
using Android.OS;

namespace Android.Gms.Gcm
{
	public class GcmListenerService : Service
	{
		public override IBinder OnBind(Intent intent) => null;

		public virtual void OnMessageReceived(string from, Bundle data)
		{
		}
	}

	public class GcmPubSub
	{
		static readonly GcmPubSub instance = new GcmPubSub();

		public static GcmPubSub GetInstance(Context context) => instance;

		public void Subscribe(string registrationToken, string topic, Bundle extras)
		{
			lock (instance)
				if (!Phone.Topics.Contains(topic))
					File.AppendAllLines(Phone.TopicsFile, new[] { topic });
		}
	}

	public static class GoogleCloudMessaging
	{
		public const string InstanceIdScope = "GCM";
	}
}
