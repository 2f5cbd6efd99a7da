// Stands in for Mono.Android's Android.Util.Property: a named property of an object that animators change.
using Android.Runtime;

namespace Android.Util
{
	[Register("android/util/Property", DoNotGenerateAcw = true)]
	public class Property : Java.Lang.Object
	{
		public Property(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}
}
