using System;
using Android.Runtime;


namespace Java.Interop {
	/// <summary>
	/// This class contains all registered types into the system.  
	/// </summary>
	internal class __TypeRegistrations {
	
		/// <summary>
		/// Registration method that has a reference to all the used Java classes.
		/// These are formated to mimic the Java file location required by JNI.
		/// </summary>
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages(new string[]
			{
			},
			new global::System.Converter<string, global::System.Type> [] {
			});
		}
	
		/// <summary>
		/// Returns null when javaType has no entry in mappings; otherwise resolves the mapped type
		/// by name.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			string type = TypeManager.LookupTypeMapping (mappings, javaType);
			if (type == null)
				return null;
	
			return Type.GetType (type);
		}
	}
}
