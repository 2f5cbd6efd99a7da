// Stands in for Mono.Android's Android.Views.InputMethods.InputMethodManager: the device has no soft keyboard to hide.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Views.InputMethods
{
	[Register("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw = true)]
	public sealed class InputMethodManager : Java.Lang.Object
	{
		internal InputMethodManager()
		{
		}

		public static InputMethodManager FromContext(Context context) => (InputMethodManager)context.GetSystemService(Context.InputMethodService);

		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => false;
	}

	[Flags]
	public enum HideSoftInputFlags
	{
		/// <summary>
		/// Only None is defined here; Mono.Android also defines ImplicitOnly and NotAlways.
		/// </summary>
		None = 0,
	}
}
