// Stands in for the design library's Android.Support.Design.Widget.BottomSheetDialog: a dialog shown as a bottom sheet.
using Android.Content;
using Android.Runtime;

namespace Android.Support.Design.Widget
{
	[Register("android/support/design/widget/BottomSheetDialog", DoNotGenerateAcw = true)]
	public class BottomSheetDialog : Android.App.Dialog
	{
		public BottomSheetDialog(Context context) : base(context)
		{
		}

		internal override string Kind => "bottom sheet";
	}
}
