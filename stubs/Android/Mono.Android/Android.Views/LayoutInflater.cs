// Stands in for Mono.Android's Android.Views.LayoutInflater: reads Resources/layout/*.xml into views and fragments.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Host;
using Android.Runtime;

namespace Android.Views
{
	[Register("android/view/LayoutInflater", DoNotGenerateAcw = true)]
	public class LayoutInflater : Java.Lang.Object
	{
		static Dictionary<string, Type> types;
		// Where a <fragment> goes when the inflater is a fragment's: its child fragment manager.
		internal readonly FragmentList fragments;

		internal LayoutInflater(Context context, FragmentList fragments)
		{
			Context = context;
			this.fragments = fragments;
		}

		public Context Context { get; }

		public static LayoutInflater From(Context context) => new LayoutInflater(context, null);

		public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var xml = AppResources.Xml(resource);
			if (xml.Name.LocalName == "merge")
			{
				AddChildren(xml, root);
				return root;
			}
			var view = Make(xml, root);
			if (root == null || !attachToRoot)
				return view;
			root.AddView(view);
			return root;
		}

		void AddChildren(XElement xml, ViewGroup parent)
		{
			foreach (var e in xml.Elements())
				if (Make(e, parent) is View child)
					parent.AddView(child);
		}

		// The view an element makes, with its children; not yet added to the parent (null for an included <merge>).
		View Make(XElement e, ViewGroup parent)
		{
			var a = new AttributeSet(e);
			var tag = e.Name.LocalName;
			if (tag == "include")
			{
				var xml = AppResources.Xml(a.Ref("layout"));
				if (xml.Name.LocalName == "merge")
				{
					AddChildren(xml, parent);
					return null;
				}
				var included = Make(xml, parent);
				included.ReadAttributes(new AttributeSet(new XElement(e.Name, e.Attributes().Where(x => x.Name.LocalName != "layout"))));
				return included;
			}
			if (tag == "fragment")
				return Fragment(a, parent);
			var view = Create(tag == "view" ? a["class"] : tag, Context, a);
			view.LayoutParameters = parent?.NewLayoutParams();
			if (view is ViewGroup group)
				AddChildren(e, group);
			JNIEnv.FinishInflate(view);
			return view;
		}

		// A <fragment class=...>: made and added to the fragment manager, its view in place of the element.
		View Fragment(AttributeSet a, ViewGroup parent)
		{
			var fragment = (IHostedFragment)Activator.CreateInstance(Type(a["class"] ?? a["name"]));
			var list = fragments ?? fragment.ManagerOf((Android.App.Activity)Context);
			fragment.Record.Id = a.Ref("id");
			fragment.Record.Tag = a["tag"];
			fragment.Record.InLayout = true;
			fragment.Record.Manager = list;
			list.Added.Add(fragment);
			fragment.MoveTo(Math.Max(2, list.State));
			var view = fragment.FragmentView;
			if (view.Id == -1)
				view.Id = fragment.Record.Id;
			view.LayoutParameters = parent?.NewLayoutParams();
			return view;
		}

		// A view of the class a tag names, made through its (Context, IAttributeSet) or (Context) constructor; a binding's view
		// with neither is the peer of a new Java object.
		internal static View Create(string name, Context context, AttributeSet attrs)
		{
			var type = Type(name);
			const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			var withAttrs = type.GetConstructor(any, null, new[] { typeof(Context), typeof(Android.Util.IAttributeSet) }, null);
			var view = (View)(withAttrs != null ? withAttrs.Invoke(new object[] { context, attrs })
				: type.GetConstructor(any, null, new[] { typeof(Context) }, null) != null ? Activator.CreateInstance(type, any, null, new object[] { context }, null)
				: Activator.CreateInstance(type, any, null, new object[] { JNIEnv.NewHandle(), JniHandleOwnership.TransferLocalRef }, null));
			if (attrs != null)
				view.ReadAttributes(attrs);
			return view;
		}

		// A plain name is a class of android.widget, android.view or android.webkit; a dotted one is a [Register] Java name or a C# name.
		static Type Type(string name)
		{
			for (int pass = 0; pass < 2; pass++)
			{
				if (types == null || pass == 1)
					types = Map();
				foreach (var key in name.Contains('.') ? new[] { name } : new[] { "android.widget." + name, "android.view." + name, "android.webkit." + name })
					if (types.TryGetValue(key, out var type))
						return type;
			}
			throw new InvalidOperationException("Binary XML: Error inflating class " + name);
		}

		static Dictionary<string, Type> Map()
		{
			var map = new Dictionary<string, Type>();
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try
				{
					all = assembly.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					all = e.Types.Where(t => t != null).ToArray();
				}
				foreach (var t in all.Where(t => typeof(Java.Lang.Object).IsAssignableFrom(t) && !t.IsAbstract && !t.Name.EndsWith("Invoker")))
				{
					var register = t.GetCustomAttribute<RegisterAttribute>(false)?.Name;
					foreach (var key in new[] { register?.Replace('/', '.').Replace('$', '.'), t.FullName.Replace('+', '.'), t.Namespace?.ToLowerInvariant() + "." + t.Name })
						if (key != null && !map.ContainsKey(key))
							map[key] = t;
				}
			}
			return map;
		}
	}
}
