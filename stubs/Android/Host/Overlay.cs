// Part of the device: what shows over the activity (a dialog, a menu, a snackbar, a toast), as views the device finds and taps.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;

namespace Android.Host
{
	public class Overlay
	{
		static readonly List<Overlay> shown = new List<Overlay>();

		public string Kind { get; }

		public View View { get; }

		// What back does to it (null: back goes on to the activity).
		public Action Back { get; }

		Overlay(string kind, View view, Action back)
		{
			Kind = kind;
			View = view;
			Back = back;
		}

		// Bottom first.
		public static IReadOnlyList<Overlay> Shown
		{
			get
			{
				lock (shown)
					return shown.ToList();
			}
		}

		public static Overlay Show(string kind, View view, Action back = null, int closeAfterMs = 0)
		{
			var overlay = new Overlay(kind, view, back);
			lock (shown)
				shown.Add(overlay);
			if (closeAfterMs > 0)
				UiThread.Post(overlay.Close, closeAfterMs);
			return overlay;
		}

		internal static void Clear()
		{
			lock (shown)
				shown.Clear();
		}

		public void Close()
		{
			lock (shown)
				shown.Remove(this);
		}
	}
}
