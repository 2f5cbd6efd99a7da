// Stands in for Mono.Android's Android.Content.Intent: what to start, with its extras kept in C#.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Uri = Android.Net.Uri;

namespace Android.Content
{
	[Register("android/content/Intent", DoNotGenerateAcw = true)]
	public partial class Intent : Java.Lang.Object, IParcelable
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryOpenable = "android.intent.category.OPENABLE";
		public const string ExtraStream = "android.intent.extra.STREAM";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraAllowMultiple = "android.intent.extra.ALLOW_MULTIPLE";
		public const string ExtraIntent = "android.intent.extra.INTENT";
		public const string ExtraTitle = "android.intent.extra.TITLE";

		readonly Bundle extras = new Bundle();
		readonly List<string> categories = new List<string>();

		public Intent()
		{
		}

		public Intent(string action)
		{
			Action = action;
		}

		public Intent(string action, Uri uri) : this(action)
		{
			Data = uri;
		}

		public Intent(Context packageContext, Type type)
		{
			Component = new ComponentName(packageContext, type);
		}

		public string Action { get; set; }

		public Uri Data { get; private set; }

		public string Type { get; private set; }

		public ActivityFlags Flags { get; private set; }

		public ComponentName Component { get; private set; }

		/// <summary>
		/// Always a list here, empty when none were added; Android's Categories is null until a
		/// category is added.
		/// </summary>
		public ICollection<string> Categories => categories;

		/// <summary>
		/// The intent's own bundle, so changes to it change the intent; Android returns a copy, or
		/// null when there are no extras.
		/// </summary>
		public Bundle Extras => extras;

		public Intent SetAction(string action)
		{
			Action = action;
			return this;
		}

		public Intent SetData(Uri data)
		{
			Data = data;
			Type = null;
			return this;
		}

		public Intent SetType(string type)
		{
			Type = type;
			Data = null;
			return this;
		}

		public Intent SetDataAndType(Uri data, string type)
		{
			Data = data;
			Type = type;
			return this;
		}

		public Intent AddFlags(ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent SetFlags(ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent AddCategory(string category)
		{
			// Duplicates are kept in this stub; Android keeps categories in a set.
			categories.Add(category);
			return this;
		}

		public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser).PutExtra(ExtraIntent, target).PutExtra(ExtraTitle, title);

		Intent Put(string name, object value)
		{
			extras.values[name] = value;
			return this;
		}

		public Intent PutExtra(string name, string value) => Put(name, value);

		public Intent PutExtra(string name, bool value) => Put(name, value);

		public Intent PutExtra(string name, int value) => Put(name, value);

		public Intent PutExtra(string name, string[] value) => Put(name, value);

		public Intent PutExtra(string name, IParcelable value) => Put(name, value);

		public Intent PutExtra(string name, Java.IO.ISerializable value) => Put(name, value);

		public Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value) => Put(name, new JavaList<IParcelable>(value));

		public bool HasExtra(string name) => extras.ContainsKey(name);

		/// <summary>
		/// Any extra is turned into its string here; Android gives null for an extra that is not a
		/// string.
		/// </summary>
		public string GetStringExtra(string name) => extras.Get<object>(name, null)?.ToString();

		public bool GetBooleanExtra(string name, bool defaultValue) => extras.Get(name, defaultValue);

		public string[] GetStringArrayExtra(string name) => extras.Get<string[]>(name, null);

		public IParcelable GetParcelableExtra(string name) => extras.Get<IParcelable>(name, null);

		public System.Collections.IList GetParcelableArrayListExtra(string name) => extras.Get<System.Collections.IList>(name, null);

		public Java.IO.ISerializable GetSerializableExtra(string name) => extras.Get<Java.IO.ISerializable>(name, null);

		public override string ToString() => "Intent { " + string.Join(" ", new[] { Action == null ? null : "act=" + Action, Data == null ? null : "dat=" + Data, Type == null ? null : "typ=" + Type,
			Component == null ? null : "cmp=" + Component.ClassName }.Where(s => s != null)) + (extras.values.Count > 0 ? " (has extras)" : "") + " }";
	}

	[Flags]
	public enum ActivityFlags
	{
		GrantReadUriPermission = 0x1,
		GrantWriteUriPermission = 0x2,
		NewTask = 0x10000000,
		ClearTop = 0x4000000,
		ClearTask = 0x8000,
	}
}
