// Stands in for Mono.Android's Android.Content.ComponentName: names an app class.
using System;
using Android.Runtime;

namespace Android.Content
{
	[Register("android/content/ComponentName", DoNotGenerateAcw = true)]
	public sealed class ComponentName : Java.Lang.Object
	{
		internal readonly Type Type;

		public ComponentName(Context context, Type type)
		{
			Type = type;
		}

		public string PackageName => Android.Host.AppResources.Package;

		/// <summary>
		/// The .NET type's full name here, not the Java class name Android reports.
		/// </summary>
		public string ClassName => Type.FullName;
	}

	public class ActivityNotFoundException : Exception
	{
		public ActivityNotFoundException(string message) : base(message)
		{
		}
	}
}
