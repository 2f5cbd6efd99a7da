// Stands in for Mono.Android's Android.OS.IParcelable.
using Android.Runtime;

namespace Android.OS
{
	[Register("android/os/Parcelable")]
	public interface IParcelable : IJavaObject
	{
	}
}
