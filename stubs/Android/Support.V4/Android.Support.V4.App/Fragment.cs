// Stands in for the support library's Android.Support.V4.App.Fragment: its lifecycle follows its manager's host.
using System;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
	using View = Android.Views.View;

	[Register("android/support/v4/app/Fragment", DoNotGenerateAcw = true)]
	public partial class Fragment : Java.Lang.Object, IHostedFragment
	{
		readonly FragmentRecord record = new FragmentRecord();
		FragmentManager childManager;

		public Fragment()
		{
		}

		protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public FragmentActivity Activity { get; private set; }

		public Context Context => Activity;

		public Bundle Arguments { get; set; }

		public View View { get; private set; }

		public int Id => record.Id;

		public string Tag => record.Tag;

		public bool IsHidden => record.Hidden;

		/// <summary>
		/// A new manager wraps the list on each read, unlike the support library, which returns the
		/// same FragmentManager.
		/// </summary>
		public FragmentManager FragmentManager => record.Manager == null ? null : new FragmentManager(record.Manager);

		public Fragment ParentFragment => record.Manager?.Parent as Fragment;

		public FragmentManager ChildFragmentManager => childManager = childManager ??
			new FragmentManager(new FragmentList(Activity, id => View?.FindViewById(id) as ViewGroup, () => record.State, true) { Parent = this });

		public Resources Resources => Resources.Instance;

		public string GetString(int resId) => AppResources.String(resId);

		public void StartActivity(Intent intent) => Activity.StartActivity(intent);

		// The device grants what is asked.
		public void RequestPermissions(string[] permissions, int requestCode) =>
			Phone.Grant(permissions, results => OnRequestPermissionsResult(requestCode, permissions, results));

		/// <summary>
		/// This is always false in this stub, while the support library's answer depends on whether
		/// the user denied the permission before.
		/// </summary>
		public bool ShouldShowRequestPermissionRationale(string permission) => false;

		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
		}

		public virtual void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
		}

		public virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

		public virtual void OnActivityCreated(Bundle savedInstanceState)
		{
		}

		public virtual void OnStart()
		{
		}

		public virtual void OnResume()
		{
		}

		public virtual void OnPause()
		{
		}

		public virtual void OnStop()
		{
		}

		public virtual void OnDestroyView()
		{
		}

		public virtual void OnDestroy()
		{
		}

		public virtual void OnHiddenChanged(bool hidden)
		{
		}

		public virtual void OnSaveInstanceState(Bundle outState)
		{
		}

		FragmentRecord IHostedFragment.Record => record;

		View IHostedFragment.FragmentView => View;

		void IHostedFragment.HiddenChanged(bool hidden) => OnHiddenChanged(hidden);

		FragmentList IHostedFragment.ManagerOf(Android.App.Activity activity) => ((FragmentActivity)activity).SupportFragmentManager.list;

		void IHostedFragment.MoveTo(int to)
		{
			while (record.State < to)
			{
				switch (++record.State)
				{
					case 1:
						Activity = (FragmentActivity)record.Manager.Activity;
						// Saved state is never passed here: OnCreate, OnCreateView and
						// OnActivityCreated get null, while the support library passes the state
						// saved before a re-creation.
						OnCreate(null);
						break;
					case 2:
						var container = record.InLayout ? null : record.Manager.Container(this) ??
							throw new InvalidOperationException("No view found for id " + AppResources.Name(record.Id) + " for fragment " + GetType().Name);
						View = OnCreateView(new LayoutInflater(Activity, childManager?.list), container, null);
						if (View != null && record.Hidden)
							View.Visibility = ViewStates.Gone;
						if (View != null)
							container?.AddView(View);
						OnActivityCreated(null);
						break;
					case 3:
						OnStart();
						break;
					case 4:
						OnResume();
						break;
				}
				childManager?.list.Dispatch();
			}
			while (record.State > to)
			{
				int from = record.State--;
				childManager?.list.Dispatch();
				if (from == 4)
					OnPause();
				else if (from == 3)
					OnStop();
				else if (from == 2)
				{
					if (!record.InLayout)
						(View?.Parent as ViewGroup)?.RemoveView(View);
					OnDestroyView();
					View = null;
				}
				else if (from == 1)
				{
					OnDestroy();
					Activity = null;
				}
			}
		}
	}
}
