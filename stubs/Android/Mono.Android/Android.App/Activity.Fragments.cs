// Stands in for Mono.Android's Android.App.Activity.FragmentManager, the framework fragments' manager.
using Android.Host;
using Android.Views;

namespace Android.App
{
	public partial class Activity
	{
		FragmentManager fragmentManager;

		public FragmentManager FragmentManager => fragmentManager = fragmentManager ?? new FragmentManager(new FragmentList(this, id => FindViewById(id) as ViewGroup, () => state, false));
	}
}
