/*
 * Exposes a Java RelativeLayout subclass to managed code by forwarding each member over JNI. Every
 * member shares class_ref, resolves its Java method ID once and caches it in a static field, then
 * calls into Java. Each member also has a static n_ callback, reached through a lazily built
 * delegate named in its Register attribute, so that Java calls land on the managed object and any
 * managed override. Each forwarding call checks GetType against ThresholdType to choose between a
 * virtual call and a nonvirtual one.
 */
using System;
using Android.Runtime;

namespace Com.Github.Syvitor.Fabtoolbar.Widget {
	[global::Android.Runtime.Register ("com/github/syvitor/fabtoolbar/widget/FABToolbarLayout", DoNotGenerateAcw=true)]
	public class FABToolbarLayout : global::Android.Widget.RelativeLayout {
		/// <summary>
		/// Shared by every instance; holds the Java class handle that class_ref resolves on first
		/// use.
		/// </summary>
		internal new static System.IntPtr java_class_handle;

		/// <summary>
		/// Wraps an existing Java object; transfer says how ownership of javaReference's handle is
		/// taken.
		/// </summary>
		protected FABToolbarLayout (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		internal static IntPtr class_ref {
			get {
				// The field is passed by ref so the resolved handle can be kept in it across
				// calls.
				return JNIEnv.FindClass ("com/github/syvitor/fabtoolbar/widget/FABToolbarLayout", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType are what the dispatch checks below compare against.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FABToolbarLayout); }
		}

		static Delegate cb_isFabDrawableAnimationEnabled;

		/// <summary>
		/// Built on first request and reused; the Register attribute on the getter names this
		/// handler so Java's isFabDrawableAnimationEnabled can be routed to
		/// n_IsFabDrawableAnimationEnabled.
		/// </summary>
		static Delegate GetIsFabDrawableAnimationEnabledHandler ()
		{
			if (cb_isFabDrawableAnimationEnabled == null)
				cb_isFabDrawableAnimationEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFabDrawableAnimationEnabled);
			return cb_isFabDrawableAnimationEnabled;
		}

		static bool n_IsFabDrawableAnimationEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: the reference belongs to the Java caller, so looking up the wrapper
			// does not take ownership of it.
			FABToolbarLayout __this = global::Java.Lang.Object.GetObject<FABToolbarLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FabDrawableAnimationEnabled;
		}

		static Delegate cb_setFabDrawableAnimationEnabled_Z;

