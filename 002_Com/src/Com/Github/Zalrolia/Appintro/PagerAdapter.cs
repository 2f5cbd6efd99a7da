/*
 * Wraps the Java class com/github/zalrolia/appintro/PagerAdapter, a FragmentPagerAdapter subclass,
 * so C# code can build it and call its members. Calls from C# into Java look up JNI method IDs on
 * first use, keep them in static fields, and invoke them on the peer's Handle. Calls from Java
 * back into C# go the other way: they enter through the static n_ methods, whose delegates the
 * Get…Handler methods create once and return. Each n_ method finds the managed object for the
 * incoming Java reference and dispatches to the C# member, so C# overrides take effect.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;


namespace Com.Github.Zalrolia.Appintro {
	[global::Android.Runtime.Register ("com/github/zalrolia/appintro/PagerAdapter", DoNotGenerateAcw=true)]
	public partial class PagerAdapter : global::Android.Support.V4.App.FragmentPagerAdapter {
	
		/// <summary>
		/// Holds the Java class reference that FindClass fills in on the first read of class_ref.
		/// Every instance and every method lookup in this class shares it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/github/zalrolia/appintro/PagerAdapter", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell each member whether it is running on exactly this
		/// type or on a C# subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PagerAdapter); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer decides whether this peer
		/// takes ownership of javaReference.
		/// </summary>
		protected PagerAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Landroid_support_v4_app_FragmentManager_Ljava_util_List_;
		[Register (".ctor", "(Landroid/support/v4/app/FragmentManager;Ljava/util/List;)V", "")]
		public PagerAdapter (global::Android.Support.V4.App.FragmentManager p0, IList<global::Android.Support.V4.App.Fragment> p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached to this peer, no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			// The list becomes a local JNI reference that the finally block deletes, so it is
			// released on both return paths.
			IntPtr native_p1 = global::Android.Runtime.JavaList<global::Android.Support.V4.App.Fragment>.ToLocalJniHandle (p1);
			try {
				// For a C# subclass, the Java object is created from the subclass's own type. The
				// handle is attached between the Start and Finish steps, so the peer is linked
				// before the Java constructor finishes.
				if (GetType () != typeof (PagerAdapter)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/support/v4/app/FragmentManager;Ljava/util/List;)V", new JValue (p0), new JValue (native_p1)),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/support/v4/app/FragmentManager;Ljava/util/List;)V", new JValue (p0), new JValue (native_p1));
					return;
				}

				// The constructor ID is looked up once and reused for every later construction of
				// this exact type.
				if (id_ctor_Landroid_support_v4_app_FragmentManager_Ljava_util_List_ == IntPtr.Zero)
					id_ctor_Landroid_support_v4_app_FragmentManager_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/support/v4/app/FragmentManager;Ljava/util/List;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_support_v4_app_FragmentManager_Ljava_util_List_, new JValue (p0), new JValue (native_p1)),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_support_v4_app_FragmentManager_Ljava_util_List_, new JValue (p0), new JValue (native_p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// When this object is exactly PagerAdapter, the call is virtual. For a subclass, the call
		/// is nonvirtual on ThresholdClass. For example, if a subclass overrides Count and calls
		/// base.Count, the base call reaches the Java getCount directly instead of coming back
		/// through n_GetCount into the override and looping.
		/// </summary>
		public override int Count {
			[Register ("getCount", "()I", "GetGetCountHandler")]
			get {
				if (id_getCount == IntPtr.Zero)
					id_getCount = JNIEnv.GetMethodID (class_ref, "getCount", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getCount);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCount", "()I"));
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate is created on the first request and cached in cb_getCount, so every later
		/// request returns the same instance.
		/// </summary>
		static Delegate GetGetCountHandler ()
		{
			if (cb_getCount == null)
				cb_getCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCount);
			return cb_getCount;
		}

		/// <summary>
		/// The Java object is looked up with DoNotTransfer because the callback does not own
		/// native__this.
		/// </summary>
		static int n_GetCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.PagerAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.PagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Count;
		}
#pragma warning restore 0169

		public virtual IList<global::Android.Support.V4.App.Fragment> Fragments {
			[Register ("getFragments", "()Ljava/util/List;", "GetGetFragmentsHandler")]
			get {
				if (id_getFragments == IntPtr.Zero)
					id_getFragments = JNIEnv.GetMethodID (class_ref, "getFragments", "()Ljava/util/List;");
				try {
					// TransferLocalRef gives the returned local reference to the JavaList wrapper,
					// which then owns its release.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Android.Support.V4.App.Fragment>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getFragments), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Android.Support.V4.App.Fragment>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFragments", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate GetGetFragmentsHandler ()
		{
			if (cb_getFragments == null)
				cb_getFragments = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFragments);
			return cb_getFragments;
		}

		static IntPtr n_GetFragments (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.PagerAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.PagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed list, which may be an override's result, is turned back into a local
			// reference that Java receives as the return value.
			return global::Android.Runtime.JavaList<global::Android.Support.V4.App.Fragment>.ToLocalJniHandle (__this.Fragments);
		}
#pragma warning restore 0169

		/// <summary>
		/// This works the same as Fragments, but the result is wrapped as a JavaCollection rather
		/// than a list.
		/// </summary>
		public virtual ICollection<global::Android.Support.V4.App.Fragment> RetainedFragments {
			[Register ("getRetainedFragments", "()Ljava/util/Collection;", "GetGetRetainedFragmentsHandler")]
			get {
				if (id_getRetainedFragments == IntPtr.Zero)
					id_getRetainedFragments = JNIEnv.GetMethodID (class_ref, "getRetainedFragments", "()Ljava/util/Collection;");
				try {
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaCollection<global::Android.Support.V4.App.Fragment>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getRetainedFragments), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaCollection<global::Android.Support.V4.App.Fragment>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRetainedFragments", "()Ljava/util/Collection;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate GetGetRetainedFragmentsHandler ()
		{
			if (cb_getRetainedFragments == null)
				cb_getRetainedFragments = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRetainedFragments);
			return cb_getRetainedFragments;
		}

		static IntPtr n_GetRetainedFragments (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.PagerAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.PagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaCollection<global::Android.Support.V4.App.Fragment>.ToLocalJniHandle (__this.RetainedFragments);
		}
#pragma warning restore 0169

		/// <summary>
		/// These static caches start as null or zero and are filled lazily on first use; a zero ID
		/// means the method has not yet been looked up.
		/// </summary>
		static Delegate cb_getCount;
		static IntPtr id_getCount;
		static Delegate cb_getFragments;
		static IntPtr id_getFragments;
		static Delegate cb_getRetainedFragments;
		static IntPtr id_getRetainedFragments;
		static Delegate cb_getItem_I;
		static IntPtr id_getItem_I;
		/// <summary>
		/// The int p0 is passed to Java as a JValue, and the returned reference is wrapped by
		/// GetObject, which takes ownership of it.
		/// </summary>
		[Register ("getItem", "(I)Landroid/support/v4/app/Fragment;", "GetGetItem_IHandler")]
		public override global::Android.Support.V4.App.Fragment GetItem (int p0)
		{
			if (id_getItem_I == IntPtr.Zero)
				id_getItem_I = JNIEnv.GetMethodID (class_ref, "getItem", "(I)Landroid/support/v4/app/Fragment;");
			try {
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Support.V4.App.Fragment> (JNIEnv.CallObjectMethod  (Handle, id_getItem_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Support.V4.App.Fragment> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getItem", "(I)Landroid/support/v4/app/Fragment;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetGetItem_IHandler ()
		{
			if (cb_getItem_I == null)
				cb_getItem_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetItem_I);
			return cb_getItem_I;
		}

		static IntPtr n_GetItem_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Github.Zalrolia.Appintro.PagerAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.PagerAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Fragment returned by a possible C# override is converted into a local reference
			// for the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.GetItem (p0));
		}
#pragma warning restore 0169

	}
}
