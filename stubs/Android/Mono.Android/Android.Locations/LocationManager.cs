// Stands in for Mono.Android's Android.Locations LocationManager, Location and Geocoder: the device knows no location.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Locations
{
	[Register("android/location/LocationManager", DoNotGenerateAcw = true)]
	public class LocationManager : Java.Lang.Object
	{
		public const string NetworkProvider = "network";

		public static LocationManager FromContext(Context context) => new LocationManager();

		public Location GetLastKnownLocation(string provider) => null;
	}

	[Register("android/location/Location", DoNotGenerateAcw = true)]
	public class Location : Java.Lang.Object
	{
		public double Latitude { get; }

		public double Longitude { get; }
	}

	[Register("android/location/Geocoder", DoNotGenerateAcw = true)]
	public sealed class Geocoder : Java.Lang.Object
	{
		public Geocoder(Context context)
		{
		}

		/// <summary>
		/// This always returns an empty list with no lookup, while Android's Geocoder asks a
		/// backend service and can throw IOException when it is unreachable.
		/// </summary>
		public IList<Address> GetFromLocation(double latitude, double longitude, int maxResults) => new List<Address>();
	}

	[Register("android/location/Address", DoNotGenerateAcw = true)]
	public class Address : Java.Lang.Object
	{
		public string CountryCode { get; }
	}
}
