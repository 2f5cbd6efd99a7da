// Stands in for Mono.Android's Java.Interop.TypeManager and EventHelper.
using System;
using Android.Runtime;

namespace Java.Interop
{
	public static class TypeManager
	{
		/// <summary>
		/// This stub registers nothing, unlike Mono.Android, which keeps the lookups to map Java
		/// package type names to managed types.
		/// </summary>
		public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
		{
		}

		// Mappings are "java/name:Managed.Type, Assembly".
		public static string LookupTypeMapping(string[] mappings, string javaType)
		{
			foreach (var mapping in mappings)
				if (mapping.StartsWith(javaType + ":", StringComparison.Ordinal))
					return mapping.Substring(javaType.Length + 1);
			return null;
		}
	}

	public static class EventHelper
	{
		public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
			where TImplementor : Java.Lang.Object, TInterface
		{
			var impl = implementor?.Target as TImplementor;
			if (impl == null)
			{
				impl = creator();
				implementor = new WeakReference(impl, true);
				setListener(impl);
			}
			add(impl);
		}

		public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
			where TImplementor : Java.Lang.Object, TInterface
		{
			var impl = implementor?.Target as TImplementor;
			if (impl == null)
				return;
			remove(impl);
			if (empty(impl))
			{
				unsetListener(impl);
				implementor = null;
				impl.Dispose();
			}
		}
	}
}
