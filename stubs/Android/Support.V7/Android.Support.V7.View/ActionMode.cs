// Stands in for the support library's Android.Support.V7.View.ActionMode (named by an alias of the code only).
using Android.Runtime;

namespace Android.Support.V7.View
{
	[Register("android/support/v7/view/ActionMode", DoNotGenerateAcw = true)]
	public abstract class ActionMode : Java.Lang.Object
	{
	}
}
