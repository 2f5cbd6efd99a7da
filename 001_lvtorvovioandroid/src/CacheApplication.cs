/*
 * Application object holding a bitmap cache that is built lazily on first access to
 * ThumbnailCache. The cache is sized to one eighth of the runtime's maximum heap, measured in
 * kilobytes. At creation it also hooks unhandled exceptions so that they cancel every notification
 * the app has posted.
 */
using Android.App;
using Android.Gms.Analytics;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using System;
using Java.Lang;
using Xamarin;

namespace lv.torvovio.android
{
	[Application]
	public class CacheApplication : Application
	{
		LruCache cache;

		public CacheApplication()
		{
		}

		public CacheApplication(IntPtr handle, JniHandleOwnership ownership)
			: base(handle, ownership) { }

		public LruCache ThumbnailCache
		{
			get
			{
				if (cache == null)
				{
					InitializeCache();
				}

				return cache;
			}
		}

		public override void OnCreate()
		{
			base.OnCreate();

			AndroidEnvironment.UnhandledExceptionRaiser += (sender, e) =>
			{
				var notificationManager = NotificationManager.FromContext(this);
				notificationManager.CancelAll();
			};
		}

		void InitializeCache()
		{
			// Example: a 256 MB heap is 262144 KB, so the cache holds up to 32768 KB of bitmaps,
			// in the same kilobyte units that SizeOf returns.
			var maxKb = Runtime.GetRuntime().MaxMemory() / 1024;
			var cacheSize = (int)(maxKb / 8);

			cache = new ThumbnailLruCache(cacheSize);
		}

		/// <summary>
		/// Counts each bitmap by its size in kilobytes, the unit the cache is sized in.
		/// </summary>
		class ThumbnailLruCache : LruCache
		{
			public ThumbnailLruCache(int maxSize) : base(maxSize) { }

			protected override int SizeOf(Java.Lang.Object key, Java.Lang.Object value) => ((Bitmap)value).ByteCount / 1024;
		}
	}
}
