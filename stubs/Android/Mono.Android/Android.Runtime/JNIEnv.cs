// Stands in for Mono.Android's Android.Runtime.JNIEnv: no Java VM, so a call returns the default of its type
// and a call returning a Java object returns a fresh handle; a call to a method of a Java class that a stand-in here does
// (JavaClasses) runs it and returns its result.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace Android.Runtime
{
	public static class JNIEnv
	{
		static long lastHandle;

		internal static IntPtr NewHandle() => new IntPtr(Interlocked.Increment(ref lastHandle));

		// The Java classes of outside libraries that a stand-in here does, by name: (this, method name, arguments) to the result.
		static readonly Dictionary<string, Func<IntPtr, string, JValue[], object>> JavaClasses = new Dictionary<string, Func<IntPtr, string, JValue[], object>>
		{
			["com/github/zalrolia/appintro/AppIntro"] = Host.AppIntro.Call,
			["com/github/syvitor/fabtoolbar/widget/FABToolbarLayout"] = Host.FabToolbar.Call,
			["com/github/tormelix/showcaseview/ShowcaseView"] = Host.Showcase.Call,
			["com/github/tormelix/showcaseview/ShowcaseView$Builder"] = Host.Showcase.Builder,
		};

		static readonly Dictionary<IntPtr, string> classes = new Dictionary<IntPtr, string>();

		static IntPtr Named(IntPtr kls, string classname)
		{
			lock (classes)
				classes[kls] = classname;
			return kls;
		}

		/// <summary>
		/// Any class name gets a fresh handle here, and each call gets a new one, where
		/// Mono.Android throws for a class the Java VM does not have.
		/// </summary>
		public static IntPtr FindClass(string classname) => Named(NewHandle(), classname);

		public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = Named(NewHandle(), classname);
			return cachedJniClassHandle;
		}

		static readonly Dictionary<IntPtr, (Func<IntPtr, string, JValue[], object> java, string name)> methods = new Dictionary<IntPtr, (Func<IntPtr, string, JValue[], object>, string)>();

		/// <summary>
		/// Any name and signature get an id here, where Mono.Android throws NoSuchMethodError for a
		/// method the class lacks; only ids for classes in JavaClasses lead anywhere.
		/// </summary>
		public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
		{
			var id = NewHandle();
			lock (classes)
				if (classes.TryGetValue(kls, out var classname) && JavaClasses.TryGetValue(classname, out var java))
					methods[id] = (java, name);
			return id;
		}

		static object CallJava(IntPtr jobject, IntPtr jmethod, JValue[] parms)
		{
			(Func<IntPtr, string, JValue[], object> java, string name) method;
			lock (classes)
				methods.TryGetValue(jmethod, out method);
			return method.java?.Invoke(jobject, method.name, parms);
		}

		// The inflater tells the Java side of a view that its children are in place.
		internal static void FinishInflate(Java.Lang.Object view)
		{
			if (JavaClasses.TryGetValue(view.GetType().GetCustomAttribute<RegisterAttribute>(false)?.Name ?? "", out var java))
				java(view.Handle, "onFinishInflate", null);
		}

		public static IntPtr GetFieldID(IntPtr kls, string name, string signature) => NewHandle();

		public static IntPtr GetObjectClass(IntPtr jobject) => NewHandle();

		/// <summary>
		/// Gives true for any pair in this stub, where Mono.Android asks the Java VM.
		/// </summary>
		public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => true;

		/// <summary>
		/// Gives the full C# type name of the handle's peer, where Mono.Android gives the Java
		/// class name.
		/// </summary>
		public static string GetClassNameFromInstance(IntPtr jobject) => Java.Lang.Object.GetObject<Java.Lang.Object>(jobject, JniHandleOwnership.DoNotTransfer)?.GetType().FullName;

		public static IntPtr NewGlobalRef(IntPtr jobject) => jobject;

		public static void DeleteGlobalRef(IntPtr jobject)
		{
		}

		public static void DeleteLocalRef(IntPtr jobject)
		{
		}

		public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

		public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters) => NewHandle();

		public static IntPtr StartCreateInstance(IntPtr jniClass, IntPtr constructorId, params JValue[] constructorParameters) => NewHandle();

		public static IntPtr StartCreateInstance(string jniClassName, string jniCtorSignature, params JValue[] constructorParameters) => NewHandle();

		public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
		{
		}

		public static void FinishCreateInstance(IntPtr instance, IntPtr jniClass, IntPtr constructorId, params JValue[] constructorParameters)
		{
		}

		public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => CallJava(jobject, jmethod, parms);

		public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => CallJava(jobject, jmethod, parms) is true;

		public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => 0;

		public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => CallJava(jobject, jmethod, parms) is IntPtr result ? result : NewHandle();

		public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => CallJava(jobject, jmethod, parms);

		public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => CallJava(jobject, jmethod, parms) is true;

		public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => 0;

		public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => NewHandle();

		public static IntPtr GetObjectField(IntPtr jobject, IntPtr jfieldID) => NewHandle();

		public static bool GetBooleanField(IntPtr jobject, IntPtr jfieldID) => false;

		public static int GetIntField(IntPtr jobject, IntPtr jfieldID) => 0;

		public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val)
		{
		}

		public static void SetField(IntPtr jobject, IntPtr jfieldID, bool val)
		{
		}

		public static void SetField(IntPtr jobject, IntPtr jfieldID, int val)
		{
		}

		// A Java string made here keeps its text, so GetString reads it back; any other handle reads as null.
		public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : new Java.Lang.String(text).Handle;

		public static string GetString(IntPtr value, JniHandleOwnership transfer) =>
			(Java.Lang.Object.GetObject<Java.Lang.Object>(value, JniHandleOwnership.DoNotTransfer) as Java.Lang.String)?.ToString();

		public static IntPtr NewArray(string[] array) => array == null ? IntPtr.Zero : NewHandle();

		/// <summary>
		/// Gives null for any handle here, where Mono.Android copies the Java array's elements into
		/// a managed array.
		/// </summary>
		public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) => null;

		public static void CopyArray(string[] src, IntPtr dest)
		{
		}

		public static void CopyArray(IntPtr src, string[] dest)
		{
		}
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// Returns the delegate itself, where Mono.Android wraps it so that exceptions thrown
		/// through it are passed on to AndroidEnvironment.
		/// </summary>
		public static Delegate CreateDelegate(Delegate dlg) => dlg;
	}

	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	public struct JValue
	{
		readonly long value;

		public JValue(bool value) => this.value = value ? 1 : 0;

		public JValue(int value) => this.value = value;

		public JValue(IntPtr value) => this.value = (long)value;

		public JValue(IJavaObject value) => this.value = (long)(value == null ? IntPtr.Zero : value.Handle);

		internal IntPtr Handle => new IntPtr(value);
	}

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}
}
