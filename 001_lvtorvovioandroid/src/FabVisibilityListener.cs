/*
 * Turns the floating action button's hide and show callbacks into two .NET events, each raised
 * after the base handling runs.
 */
using System;
using Android.Support.Design.Widget;

namespace lv.torvovio.android
{
	public class FabVisibilityListener : FloatingActionButton.OnVisibilityChangedListener
	{
		public event EventHandler Hidden;
		public event EventHandler Shown;

		public FabVisibilityListener() { }

		public override void OnHidden(FloatingActionButton fab)
		{
			base.OnHidden(fab);

			Hidden.Invoke(this, new EventArgs());
		}

		public override void OnShown(FloatingActionButton fab)
		{
			base.OnShown(fab);

			Shown.Invoke(this, new EventArgs());
		}
	}
}
