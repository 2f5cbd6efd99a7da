// Stands in for Google Play services' GoogleApiAvailability and ConnectionResult: Play services are available on the device.
using Android.App;
using Android.Content;

namespace Android.Gms.Common
{
	public class GoogleApiAvailability
	{
		public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

		public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
	}

	public class ConnectionResult
	{
		public const int Success = 0;

		public PendingIntent Resolution { get; }

		public bool HasResolution => Resolution != null;
	}
}
