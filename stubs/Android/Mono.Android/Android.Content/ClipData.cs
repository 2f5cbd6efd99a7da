// Stands in for Mono.Android's Android.Content.ClipData: the items (texts and URIs) an intent carries.
using System.Collections.Generic;
using Android.Runtime;
using Uri = Android.Net.Uri;

namespace Android.Content
{
	[Register("android/content/ClipData", DoNotGenerateAcw = true)]
	public class ClipData : Java.Lang.Object
	{
		readonly List<Item> items = new List<Item>();

		public ClipData(string label, string[] mimeTypes, Item item)
		{
			items.Add(item);
		}

		public int ItemCount => items.Count;

		public void AddItem(Item item) => items.Add(item);

		public Item GetItemAt(int index) => items[index];

		[Register("android/content/ClipData$Item", DoNotGenerateAcw = true)]
		public class Item : Java.Lang.Object
		{
			/// <summary>
			/// The intent argument is dropped in this stub; Android keeps it as the item's Intent.
			/// </summary>
			public Item(string text, Intent intent, Uri uri)
			{
				Text = text;
				Uri = uri;
			}

			public string Text { get; }

			public Uri Uri { get; }
		}
	}
}
