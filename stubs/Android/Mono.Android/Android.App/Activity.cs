// Stands in for Mono.Android's Android.App.Activity: its lifecycle is run by the device (Android.Host.Phone).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	[Register("android/app/Activity", DoNotGenerateAcw = true)]
	public partial class Activity : ContextWrapper
	{
		// 0 none or destroyed, 1 in OnCreate, 2 created, 3 started, 4 resumed (the states fragments follow).
		internal int state;
		internal bool finishing;
		internal Action<Result, Intent> resultTo;
		internal Result resultCode = Result.Canceled;
		internal Intent resultData;
		internal IMenu optionsMenu;
		internal readonly List<FragmentList> fragmentLists = new List<FragmentList>();
		internal readonly FrameLayout content;
		string title;

		public Activity()
		{
			content = new FrameLayout(this) { Id = AppResources.Id("id", "android:content") };
		}

		protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			content = new FrameLayout(this) { Id = AppResources.Id("id", "android:content") };
		}

		public Intent Intent { get; set; }

		public Application Application => (Application)Application.Context;

		public Window Window { get; } = new Window();

		public LayoutInflater LayoutInflater => LayoutInflater.From(this);

		public MenuInflater MenuInflater => new MenuInflater(this);

		public bool IsFinishing => finishing;

		public string Title
		{
			get => title ?? AppResources.Text(GetType().GetCustomAttribute<ActivityAttribute>()?.Label) ?? GetType().Name;
			set => title = value;
		}

		/// <summary>
		/// Empty in this stub; Android applies the theme to the activity's window and views.
		/// </summary>
		public virtual void SetTheme(int resid)
		{
		}

		public virtual void SetContentView(int layoutResID)
		{
			content.RemoveAllViews();
			LayoutInflater.Inflate(layoutResID, content, true);
		}

		public virtual void SetContentView(View view)
		{
			content.RemoveAllViews();
			content.AddView(view);
		}

		public View FindViewById(int id) => content.FindViewById(id);

		public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

		public void RunOnUiThread(Action action) => UiThread.Run(action);

		public virtual void Finish()
		{
			if (finishing)
				return;
			finishing = true;
			UiThread.Post(() => Phone.Destroy(this));
		}

		// Finishes this activity and those below it; as on Android they go once the next activity shows, else after its 10 s idle timeout.
		public void FinishAffinity()
		{
			foreach (var activity in Phone.Activities.TakeWhile(a => a != this).Append(this).ToList())
				if (!activity.finishing)
				{
					activity.finishing = true;
					UiThread.Post(() => Phone.Destroy(activity), 10000);
				}
		}

		/// <summary>
		/// The stub sets the result callback for any requestCode; Android returns a result only
		/// when the code is 0 or more.
		/// </summary>
		public virtual void StartActivityForResult(Intent intent, int requestCode) =>
			Phone.Launch(this, intent, (result, data) => OnActivityResult(requestCode, result, data));

		public void SetResult(Result resultCode) => SetResult(resultCode, null);

		public void SetResult(Result resultCode, Intent data)
		{
			this.resultCode = resultCode;
			resultData = data;
		}

		// The device grants what is asked.
		public void RequestPermissions(string[] permissions, int requestCode) =>
			Phone.Grant(permissions, results => OnRequestPermissionsResult(requestCode, permissions, results));

		/// <summary>
		/// Fixed false in this stub; Android returns true once the user has denied the permission
		/// without choosing not to be asked again.
		/// </summary>
		public virtual bool ShouldShowRequestPermissionRationale(string permission) => false;

		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
		}

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart()
		{
		}

		protected virtual void OnResume()
		{
		}

		protected virtual void OnPause()
		{
		}

		protected virtual void OnStop()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		protected virtual void OnNewIntent(Intent intent)
		{
		}

		protected virtual void OnSaveInstanceState(Bundle outState)
		{
		}

		protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
		}

		// Back pops the last fragment transaction put on a back stack, else finishes.
		public virtual void OnBackPressed()
		{
			if (!fragmentLists.Any(list => list.PopBackStackImmediate()))
				Finish();
		}

		public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

		// The lifecycle, as the device runs it; fragments follow.
		internal void MoveTo(int to, Bundle savedInstanceState = null)
		{
			while (state < to && !(finishing && state >= 1))
			{
				state++;
				if (state == 1)
					OnCreate(savedInstanceState);
				else if (state == 3)
					OnStart();
				else if (state == 4)
					OnResume();
				Dispatch();
			}
			while (state > to)
			{
				if (state == 4)
					OnPause();
				else if (state == 3)
					OnStop();
				state = state <= 2 ? 0 : state - 1;
				Dispatch();
				if (state == 0)
					OnDestroy();
			}
			if (state == 4)
				content.Attach();
			if (state == 4 && optionsMenu == null)
				InvalidateOptionsMenu();
		}

		void Dispatch()
		{
			foreach (var list in fragmentLists.ToList())
				list.Dispatch();
		}

		internal void NewIntent(Intent intent)
		{
			Intent = intent;
			OnNewIntent(intent);
		}

		public virtual void InvalidateOptionsMenu()
		{
			optionsMenu = new Menu(this);
			if (!OnCreateOptionsMenu(optionsMenu))
				optionsMenu = new Menu(this);
		}
	}
}
