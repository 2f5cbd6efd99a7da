// Stands in for Mono.Android's Android.App.Dialog as an IDialogInterface with a title, and the parts of an alert dialog
// (message, body, buttons android:button1..3) laid out in the device's order.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public partial class Dialog : IDialogInterface
	{
		TextView titleView, messageView;
		View body;
		readonly SortedDictionary<int, Button> buttons = new SortedDictionary<int, Button>();

		public void SetTitle(int titleId) => SetTitle(Context.GetString(titleId));

		public virtual void SetTitle(string title)
		{
			titleView = titleView ?? new TextView(Context) { Id = Android.Resource.Id.Title };
			titleView.Text = title;
			Arrange();
		}

		internal void SetMessageText(string message)
		{
			messageView = messageView ?? new TextView(Context) { Id = AppResources.Id("id", "android:message") };
			messageView.Text = message;
			Arrange();
		}

		internal void SetBody(View view)
		{
			body = view;
			Arrange();
		}

		// A button (which: -1 positive, -2 negative, -3 neutral) runs its handler, then closes the dialog.
		internal void SetButtonView(int which, string text, EventHandler<DialogClickEventArgs> handler)
		{
			var button = new Button(Context) { Id = AppResources.Id("id", "android:button" + -which), Text = text };
			button.Click += (sender, e) =>
			{
				handler?.Invoke(this, new DialogClickEventArgs(which));
				Dismiss();
			};
			buttons[-which] = button;
			Arrange();
		}

		internal Button ButtonView(int which) => buttons.TryGetValue(-which, out var button) ? button : null;

		void Arrange()
		{
			Content.RemoveAllViews();
			foreach (var view in new View[] { titleView, messageView, body }.Concat(buttons.Values).Where(v => v != null))
				Content.AddView(view);
		}
	}
}
