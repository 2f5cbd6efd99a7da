// Stands in for the support library's AppCompatActivity with a toolbar as its action bar, which shows the options menu.
using Android.Support.V7.Widget;

namespace Android.Support.V7.App
{
	public partial class AppCompatActivity
	{
		internal Toolbar toolbar;

		public ActionBar SupportActionBar { get; private set; }

		public void SetSupportActionBar(Toolbar toolbar)
		{
			this.toolbar = toolbar;
			SupportActionBar = toolbar == null ? null : new ActionBar(this, toolbar);
			if (optionsMenu != null)
				InvalidateOptionsMenu();
		}

		public override void InvalidateOptionsMenu()
		{
			base.InvalidateOptionsMenu();
			toolbar?.SetMenu(this, optionsMenu);
		}
	}
}
