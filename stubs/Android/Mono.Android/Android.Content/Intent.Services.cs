// Stands in for Mono.Android's Android.Content.Intent, its services side: clip data and what handles it.
using Android.Content.PM;
using Android.Host;

namespace Android.Content
{
	public partial class Intent
	{
		public ClipData ClipData { get; set; }

		// The app's activity for it, or the device's camera for a picture (the device answers it, see Phone.Answer); else none.
		public ComponentName ResolveActivity(PackageManager pm)
		{
			var type = Phone.ResolveActivity(this) ?? (Action == Android.Provider.MediaStore.ActionImageCapture ? typeof(Phone) : null);
			return type == null ? null : new ComponentName(Android.App.Application.Context, type);
		}
	}
}
