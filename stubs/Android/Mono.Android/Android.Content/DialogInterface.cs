// Stands in for Mono.Android's Android.Content.IDialogInterface, its click listener and DialogClickEventArgs.
using System;
using Android.Runtime;

namespace Android.Content
{
	[Register("android/content/DialogInterface")]
	public interface IDialogInterface : IJavaObject
	{
		void Cancel();

		void Dismiss();
	}

	[Register("android/content/DialogInterface$OnClickListener")]
	public interface IDialogInterfaceOnClickListener : IJavaObject
	{
		void OnClick(IDialogInterface dialog, int which);
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which)
		{
			Which = which;
		}

		public int Which { get; }
	}
}
