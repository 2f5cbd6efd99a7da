// Stands in for Mono.Android's Android.App.Dialog: shown over the activity as an overlay the device sees and taps.
using System;
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	[Register("android/app/Dialog", DoNotGenerateAcw = true)]
	public partial class Dialog : Java.Lang.Object
	{
		Overlay overlay;
		bool cancelable = true;

		public Dialog(Context context)
		{
			Context = context;
			Content = new LinearLayout(context);
		}

		public Context Context { get; }

		public Window Window { get; } = new Window();

		// What the dialog shows, as views.
		internal LinearLayout Content { get; }

		public void SetContentView(int layoutResID)
		{
			Content.RemoveAllViews();
			LayoutInflater.From(Context).Inflate(layoutResID, Content, true);
		}

		public void SetContentView(View view)
		{
			Content.RemoveAllViews();
			Content.AddView(view);
		}

		public T FindViewById<T>(int id) where T : View => (T)Content.FindViewById(id);

		public virtual void SetCancelable(bool flag) => cancelable = flag;

		// The kind of overlay the device shows it as.
		internal virtual string Kind => "dialog";

		public virtual void Show()
		{
			if (overlay != null)
				return;
			overlay = Overlay.Show(Kind, Content, () => { if (cancelable) Cancel(); });
			Content.Attach();
		}

		public virtual void Dismiss()
		{
			overlay?.Close();
			overlay = null;
		}

		public virtual void Cancel() => Dismiss();
	}
}
