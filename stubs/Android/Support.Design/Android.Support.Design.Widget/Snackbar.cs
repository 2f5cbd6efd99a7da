// Stands in for the design library's Android.Support.Design.Widget.Snackbar: shown to the device (snackbar_text, snackbar_action)
// for its duration in real time; one at a time; its callback learns how it went.
using System;
using System.Linq;
using Android.Host;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Support.Design.Widget
{
	[Register("android/support/design/widget/Snackbar", DoNotGenerateAcw = true)]
	public sealed class Snackbar : Java.Lang.Object
	{
		public const int LengthIndefinite = -2;
		public const int LengthShort = -1;
		public const int LengthLong = 0;

		static Snackbar current;
		readonly LinearLayout view;
		readonly int duration;
		Callback callback;
		Overlay overlay;
		bool dismissed;

		Snackbar(View parent, string text, int duration)
		{
			view = new LinearLayout(parent.Context);
			view.AddView(new TextView(parent.Context) { Id = AppResources.Id("id", "snackbar_text"), Text = text });
			this.duration = duration;
		}

		public static Snackbar Make(View view, string text, int duration) => new Snackbar(view, text, duration);

		public static Snackbar Make(View view, int resId, int duration) => new Snackbar(view, view.Resources.GetString(resId), duration);

		public Snackbar SetAction(int resId, Action<View> clickHandler) => SetAction(view.Resources.GetString(resId), clickHandler);

		// A tap on the action runs the handler (if any) and dismisses the snackbar as by its action.
		public Snackbar SetAction(string text, Action<View> clickHandler)
		{
			var action = new Button(view.Context) { Id = AppResources.Id("id", "snackbar_action"), Text = text };
			action.Click += (sender, e) =>
			{
				clickHandler?.Invoke(action);
				Dismiss(Callback.DismissEventAction);
			};
			if (view.ChildCount > 1)
				view.RemoveView(view.GetChildAt(1));
			view.AddView(action);
			return this;
		}

		public Snackbar SetCallback(Callback callback)
		{
			this.callback = callback;
			return this;
		}

		// A new snackbar takes the place of the one shown (one the device closed at its stop is forgotten).
		public void Show() => UiThread.Run(() =>
		{
			if (overlay != null || dismissed)
				return;
			if (current != null && Overlay.Shown.Contains(current.overlay))
				current.Dismiss(Callback.DismissEventConsecutive);
			current = this;
			overlay = Overlay.Show("snackbar", view);
			view.Attach();
			callback?.OnShown(this);
			if (duration != LengthIndefinite)
				UiThread.Post(() => Dismiss(Callback.DismissEventTimeout), duration == LengthShort ? 1500 : duration == LengthLong ? 2750 : duration);
		});

		void Dismiss(int evt)
		{
			if (dismissed || overlay == null)
				return;
			dismissed = true;
			overlay.Close();
			if (current == this)
				current = null;
			callback?.OnDismissed(this, evt);
		}

		[Register("android/support/design/widget/Snackbar$Callback", DoNotGenerateAcw = true)]
		public abstract class Callback : Java.Lang.Object
		{
			public const int DismissEventSwipe = 0;
			public const int DismissEventAction = 1;
			public const int DismissEventTimeout = 2;
			public const int DismissEventManual = 3;
			public const int DismissEventConsecutive = 4;

			public virtual void OnDismissed(Snackbar snackbar, int evt)
			{
			}

			public virtual void OnShown(Snackbar snackbar)
			{
			}
		}
	}
}
