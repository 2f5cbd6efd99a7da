// Stands in for Mono.Android's Java.Lang.Object: a managed peer with a handle and no Java VM behind it.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
	[Register("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IJavaObject, IDisposable
	{
		// Every live peer by its handle, as the Java side would hold it.
		static readonly Dictionary<IntPtr, Object> peers = new Dictionary<IntPtr, Object>();

		public Object()
		{
			SetHandle(JNIEnv.NewHandle(), JniHandleOwnership.TransferLocalRef);
		}

		public Object(IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle(handle, transfer);
		}

		public IntPtr Handle { get; private set; }

		protected virtual IntPtr ThresholdClass => IntPtr.Zero;

		protected virtual Type ThresholdType => typeof(Object);

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			lock (peers)
			{
				if (Handle != IntPtr.Zero)
					peers.Remove(Handle);
				Handle = value;
				if (value != IntPtr.Zero)
					peers[value] = this;
			}
		}

		// The live peers, newest first (the device looks through them for a registered Java method).
		internal static List<Object> Peers()
		{
			lock (peers)
			{
				var list = new List<Object>(peers.Values);
				list.Sort((a, b) => b.Handle.CompareTo(a.Handle));
				return list;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			SetHandle(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T>(handle, transfer);
		}

		// The peer made from C# is found again by its handle; any other handle gets a new peer of T
		// (or of T's Invoker where T is an interface or abstract) through its (IntPtr, JniHandleOwnership) constructor.
		public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (peers)
				if (peers.TryGetValue(handle, out var peer) && peer is T found)
					return found;
			var type = typeof(T);
			if (type.IsInterface || type.IsAbstract)
				type = type.Assembly.GetType(type.FullName + "Invoker", true);
			return (T)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
		}

		public static implicit operator Object(string value) => value == null ? null : new String(value);

		public static explicit operator int(Object value) => Convert.ToInt32(((Value)value).Boxed);

		public static explicit operator float(Object value) => Convert.ToSingle(((Value)value).Boxed);

		// A boxed Java number or boolean (java.lang.Integer, Float, ...).
		internal class Value : Object
		{
			internal readonly object Boxed;

			internal Value(object boxed)
			{
				Boxed = boxed;
			}

			public override string ToString() => Boxed.ToString();
		}
	}
}
