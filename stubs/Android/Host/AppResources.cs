// Part of the device: the app's resources, name <-> id from its Resource class and values from the Resources/ folder in its build output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Android.Host
{
	public static class AppResources
	{
		public static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

		// "@kind/name" kinds and the Resource class nested class that holds them.
		static readonly Dictionary<string, string> classes = new Dictionary<string, string>
		{
			["id"] = "Id", ["string"] = "String", ["drawable"] = "Drawable", ["color"] = "Color", ["layout"] = "Layout", ["menu"] = "Menu",
			["anim"] = "Animation", ["xml"] = "Xml", ["array"] = "Array", ["style"] = "Style", ["mipmap"] = "Mipmap", ["dimen"] = "Dimension",
			["bool"] = "Boolean", ["integer"] = "Integer",
		};
		static readonly Dictionary<string, int> ids = new Dictionary<string, int>(StringComparer.Ordinal);
		static readonly Dictionary<int, (string kind, string name)> names = new Dictionary<int, (string, string)>();
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static int synthetic = 0x7e000000;

		public static string Folder { get; private set; }

		public static string Package { get; private set; }

		internal static void Load(Assembly app)
		{
			var resource = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
			Package = resource?.Namespace ?? app.GetName().Name;
			Add(resource, "");
			Add(typeof(Android.Resource), "android:");
			Folder = Path.Combine(Path.GetDirectoryName(app.Location), "Resources");
			foreach (var file in Files("values"))
				foreach (var e in XDocument.Load(file).Root.Elements())
				{
					var name = (string)e.Attribute("name");
					var kind = e.Name.LocalName switch { "string-array" or "integer-array" => "array", "item" => (string)e.Attribute("type"), var k => k };
					if (name != null && kind != null)
						values[kind + "/" + name] = kind == "array" ? e.Elements("item").Select(i => i.Value).ToArray() : e.Value.Trim();
				}
		}

		static void Add(Type resource, string prefix)
		{
			foreach (var pair in classes)
				foreach (var field in resource?.GetNestedType(pair.Value)?.GetFields(BindingFlags.Public | BindingFlags.Static) ?? new FieldInfo[0])
					if (field.FieldType == typeof(int))
					{
						int id = (int)field.GetValue(null);
						var name = prefix == "" ? field.Name : prefix + char.ToLowerInvariant(field.Name[0]) + field.Name.Substring(1);
						ids[pair.Key + "/" + name] = id;
						names[id] = (pair.Key, name);
					}
		}

		// The id of "kind/name"; an id the Resource class lacks (one only a layout names) gets a new one.
		public static int Id(string kind, string name)
		{
			lock (ids)
			{
				if (!ids.TryGetValue(kind + "/" + name, out int id))
				{
					id = ++synthetic;
					ids[kind + "/" + name] = id;
					names[id] = (kind, name);
				}
				return id;
			}
		}

		public static string Name(int id)
		{
			lock (ids)
				return names.TryGetValue(id, out var n) ? n.name : null;
		}

		public static string Kind(int id)
		{
			lock (ids)
				return names.TryGetValue(id, out var n) ? n.kind : null;
		}

		// The id a reference such as "@+id/name", "@string/name" or "@android:id/home" names, 0 for anything else.
		public static int Ref(string reference)
		{
			var m = Regex.Match(reference ?? "", @"^@\+?(android:)?(\w+)/(.+)$");
			return m.Success ? Id(m.Groups[2].Value, m.Groups[1].Value + m.Groups[3].Value) : 0;
		}

		public static object Value(int id)
		{
			var key = Kind(id) + "/" + Name(id);
			if (!values.TryGetValue(key, out var value))
				throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x") + " (" + key + ")");
			return value is string s && s.StartsWith("@") ? Value(Ref(s)) : value is string[] items ? items.Select(Text).ToArray() : value;
		}

		public static string String(int id) => Text((string)Value(id));

		// A text attribute or string value: a reference is looked up, escapes are read.
		public static string Text(string text)
		{
			if (text == null)
				return null;
			// A reference to an @android: resource is kept here as plain text, while Android
			// resolves it to the framework's value.
			if (text.StartsWith("@") && !text.StartsWith("@android:"))
				return String(Ref(text));
			text = text.Trim();
			if (text.Length > 1 && text[0] == '"' && text[text.Length - 1] == '"')
				text = text.Substring(1, text.Length - 2);
			return Regex.Replace(text, @"\\(u[0-9a-fA-F]{4}|.)", m => m.Groups[1].Value switch
			{
				"n" => "\n", "t" => "\t", var u when u.Length == 5 => ((char)Convert.ToInt32(u.Substring(1), 16)).ToString(), var c => c,
			});
		}

		public static int Color(int id)
		{
			var text = (string)Value(id);
			var hex = text.TrimStart('#');
			if (hex.Length <= 4)
				hex = string.Concat(hex.Select(c => new string(c, 2)));
			if (hex.Length == 6)
				hex = "ff" + hex;
			return (int)Convert.ToUInt32(hex, 16);
		}

		public static IEnumerable<string> Files(string folder)
		{
			var dir = Path.Combine(Folder ?? "", folder);
			return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.xml").OrderBy(f => f) : Enumerable.Empty<string>();
		}

		// The XML file of a layout, menu or xml resource (file names keep the code's case; matched without it).
		public static XElement Xml(int id)
		{
			var folder = Kind(id);
			var file = Files(folder).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), Name(id), StringComparison.OrdinalIgnoreCase));
			if (file == null)
				throw new Android.Content.Res.Resources.NotFoundException("File res/" + folder + "/" + Name(id) + ".xml not found");
			return XDocument.Load(file).Root;
		}
	}
}
