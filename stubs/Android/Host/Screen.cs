// Part of the device: the screen as text, and input (tap, type, back, up, menu) as the device and the tests give it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
	public static partial class Phone
	{
		// The foreground activity's title, options menu and shown views (id name, type, text; list rows numbered), then what shows over it.
		public static string Screen()
		{
			var a = Foreground;
			var text = new StringBuilder();
			if (a == null)
				return "(no activity: the app is closed)\n";
			text.AppendLine(a.GetType().Name + " \"" + a.Title + "\"");
			if (MenuItems().Count > 0)
				text.AppendLine("  menu: " + string.Join(", ", MenuItems().Select(i => AppResources.Name(i.ItemId) + " \"" + ((MenuItem)i).Title + "\"")));
			foreach (var view in a.content.Children)
				Dump(view, 1, text);
			foreach (var overlay in Overlay.Shown)
			{
				text.AppendLine("[" + overlay.Kind + "]");
				Dump(overlay.View, 1, text);
			}
			if (Pending != null)
				text.AppendLine("[waiting for another app] " + Pending);
			return text.ToString();
		}

		static void Dump(View view, int depth, StringBuilder text)
		{
			if (view.Visibility != ViewStates.Visible)
				return;
			var name = AppResources.Name(view.Id);
			var about = view.Describe();
			bool line = name != null || about != null;
			if (line)
				text.Append(' ', 2 * depth).Append(name ?? "-").Append(' ').Append(view.GetType().Name).Append(about).Append(view.Enabled ? "" : " [disabled]").AppendLine();
			var rows = view.Rows;
			if (rows != null)
				for (int i = 0; i < rows.Count; i++)
				{
					text.Append(' ', 2 * depth + 2).Append('#').Append(i).AppendLine();
					Dump(rows[i], depth + 2, text);
				}
			else
				foreach (var child in view.Children)
					Dump(child, line ? depth + 1 : depth, text);
		}

		static IEnumerable<View> Roots()
		{
			foreach (var overlay in Overlay.Shown.Reverse())
				yield return overlay.View;
			if (Foreground != null)
				yield return Foreground.content;
		}

		static View Find(View view, int id, bool shown)
		{
			if (shown && view.Visibility != ViewStates.Visible)
				return null;
			if (view.Id == id)
				return view;
			foreach (var child in view.Rows ?? view.Children.ToList())
				if (Find(child, id, shown) is View found)
					return found;
			return null;
		}

		// The view with that id name: a shown one first (over the activity first), else a hidden one; else a shown one with that text.
		public static View Find(string idName)
		{
			int id = AppResources.Id("id", idName);
			return Roots().Select(r => Find(r, id, true)).FirstOrDefault(v => v != null) ?? Roots().Select(r => Find(r, id, false)).FirstOrDefault(v => v != null) ??
				Roots().Select(r => FindText(r, idName)).FirstOrDefault(v => v != null);
		}

		static View Shown(string idName)
		{
			var view = Find(idName);
			if (view == null || !view.Enabled)
				throw new InvalidOperationException(idName + (view == null ? " is not on the screen" : " is disabled"));
			return view;
		}

		public static void Tap(string idName)
		{
			UiThread.Enter();
			Touch(Shown(idName));
			UiThread.Idle();
		}

		// Taps row n of a list, or the view with that id name inside the row.
		public static void Tap(string listIdName, int row, string idName = null)
		{
			UiThread.Enter();
			var list = Shown(listIdName);
			var rows = list.Rows ?? throw new InvalidOperationException(listIdName + " is no list");
			if (row < 0 || row >= rows.Count)
				throw new InvalidOperationException(listIdName + " has no row " + row);
			var target = idName == null ? rows[row] : Find(rows[row], AppResources.Id("id", idName), true) ?? throw new InvalidOperationException(idName + " is not in row " + row);
			Touch(target);
			UiThread.Idle();
		}

		public static void Type(string idName, string text)
		{
			UiThread.Enter();
			var field = Shown(idName);
			((field as TextView) ?? field.Children.OfType<EditText>().FirstOrDefault() ?? throw new InvalidOperationException(idName + " takes no text")).Text = text;
			UiThread.Idle();
		}

		public static void Back()
		{
			UiThread.Enter();
			var overlay = Overlay.Shown.LastOrDefault(o => o.Back != null);
			if (overlay != null)
				overlay.Back();
			else
				Foreground?.OnBackPressed();
			UiThread.Idle();
		}

		// The home/up button of the action bar.
		public static void Up()
		{
			UiThread.Enter();
			Foreground?.OnOptionsItemSelected(new MenuItem(Android.Resource.Id.Home, null));
			UiThread.Idle();
		}

		// The foreground activity's options menu, its visible items.
		public static IList<IMenuItem> MenuItems() => ((Menu)Foreground?.optionsMenu)?.items.Where(i => i.IsVisible).Cast<IMenuItem>().ToList() ?? new List<IMenuItem>();

		public static void Menu(string idName)
		{
			UiThread.Enter();
			var item = MenuItems().FirstOrDefault(i => AppResources.Name(i.ItemId) == idName) ?? throw new InvalidOperationException(idName + " is not in the menu");
			Foreground.OnOptionsItemSelected(item);
			UiThread.Idle();
		}

		// The Java side of a binding calls its Java method `name`: on the foreground activity if it has it, else on the
		// newest object that does; through the C# method registered for it. Java objects go as their handles; a method
		// with that many arguments first, else one with more, the arguments not given going as null.
		public static void CallJava(string name, params object[] args)
		{
			UiThread.Enter();
			if (!CallJava(Java.Lang.Object.Peers().Prepend(Foreground), name, args))
				throw new InvalidOperationException("No object has the Java method " + name);
			UiThread.Idle();
		}

		// The first of the targets that has the Java method gets the call.
		internal static bool CallJava(IEnumerable<Java.Lang.Object> targets, string name, params object[] args)
		{
			foreach (bool more in new[] { false, true })
			foreach (var target in targets.Where(o => o != null))
				foreach (var type in Ancestors(target.GetType()))
					foreach (var member in type.GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					{
						var register = (member as PropertyInfo)?.GetMethod?.GetCustomAttribute<RegisterAttribute>(false) ?? member.GetCustomAttribute<RegisterAttribute>(false);
						if (register?.Name != name || string.IsNullOrEmpty(register.Connector) || !(member is MethodInfo || member is PropertyInfo))
							continue;
						var parts = register.Connector.Split(':');
						var owner = parts.Length > 1 ? FindType(parts[1].Split(',')[0].Replace('/', '+')) : type;
						var handler = (Delegate)owner.GetMethod(parts[0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
						int missing = handler.Method.GetParameters().Length - args.Length - 2;
						if (more ? missing <= 0 : missing != 0)
							continue;
						handler.DynamicInvoke(new object[] { IntPtr.Zero, target.Handle }.Concat(args.Select(a => a is IJavaObject j ? j.Handle : a ?? IntPtr.Zero))
							.Concat(Enumerable.Repeat((object)IntPtr.Zero, missing)).ToArray());
						return true;
					}
			return false;
		}

		static IEnumerable<Type> Ancestors(Type type)
		{
			for (var t = type; t != null; t = t.BaseType)
				yield return t;
			foreach (var i in type.GetInterfaces())
				yield return i;
		}

		static Type FindType(string fullName) => AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).First(t => t != null);
	}
}
