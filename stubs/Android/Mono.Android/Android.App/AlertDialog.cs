// Stands in for Mono.Android's Android.App.AlertDialog (with its Builder) and ProgressDialog.
using System;
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Widget;

namespace Android.App
{
	[Register("android/app/AlertDialog", DoNotGenerateAcw = true)]
	public class AlertDialog : Dialog
	{
		protected AlertDialog(Context context) : base(context)
		{
		}

		public Button GetButton(int whichButton) => ButtonView(whichButton);

		public void SetMessage(string message) => SetMessageText(message);

		// The one button of the old API is the positive one.
		public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButtonView(-1, text, handler);

		[Register("android/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
		public class Builder : AlertBuilder<Builder, AlertDialog>
		{
			public Builder(Context context) : base(context)
			{
			}

			protected override AlertDialog NewDialog(Context context) => new AlertDialog(context);
		}
	}

	[Register("android/app/ProgressDialog", DoNotGenerateAcw = true)]
	public class ProgressDialog : AlertDialog
	{
		readonly ProgressBar bar;

		public ProgressDialog(Context context) : base(context)
		{
			bar = new ProgressBar(context) { Id = AppResources.Id("id", "android:progress") };
			SetBody(bar);
		}

		public bool Indeterminate
		{
			get => bar.Indeterminate;
			set => bar.Indeterminate = value;
		}

		public int Progress
		{
			get => bar.Progress;
			set => bar.Progress = value;
		}

		// A spinner shows no amount; a horizontal bar shows its progress unless indeterminate.
		public void SetProgressStyle(ProgressDialogStyle style) => bar.Horizontal = style == ProgressDialogStyle.Horizontal;
	}

	public enum ProgressDialogStyle
	{
		Spinner = 0,
		Horizontal = 1,
	}
}
