// Stands in for Google Play services' instance ID: one token per device folder, until the device refreshes it (Phone.RefreshToken).
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Host;
using Android.OS;

namespace Android.Gms.Gcm.Iid
{
	public class InstanceID
	{
		static readonly InstanceID instance = new InstanceID();

		public static InstanceID GetInstance(Context context) => instance;

		static string TokenFile => Path.Combine(Phone.DataDir, "instance-id");

		public string GetToken(string authorizedEntity, string scope)
		{
			lock (instance)
			{
				if (!File.Exists(TokenFile))
					File.WriteAllText(TokenFile, Guid.NewGuid().ToString("N"));
				return File.ReadAllText(TokenFile);
			}
		}

		internal static void Forget()
		{
			lock (instance)
				File.Delete(TokenFile);
		}
	}

	public class InstanceIDListenerService : Service
	{
		public override IBinder OnBind(Intent intent) => null;

		public virtual void OnTokenRefresh()
		{
		}
	}
}
