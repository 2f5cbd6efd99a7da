// Stands in for Mono.Android's Android.OS.Bundle: keys and values kept in C#.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
	[Register("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed partial class Bundle : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public Bundle()
		{
		}

		internal Bundle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// This makes a new, writable bundle on each call, while Android's Bundle.EMPTY is one
		/// shared bundle that cannot be changed.
		/// </summary>
		public static Bundle Empty => new Bundle();

		public bool ContainsKey(string key) => values.ContainsKey(key);

		internal T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var value) && value is T t ? t : defaultValue;

		public void PutString(string key, string value) => values[key] = value;

		public string GetString(string key) => Get<string>(key, null);

		public void PutInt(string key, int value) => values[key] = value;

		public int GetInt(string key) => Get(key, 0);

		public void PutBoolean(string key, bool value) => values[key] = value;

		public bool GetBoolean(string key) => Get(key, false);
	}
}
