// Part of the device: what the framework's and the support library's AlertDialog.Builder share: they gather a title,
// a message, a single-choice list (android:list), a custom view and buttons, and make the dialog of them.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
	public abstract class AlertBuilder<TBuilder, TDialog> : Java.Lang.Object where TBuilder : AlertBuilder<TBuilder, TDialog> where TDialog : Dialog
	{
		readonly Context context;
		readonly List<Action<TDialog>> parts = new List<Action<TDialog>>();
		bool cancelable = true;

		protected AlertBuilder(Context context)
		{
			this.context = context;
		}

		TBuilder Add(Action<TDialog> part)
		{
			parts.Add(part);
			return (TBuilder)this;
		}

		public TBuilder SetTitle(int titleId) => SetTitle(context.GetString(titleId));

		public TBuilder SetTitle(string title) => Add(d => d.SetTitle(title));

		public TBuilder SetMessage(int messageId) => SetMessage(context.GetString(messageId));

		public TBuilder SetMessage(string message) => Add(d => d.SetMessageText(message));

		public TBuilder SetView(View view) => Add(d => d.SetBody(view));

		public TBuilder SetCancelable(bool cancelable)
		{
			this.cancelable = cancelable;
			return (TBuilder)this;
		}

		public TBuilder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => Add(d => d.SetButtonView(-1, context.GetString(textId), handler));

		public TBuilder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => Add(d => d.SetButtonView(-2, context.GetString(textId), handler));

		// Rows with the array's strings, the checked one marked; a tap checks its row and tells the listener.
		public TBuilder SetSingleChoiceItems(int itemsId, int checkedItem, IDialogInterfaceOnClickListener listener) => Add(d =>
		{
			var list = new RowList(context, "android:list");
			var items = context.Resources.GetStringArray(itemsId);
			for (int i = 0; i < items.Length; i++)
			{
				int which = i;
				var row = new CheckBox(context) { Text = items[i], Checked = i == checkedItem };
				row.Click += (sender, e) =>
				{
					foreach (CheckBox other in list.Rows)
						other.Checked = other == row;
					listener?.OnClick(d, which);
				};
				list.AddView(row);
			}
			d.SetBody(list);
		});

		protected abstract TDialog NewDialog(Context context);

		public TDialog Create()
		{
			var dialog = NewDialog(context);
			dialog.SetCancelable(cancelable);
			foreach (var part in parts)
				part(dialog);
			return dialog;
		}

		public TDialog Show()
		{
			var dialog = Create();
			dialog.Show();
			return dialog;
		}
	}
}
