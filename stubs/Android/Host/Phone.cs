// Part of the device: starts the app and runs its activities; what the device program and the tests drive.
// The device's API (namespace Android.Host): Phone.Start, then Phone.Screen/Find to look, Phone.Tap/Type/Back/Up/Menu to act,
// Phone.Pending/Answer for what the app asks other apps, Phone.StartActivity for what other apps send it, Phone.CallJava for the
// Java side of the bindings; UiThread.Idle/Wait/WaitUntil run the app's UI thread (each input ends with Idle); Overlay.Shown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace Android.Host
{
	public static partial class Phone
	{
		static readonly List<Activity> stack = new List<Activity>();
		static (Intent intent, Action<Result, Intent> result)? pending;

		public static Assembly App { get; private set; }

		public static string DataDir { get; private set; }

		// Permissions granted so far (each is granted when the app asks for it).
		public static readonly HashSet<string> Granted = new HashSet<string>();

		// Intents handed to another app (a chooser, the viewer or browser, the mail app: no other app is installed to take anything else).
		public static readonly List<Intent> Outbox = new List<Intent>();

		// The back stack, bottom first.
		public static IReadOnlyList<Activity> Activities => stack.ToList();

		public static Activity Foreground => stack.LastOrDefault(a => !a.finishing);

		// What the app asked another app for with StartActivityForResult (the file picker, the camera), until answered.
		public static Intent Pending => pending?.intent;

		// Starts the app kept in dataDir: its [Application] class, then its launcher activity.
		public static void Start(Assembly app, string dataDir)
		{
			Stop();
			App = app;
			DataDir = Path.GetFullPath(dataDir);
			Directory.CreateDirectory(DataDir);
			Environment.SetEnvironmentVariable("HOME", DataDir);
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
			AppResources.Load(app);
			var type = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null);
			var application = type == null ? new Application() : (Application)Activator.CreateInstance(type);
			Application.Context = application;
			application.OnCreate();
			var main = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			StartActivity(new Intent(application, main).SetAction("android.intent.action.MAIN").AddFlags(ActivityFlags.NewTask));
		}

		// Ends the app (its activities are destroyed) and forgets the device's state.
		public static void Stop()
		{
			UiThread.Enter();
			UiThread.Clear();
			foreach (var a in stack)
			{
				a.finishing = true;
				a.resultTo = null;
			}
			foreach (var a in stack.AsEnumerable().Reverse().ToList())
				Destroy(a);
			pending = null;
			Outbox.Clear();
			Granted.Clear();
			Overlay.Clear();
			StopServices();
		}

		// The device grants what the app asks for, once it has asked.
		internal static void Grant(string[] permissions, Action<Permission[]> result)
		{
			Granted.UnionWith(permissions);
			UiThread.Post(() => result(permissions.Select(p => Permission.Granted).ToArray()));
		}

		// A folder under the device's data folder (made when missing).
		public static Java.IO.File Dir(string relative)
		{
			var path = Path.Combine(DataDir, relative);
			Directory.CreateDirectory(path);
			return new Java.IO.File(path);
		}

		// Another app (or the launcher) starts an activity of the app.
		public static void StartActivity(Intent intent)
		{
			Launch(Application.Context, intent, null);
			UiThread.Idle();
		}

		// Another app answers what the app asked it for.
		public static void Answer(Result result, Intent data)
		{
			var asked = pending ?? throw new InvalidOperationException("Nothing waits for an answer");
			pending = null;
			UiThread.Post(() => asked.result(result, data));
			UiThread.Idle();
		}

		// The app's activity an intent names, or the first whose [IntentFilter] takes its action.
		static Type Resolve(Intent intent)
		{
			if (intent.Component != null)
				return intent.Component.Type;
			return App.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) &&
				t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action) && (f.DataMimeType == null || intent.Type == null ||
					f.DataMimeType == "*/*" || f.DataMimeType.Split('/')[0] == intent.Type.Split('/')[0])));
		}

		internal static void Launch(Context from, Intent intent, Action<Result, Intent> result)
		{
			var type = Resolve(intent);
			if (type != null)
				UiThread.Post(() => Create(type, intent, result));
			else if (result != null)
				pending = (intent, result);
			else if (intent.Action == Intent.ActionChooser || intent.Action == Intent.ActionView || intent.Action == Intent.ActionSendto)
				Outbox.Add(intent);
			else
				throw new ActivityNotFoundException("No Activity found to handle " + intent);
		}

		static void Create(Type type, Intent intent, Action<Result, Intent> result)
		{
			var mode = type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode;
			var top = Foreground;
			if (intent.Flags.HasFlag(ActivityFlags.NewTask | ActivityFlags.ClearTask))
				foreach (var a in stack.ToList())
					Close(a);
			var existing = stack.LastOrDefault(a => !a.finishing && a.GetType() == type);
			if (existing != null && (mode == LaunchMode.SingleTask || intent.Flags.HasFlag(ActivityFlags.ClearTop) || mode == LaunchMode.SingleTop && existing == top))
			{
				foreach (var a in stack.Skip(stack.IndexOf(existing) + 1).Reverse().ToList())
					Close(a);
				if (mode == LaunchMode.SingleTask || mode == LaunchMode.SingleTop)
				{
					existing.MoveTo(Math.Min(existing.state, 3));
					existing.NewIntent(intent);
					existing.MoveTo(4);
					return;
				}
				Close(existing);
			}
			var activity = (Activity)Activator.CreateInstance(type);
			activity.Intent = intent;
			activity.resultTo = result;
			stack.Add(activity);
			if (top != null && !top.finishing)
				top.MoveTo(3);
			activity.MoveTo(4);
			if (top != null && !top.finishing && !activity.finishing)
				top.MoveTo(2);
			foreach (var a in stack.Where(a => a.finishing && a != activity).ToList())
				Destroy(a);
		}

		static void Close(Activity a)
		{
			a.finishing = true;
			Destroy(a);
		}

		// A finished activity goes; its result reaches the one that started it, and the one below comes back.
		internal static void Destroy(Activity a)
		{
			if (!stack.Contains(a))
				return;
			bool top = stack.Last() == a;
			a.MoveTo(Math.Min(a.state, 3));
			stack.Remove(a);
			a.resultTo?.Invoke(a.resultCode, a.resultData);
			if (top)
				Foreground?.MoveTo(4);
			a.MoveTo(0);
		}
	}
}
