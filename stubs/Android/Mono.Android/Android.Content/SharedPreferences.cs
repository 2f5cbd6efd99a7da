// Stands in for Mono.Android's Android.Content.ISharedPreferences and its editor: values kept in an XML file (Android's format) in the device's folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Content
{
	[Register("android/content/SharedPreferences", DoNotGenerateAcw = true)]
	public interface ISharedPreferences : IJavaObject
	{
		bool GetBoolean(string key, bool defValue);

		string GetString(string key, string defValue);

		int GetInt(string key, int defValue);

		long GetLong(string key, long defValue);

		float GetFloat(string key, float defValue);

		ISharedPreferencesEditor Edit();
	}

	[Register("android/content/SharedPreferences$Editor", DoNotGenerateAcw = true)]
	public interface ISharedPreferencesEditor : IJavaObject
	{
		ISharedPreferencesEditor PutBoolean(string key, bool value);

		ISharedPreferencesEditor PutString(string key, string value);

		ISharedPreferencesEditor PutInt(string key, int value);

		ISharedPreferencesEditor PutLong(string key, long value);

		ISharedPreferencesEditor PutFloat(string key, float value);

		ISharedPreferencesEditor Clear();

		bool Commit();
	}

	// One per file, as on Android; a commit writes the file.
	internal class PreferencesFile : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, PreferencesFile> files = new Dictionary<string, PreferencesFile>();
		readonly string path;
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		PreferencesFile(string path)
		{
			this.path = path;
			if (File.Exists(path))
				foreach (var e in XDocument.Load(path).Root.Elements())
					values[(string)e.Attribute("name")] = e.Name.LocalName switch
					{
						"boolean" => (bool)e.Attribute("value"),
						"int" => (int)e.Attribute("value"),
						"long" => (long)e.Attribute("value"),
						"float" => (float)e.Attribute("value"),
						_ => e.Value,
					};
		}

		internal static PreferencesFile Get(string path)
		{
			lock (files)
				return files.TryGetValue(path, out var prefs) ? prefs : files[path] = new PreferencesFile(path);
		}

		// The device forgets what it read when the app ends.
		internal static void Clear()
		{
			lock (files)
				files.Clear();
		}

		/// <summary>
		/// A stored value of another type than the one asked for gives the default here, where
		/// Android's getters throw ClassCastException for it.
		/// </summary>
		T Get<T>(string key, T defValue)
		{
			lock (values)
				return values.TryGetValue(key, out var value) && value is T t ? t : defValue;
		}

		public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

		public string GetString(string key, string defValue) => Get(key, defValue);

		public int GetInt(string key, int defValue) => Get(key, defValue);

		public long GetLong(string key, long defValue) => Get(key, defValue);

		public float GetFloat(string key, float defValue) => Get(key, defValue);

		public ISharedPreferencesEditor Edit() => new Editor(this);

		class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly PreferencesFile prefs;
			readonly Dictionary<string, object> changes = new Dictionary<string, object>();
			bool clear;

			internal Editor(PreferencesFile prefs)
			{
				this.prefs = prefs;
			}

			ISharedPreferencesEditor Put(string key, object value)
			{
				changes[key] = value;
				return this;
			}

			public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

			public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

			public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

			public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);

			public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);

			public ISharedPreferencesEditor Clear()
			{
				clear = true;
				return this;
			}

			// The clear goes first, then the changes (a null string removes its key).
			public bool Commit()
			{
				lock (prefs.values)
				{
					if (clear)
						prefs.values.Clear();
					foreach (var change in changes)
						if (change.Value == null)
							prefs.values.Remove(change.Key);
						else
							prefs.values[change.Key] = change.Value;
					Directory.CreateDirectory(Path.GetDirectoryName(prefs.path));
					// One write at a time (a task the ended app left running may still commit through the file it read).
					lock (files)
					{
						new XElement("map", prefs.values.Select(v => v.Value is string s ? new XElement("string", new XAttribute("name", v.Key), s) :
							new XElement(v.Value switch { bool => "boolean", int => "int", long => "long", _ => "float" }, new XAttribute("name", v.Key), new XAttribute("value", v.Value)))).Save(prefs.path + ".new");
						File.Move(prefs.path + ".new", prefs.path, true);
					}
				}
				// A failed write throws here instead of giving the false that Android's commit
				// returns for it.
				return true;
			}
		}
	}
}
