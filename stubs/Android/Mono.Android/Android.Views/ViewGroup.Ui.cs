// Stands in for Mono.Android's Android.Views.ViewGroup.LayoutTransition: kept; changes show at once on the device.
using Android.Animation;

namespace Android.Views
{
	public abstract partial class ViewGroup
	{
		public LayoutTransition LayoutTransition { get; set; }
	}
}
