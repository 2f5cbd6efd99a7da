// Stands in for Mono.Android's Android.Util.LruCache: entries up to maxSize in all (each of the size SizeOf gives, 1 unless
// overridden), the least recently used going first.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Util
{
	[Register("android/util/LruCache", DoNotGenerateAcw = true)]
	public class LruCache : Java.Lang.Object
	{
		readonly int maxSize;
		readonly LinkedList<(object key, Java.Lang.Object value, int size)> entries = new LinkedList<(object, Java.Lang.Object, int)>();
		int size;

		public LruCache(int maxSize)
		{
			this.maxSize = maxSize;
		}

		protected virtual int SizeOf(Java.Lang.Object key, Java.Lang.Object value) => 1;

		// Taken out, most recent first; Java strings are equal by their text.
		(object key, Java.Lang.Object value, int size)? Take(Java.Lang.Object key)
		{
			for (var node = entries.First; node != null; node = node.Next)
				if (Equals(node.Value.key, Key(key)))
				{
					entries.Remove(node);
					size -= node.Value.size;
					return node.Value;
				}
			return null;
		}

		void Keep((object key, Java.Lang.Object value, int size) entry)
		{
			entries.AddFirst(entry);
			size += entry.size;
		}

		static object Key(Java.Lang.Object key) => key is Java.Lang.String ? (object)key.ToString() : key;

		public Java.Lang.Object Get(Java.Lang.Object key)
		{
			lock (entries)
			{
				var entry = Take(key);
				if (entry != null)
					Keep(entry.Value);
				return entry?.value;
			}
		}

		// Returns the value it replaces.
		public Java.Lang.Object Put(Java.Lang.Object key, Java.Lang.Object value)
		{
			lock (entries)
			{
				var old = Take(key);
				Keep((Key(key), value, SizeOf(key, value)));
				while (size > maxSize)
				{
					size -= entries.Last.Value.size;
					entries.RemoveLast();
				}
				return old?.value;
			}
		}

		public void EvictAll()
		{
			lock (entries)
			{
				entries.Clear();
				size = 0;
			}
		}
	}
}
