// Stands in for the support library's Android.Support.V7.App.AlertDialog and its Builder.
using Android.Content;
using Android.Host;
using Android.Runtime;

namespace Android.Support.V7.App
{
	[Register("android/support/v7/app/AlertDialog", DoNotGenerateAcw = true)]
	public class AlertDialog : Android.App.Dialog
	{
		protected AlertDialog(Context context) : base(context)
		{
		}

		[Register("android/support/v7/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
		public class Builder : AlertBuilder<Builder, AlertDialog>
		{
			public Builder(Context context) : base(context)
			{
			}

			protected override AlertDialog NewDialog(Context context) => new AlertDialog(context);
		}
	}
}