		static Delegate GetSetFabDrawableAnimationEnabled_ZHandler ()
		{
			if (cb_setFabDrawableAnimationEnabled_Z == null)
				cb_setFabDrawableAnimationEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetFabDrawableAnimationEnabled_Z);
			return cb_setFabDrawableAnimationEnabled_Z;
		}

		static void n_SetFabDrawableAnimationEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			FABToolbarLayout __this = global::Java.Lang.Object.GetObject<FABToolbarLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual property, so a managed override of the setter receives the
			// value Java passed.
			__this.FabDrawableAnimationEnabled = p0;
		}


		static IntPtr id_isFabDrawableAnimationEnabled;
		static IntPtr id_setFabDrawableAnimationEnabled_Z;
		public virtual bool FabDrawableAnimationEnabled {
			[Register ("isFabDrawableAnimationEnabled", "()Z", "GetIsFabDrawableAnimationEnabledHandler")]
			get {
				// The method ID is looked up against class_ref once, then reused from the static
				// field.
				if (id_isFabDrawableAnimationEnabled == IntPtr.Zero)
					id_isFabDrawableAnimationEnabled = JNIEnv.GetMethodID (class_ref, "isFabDrawableAnimationEnabled", "()Z");
				try {

					// An exact FABToolbarLayout makes a normal virtual call. For a managed
					// subclass, the call is made nonvirtually on ThresholdClass so the Java body
					// runs instead of dispatching back into a managed override. For example, a
					// subclass override that reads base.FabDrawableAnimationEnabled takes the else
					// branch rather than recursing.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isFabDrawableAnimationEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isFabDrawableAnimationEnabled", "()Z"));
				} finally {
				}
			}
			[Register ("setFabDrawableAnimationEnabled", "(Z)V", "GetSetFabDrawableAnimationEnabled_ZHandler")]
			set {
				if (id_setFabDrawableAnimationEnabled_Z == IntPtr.Zero)
					id_setFabDrawableAnimationEnabled_Z = JNIEnv.GetMethodID (class_ref, "setFabDrawableAnimationEnabled", "(Z)V");
				try {

					// Same dispatch rule as the getter; the bool is wrapped in a JValue to match
					// the "(Z)V" signature.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setFabDrawableAnimationEnabled_Z, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFabDrawableAnimationEnabled", "(Z)V"), new JValue (value));
				} finally {
				}
			}
		}

		static Delegate cb_isFab;

		static Delegate GetIsFabHandler ()
		{
			if (cb_isFab == null)
				cb_isFab = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFab);
			return cb_isFab;
		}

		static bool n_IsFab (IntPtr jnienv, IntPtr native__this)
		{
			FABToolbarLayout __this = global::Java.Lang.Object.GetObject<FABToolbarLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsFab;
		}

		static IntPtr id_isFab;
		/// <summary>
		/// Read-only: only isFab is registered, with no matching setter.
		/// </summary>
		public virtual bool IsFab {
			[Register ("isFab", "()Z", "GetIsFabHandler")]
			get {
				if (id_isFab == IntPtr.Zero)
					id_isFab = JNIEnv.GetMethodID (class_ref, "isFab", "()Z");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isFab);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isFab", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_isToolbar;

		static Delegate GetIsToolbarHandler ()
		{
			if (cb_isToolbar == null)
				cb_isToolbar = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsToolbar);
			return cb_isToolbar;
		}

		static bool n_IsToolbar (IntPtr jnienv, IntPtr native__this)
		{
			FABToolbarLayout __this = global::Java.Lang.Object.GetObject<FABToolbarLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsToolbar;
		}

		static IntPtr id_isToolbar;
		/// <summary>
		/// Read-only like IsFab, backed by Java's isToolbar.
		/// </summary>
		public virtual bool IsToolbar {
			[Register ("isToolbar", "()Z", "GetIsToolbarHandler")]
			get {
				if (id_isToolbar == IntPtr.Zero)
					id_isToolbar = JNIEnv.GetMethodID (class_ref, "isToolbar", "()Z");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isToolbar);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isToolbar", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_hide;

		static Delegate GetHideHandler ()
		{
			if (cb_hide == null)
				cb_hide = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Hide);
			return cb_hide;
		}

		static void n_Hide (IntPtr jnienv, IntPtr native__this)
		{
			FABToolbarLayout __this = global::Java.Lang.Object.GetObject<FABToolbarLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards a Java-side hide() to the virtual managed Hide, so a subclass override
			// runs.
			__this.Hide ();
		}

		static IntPtr id_hide;
		[Register ("hide", "()V", "GetHideHandler")]
		public virtual void Hide ()
		{
			if (id_hide == IntPtr.Zero)
				id_hide = JNIEnv.GetMethodID (class_ref, "hide", "()V");
			try {
				// A subclass instance calls Java's hide nonvirtually so its own override is not
				// re-entered.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_hide);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hide", "()V"));
			} finally {
			}
		}

		static Delegate cb_show;

		static Delegate GetShowHandler ()
		{
			if (cb_show == null)
				cb_show = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Show);
			return cb_show;
		}

		static void n_Show (IntPtr jnienv, IntPtr native__this)
		{
			FABToolbarLayout __this = global::Java.Lang.Object.GetObject<FABToolbarLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Show ();
		}

		static IntPtr id_show;
		[Register ("show", "()V", "GetShowHandler")]
		public virtual void Show ()
		{
			if (id_show == IntPtr.Zero)
				id_show = JNIEnv.GetMethodID (class_ref, "show", "()V");
			try {
				// Same dispatch rule as Hide, applied to Java's show.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_show);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "show", "()V"));
			} finally {
			}
		}

		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I;
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		static IntPtr id_ctor_Landroid_content_Context_;
	}
}
