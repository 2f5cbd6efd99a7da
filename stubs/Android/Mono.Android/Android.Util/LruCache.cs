// Stands in for Mono.Android's Android.Util.LruCache: at most maxSize entries (each of size 1), the least recently used going first.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Util
{
	[Register("android/util/LruCache", DoNotGenerateAcw = true)]
	public class LruCache : Java.Lang.Object
	{
		readonly int maxSize;
		readonly LinkedList<(object key, Java.Lang.Object value)> entries = new LinkedList<(object, Java.Lang.Object)>();

		public LruCache(int maxSize)
		{
			this.maxSize = maxSize;
		}

		// Taken out, most recent first; Java strings are equal by their text.
		Java.Lang.Object Take(Java.Lang.Object key)
		{
			for (var node = entries.First; node != null; node = node.Next)
				if (Equals(node.Value.key, Key(key)))
				{
					entries.Remove(node);
					return node.Value.value;
				}
			return null;
		}

		static object Key(Java.Lang.Object key) => key is Java.Lang.String ? (object)key.ToString() : key;

		public Java.Lang.Object Get(Java.Lang.Object key)
		{
			lock (entries)
			{
				var value = Take(key);
				if (value != null)
					entries.AddFirst((Key(key), value));
				return value;
			}
		}

		// Returns the value it replaces.
		public Java.Lang.Object Put(Java.Lang.Object key, Java.Lang.Object value)
		{
			lock (entries)
			{
				var old = Take(key);
				entries.AddFirst((Key(key), value));
				while (entries.Count > maxSize)
					entries.RemoveLast();
				return old;
			}
		}

		public void EvictAll()
		{
			lock (entries)
				entries.Clear();
		}
	}
}
