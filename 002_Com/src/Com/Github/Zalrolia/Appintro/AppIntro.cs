/*
 * Exposes the Java AppIntro class to managed code over JNI, and lets managed subclasses override
 * its Java methods. Outgoing calls look up a Java method ID, store it in a static field on first
 * use, and then call Java. The call is virtual when the object's runtime type equals
 * ThresholdType; otherwise it is non-virtual on ThresholdClass. Incoming calls go through
 * delegates returned by the Get…Handler methods named in each Register attribute: the static n_
 * methods find the managed wrapper for the Java object and call the virtual member, so managed
 * overrides run. All instances share the static class handle, method IDs and delegates.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Com.Github.Zalrolia.Appintro {
	[global::Android.Runtime.Register ("com/github/zalrolia/appintro/AppIntro", DoNotGenerateAcw=true)]
	public abstract partial class AppIntro : global::Com.Github.Zalrolia.Appintro.AppIntroBase {
		/// <summary>
		/// Passed by reference to JNIEnv.FindClass in class_ref, so the resolved class can be kept
		/// here and reused by later lookups; declared new to hide the base type's field of the same
		/// name.
		/// </summary>
		internal new static IntPtr java_class_handle;

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the JNI reference or leaves it with the caller.
		/// </summary>
		protected AppIntro (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		/// <summary>
		/// Caches the method ID of the Java no-argument constructor for the branch that creates a
		/// plain AppIntro instance; it stays zero until that branch runs.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public AppIntro () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle here means the base constructor already bound this wrapper to a
			// Java object, so creating a second one must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object has to be created from the Java type
				// registered for GetType(), not from AppIntro. Otherwise the Java side would not
				// route overridden methods back to this managed instance.
				if (GetType () != typeof (AppIntro)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// Starting the instance only allocates the Java object; this call then runs
					// its no-argument constructor on Handle, so both calls must run, in this
					// order.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The constructor ID is fetched once and kept in id_ctor for every later
				// construction of this exact type.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Resolves the Java class on each read, with java_class_handle as the cache slot. Every
		/// method-ID lookup in this class goes through it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/github/zalrolia/appintro/AppIntro", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose implementation is called non-virtually when the managed object is a
		/// subclass; it is compared together with ThresholdType in every bound member.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every bound member; a match means no managed override sits
		/// between the caller and Java, so a normal virtual JNI call is used.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (AppIntro); }
		}

		/// <summary>
		/// Holds the delegate that Java calls for getLayoutId; it is built once by
		/// GetGetLayoutIdHandler and reused.
		/// </summary>
		static Delegate cb_getLayoutId;
		/// <summary>
		/// Named in the Register attribute on LayoutId, so the runtime calls it when a managed
		/// subclass needs its getLayoutId override wired into Java.
		/// </summary>
		static Delegate GetGetLayoutIdHandler ()
		{
			if (cb_getLayoutId == null)
				cb_getLayoutId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLayoutId);
			return cb_getLayoutId;
		}

		/// <summary>
		/// Entry point from Java: it finds the managed peer of native__this without taking
		/// ownership of that reference, and returns its LayoutId, which dispatches to any managed
		/// override.
		/// </summary>
		static int n_GetLayoutId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntro __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntro> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LayoutId;
		}

		/// <summary>
		/// Method ID of getLayoutId, filled in on the first read of LayoutId.
		/// </summary>
		static IntPtr id_getLayoutId;
		/// <summary>
		/// Reads the layout ID by calling Java's getLayoutId. A plain wrapper makes a virtual call;
		/// a managed subclass makes a non-virtual call to ThresholdClass's version, which keeps the
		/// call from coming back into its own override. The non-virtual branch looks up the method
		/// ID on every call instead of using id_getLayoutId.
		/// </summary>
		protected override int LayoutId {
			[Register ("getLayoutId", "()I", "GetGetLayoutIdHandler")]
			get {
				if (id_getLayoutId == IntPtr.Zero)
					id_getLayoutId = JNIEnv.GetMethodID (class_ref, "getLayoutId", "()I");
				try {
					// Example: for AppIntroInvoker both sides are AppIntroInvoker, so the virtual
					// call is made; for a managed subclass MyIntro, GetType() is MyIntro but
					// ThresholdType is AppIntro, so the non-virtual branch runs.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getLayoutId);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLayoutId", "()I"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java's setBarColor(int) callback. Each setter below follows the same
		/// pattern: a cached delegate, a handler getter named in the Register attribute, an n_
		/// callback, and a cached method ID.
		/// </summary>
		static Delegate cb_setBarColor_I;
		static Delegate GetSetBarColor_IHandler ()
		{
			if (cb_setBarColor_I == null)
				cb_setBarColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBarColor_I);
			return cb_setBarColor_I;
		}

		/// <summary>
		/// Called from Java with the raw int, passed unchanged to the managed virtual SetBarColor.
		/// </summary>
		static void n_SetBarColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntro __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntro> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBarColor (p0);
		}

		/// <summary>
		/// Filled in by SetBarColor on its first call.
		/// </summary>
		static IntPtr id_setBarColor_I;

		static Delegate cb_setColorDoneText_I;
		static Delegate GetSetColorDoneText_IHandler ()
		{
			if (cb_setColorDoneText_I == null)
				cb_setColorDoneText_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetColorDoneText_I);
			return cb_setColorDoneText_I;
		}

		/// <summary>
		/// Passes the int from Java straight to the managed SetColorDoneText.
		/// </summary>
		static void n_SetColorDoneText_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntro __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntro> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetColorDoneText (p0);
		}

		/// <summary>
		/// Filled in by SetColorDoneText on its first call.
		/// </summary>
		static IntPtr id_setColorDoneText_I;

		static Delegate cb_setColorSkipButton_I;
		static Delegate GetSetColorSkipButton_IHandler ()
		{
			if (cb_setColorSkipButton_I == null)
				cb_setColorSkipButton_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetColorSkipButton_I);
			return cb_setColorSkipButton_I;
		}

		/// <summary>
		/// Passes the int from Java straight to the managed SetColorSkipButton.
		/// </summary>
		static void n_SetColorSkipButton_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntro __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntro> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetColorSkipButton (p0);
		}

		/// <summary>
		/// Filled in by SetColorSkipButton on its first call.
		/// </summary>
		static IntPtr id_setColorSkipButton_I;

		static Delegate cb_setDoneText_Ljava_lang_CharSequence_;
		static Delegate GetSetDoneText_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setDoneText_Ljava_lang_CharSequence_ == null)
				cb_setDoneText_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDoneText_Ljava_lang_CharSequence_);
			return cb_setDoneText_Ljava_lang_CharSequence_;
		}

		/// <summary>
		/// Wraps the Java CharSequence reference as ICharSequence without taking ownership, then
		/// calls the virtual SetDoneText overload that takes ICharSequence.
		/// </summary>
		static void n_SetDoneText_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntro __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntro> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetDoneText (p0);
		}

#pragma warning disable 0169
		/// <summary>
		/// Method-ID cache used by SetDoneText(ICharSequence), filled in on its first call.
		/// </summary>
		static IntPtr id_setDoneText_Ljava_lang_CharSequence_;
#pragma warning restore 0169

		/// <summary>
		/// Convenience overload: a non-null string is wrapped in a temporary Java.Lang.String and
		/// passed to the ICharSequence overload; null is passed as null. The temporary is disposed
		/// right after the call to release its Java reference.
		/// </summary>
		public void SetDoneText (string p0)
		{
			Java.Lang.String jp0 = p0 == null ? null : new Java.Lang.String (p0);
			SetDoneText ((Java.Lang.ICharSequence) jp0);
			if (jp0 != null)
				jp0.Dispose ();
		}

		static Delegate cb_setDoneTextTypeface_Ljava_lang_String_;
		static Delegate GetSetDoneTextTypeface_Ljava_lang_String_Handler ()
		{
			if (cb_setDoneTextTypeface_Ljava_lang_String_ == null)
				cb_setDoneTextTypeface_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDoneTextTypeface_Ljava_lang_String_);
			return cb_setDoneTextTypeface_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string into a managed string, without taking ownership of the reference,
		/// before calling the virtual SetDoneTextTypeface.
		/// </summary>
		static void n_SetDoneTextTypeface_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntro __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntro> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetDoneTextTypeface (p0);
		}

#pragma warning disable 0169
		/// <summary>
		/// Filled in by SetDoneTextTypeface on its first call.
		/// </summary>
		static IntPtr id_setDoneTextTypeface_Ljava_lang_String_;
#pragma warning restore 0169

		static Delegate cb_setImageNextButton_Landroid_graphics_drawable_Drawable_;
		static Delegate GetSetImageNextButton_Landroid_graphics_drawable_Drawable_Handler ()
		{
			if (cb_setImageNextButton_Landroid_graphics_drawable_Drawable_ == null)
				cb_setImageNextButton_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetImageNextButton_Landroid_graphics_drawable_Drawable_);
			return cb_setImageNextButton_Landroid_graphics_drawable_Drawable_;
		}

		/// <summary>
		/// Wraps the incoming Java Drawable reference as a managed Drawable, without taking
		/// ownership, for the managed SetImageNextButton.
		/// </summary>
		static void n_SetImageNextButton_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntro __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntro> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Drawables.Drawable p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetImageNextButton (p0);
		}

#pragma warning disable 0169
		/// <summary>
		/// Filled in by SetImageNextButton on its first call.
		/// </summary>
		static IntPtr id_setImageNextButton_Landroid_graphics_drawable_Drawable_;
#pragma warning restore 0169

		static Delegate cb_setNextArrowColor_I;
		static Delegate GetSetNextArrowColor_IHandler ()
		{
			if (cb_setNextArrowColor_I == null)
				cb_setNextArrowColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetNextArrowColor_I);
			return cb_setNextArrowColor_I;
		}

		/// <summary>
		/// Passes the int from Java straight to the managed SetNextArrowColor.
		/// </summary>
		static void n_SetNextArrowColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntro __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntro> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetNextArrowColor (p0);
		}

		/// <summary>
		/// Filled in by SetNextArrowColor on its first call.
		/// </summary>
		static IntPtr id_setNextArrowColor_I;

		static Delegate cb_setSeparatorColor_I;
		static Delegate GetSetSeparatorColor_IHandler ()
		{
			if (cb_setSeparatorColor_I == null)
				cb_setSeparatorColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSeparatorColor_I);
			return cb_setSeparatorColor_I;
		}

		/// <summary>
		/// Passes the int from Java straight to the managed SetSeparatorColor.
		/// </summary>
		static void n_SetSeparatorColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntro __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntro> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSeparatorColor (p0);
		}

		/// <summary>
		/// Filled in by SetSeparatorColor on its first call.
		/// </summary>
		static IntPtr id_setSeparatorColor_I;

		static Delegate cb_setSkipText_Ljava_lang_CharSequence_;
		static Delegate GetSetSkipText_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setSkipText_Ljava_lang_CharSequence_ == null)
				cb_setSkipText_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSkipText_Ljava_lang_CharSequence_);
			return cb_setSkipText_Ljava_lang_CharSequence_;
		}

		/// <summary>
		/// Wraps the Java CharSequence as ICharSequence without taking ownership and calls the
		/// virtual SetSkipText overload that takes ICharSequence.
		/// </summary>
		static void n_SetSkipText_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntro __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntro> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSkipText (p0);
		}

#pragma warning disable 0169
		/// <summary>
		/// Filled in by SetSkipText(ICharSequence) on its first call.
		/// </summary>
		static IntPtr id_setSkipText_Ljava_lang_CharSequence_;
#pragma warning restore 0169

		/// <summary>
		/// Same as the string overload of SetDoneText: a null string is passed as null, and a
		/// non-null one goes through a temporary Java.Lang.String that is disposed after the call.
		/// </summary>
		public void SetSkipText (string p0)
		{
			Java.Lang.String jp0 = p0 == null ? null : new Java.Lang.String (p0);
			SetSkipText ((Java.Lang.ICharSequence) jp0);
			if (jp0 != null)
				jp0.Dispose ();
		}

		static Delegate cb_setSkipTextTypeface_Ljava_lang_String_;
		static Delegate GetSetSkipTextTypeface_Ljava_lang_String_Handler ()
		{
			if (cb_setSkipTextTypeface_Ljava_lang_String_ == null)
				cb_setSkipTextTypeface_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSkipTextTypeface_Ljava_lang_String_);
			return cb_setSkipTextTypeface_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string into a managed string before calling the virtual
		/// SetSkipTextTypeface.
		/// </summary>
		static void n_SetSkipTextTypeface_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntro __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntro> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSkipTextTypeface (p0);
		}

#pragma warning disable 0169
		/// <summary>
		/// Filled in by SetSkipTextTypeface on its first call.
		/// </summary>
		static IntPtr id_setSkipTextTypeface_Ljava_lang_String_;
#pragma warning restore 0169

		static Delegate cb_showDoneButton_Z;
		static Delegate GetShowDoneButton_ZHandler ()
		{
			if (cb_showDoneButton_Z == null)
				cb_showDoneButton_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ShowDoneButton_Z);
			return cb_showDoneButton_Z;
		}

		/// <summary>
		/// The JNI boolean arrives as a managed bool and is passed unchanged to ShowDoneButton.
		/// </summary>
		static void n_ShowDoneButton_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntro __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntro> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowDoneButton (p0);
		}

		/// <summary>
		/// Filled in by ShowDoneButton on its first call.
		/// </summary>
		static IntPtr id_showDoneButton_Z;

		/// <summary>
		/// Calls Java setBarColor with the int value as given; the call is virtual or non-virtual
		/// depending on ThresholdType, as in LayoutId.
		/// </summary>
		[Register ("setBarColor", "(I)V", "GetSetBarColor_IHandler")]
		public virtual void SetBarColor (int p0)
		{
			if (id_setBarColor_I == IntPtr.Zero)
				id_setBarColor_I = JNIEnv.GetMethodID (class_ref, "setBarColor", "(I)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setBarColor_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBarColor", "(I)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Forwards the int to Java setColorDoneText, choosing the call in the same way as the
		/// other members.
		/// </summary>
		[Register ("setColorDoneText", "(I)V", "GetSetColorDoneText_IHandler")]
		public virtual void SetColorDoneText (int p0)
		{
			if (id_setColorDoneText_I == IntPtr.Zero)
				id_setColorDoneText_I = JNIEnv.GetMethodID (class_ref, "setColorDoneText", "(I)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setColorDoneText_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setColorDoneText", "(I)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Forwards the int to Java setColorSkipButton, choosing the call in the same way as the
		/// other members.
		/// </summary>
		[Register ("setColorSkipButton", "(I)V", "GetSetColorSkipButton_IHandler")]
		public virtual void SetColorSkipButton (int p0)
		{
			if (id_setColorSkipButton_I == IntPtr.Zero)
				id_setColorSkipButton_I = JNIEnv.GetMethodID (class_ref, "setColorSkipButton", "(I)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setColorSkipButton_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setColorSkipButton", "(I)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Passes the managed ICharSequence to Java as a JValue; the other CharSequence setter,
		/// SetSkipText, works the same way.
		/// </summary>
		[Register ("setDoneText", "(Ljava/lang/CharSequence;)V", "GetSetDoneText_Ljava_lang_CharSequence_Handler")]
		public virtual void SetDoneText (global::Java.Lang.ICharSequence p0)
		{
			if (id_setDoneText_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setDoneText_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setDoneText", "(Ljava/lang/CharSequence;)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDoneText_Ljava_lang_CharSequence_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDoneText", "(Ljava/lang/CharSequence;)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// A Java string is created from p0 for the call, and its local reference is deleted
		/// afterwards.
		/// </summary>
		[Register ("setDoneTextTypeface", "(Ljava/lang/String;)V", "GetSetDoneTextTypeface_Ljava_lang_String_Handler")]
		public virtual void SetDoneTextTypeface (string p0)
		{
			if (id_setDoneTextTypeface_Ljava_lang_String_ == IntPtr.Zero)
				id_setDoneTextTypeface_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDoneTextTypeface", "(Ljava/lang/String;)V");
			// The string is created before the try block, so the finally block always has a
			// reference to delete, even when the Java call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDoneTextTypeface_Ljava_lang_String_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDoneTextTypeface", "(Ljava/lang/String;)V"), new JValue (native_p0));
			} finally {
				// Deleting the local reference right away keeps repeated calls from filling the
				// JNI local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Passes the Drawable's Java reference to setImageNextButton.
		/// </summary>
		[Register ("setImageNextButton", "(Landroid/graphics/drawable/Drawable;)V", "GetSetImageNextButton_Landroid_graphics_drawable_Drawable_Handler")]
		public virtual void SetImageNextButton (global::Android.Graphics.Drawables.Drawable p0)
		{
			if (id_setImageNextButton_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
				id_setImageNextButton_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID (class_ref, "setImageNextButton", "(Landroid/graphics/drawable/Drawable;)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setImageNextButton_Landroid_graphics_drawable_Drawable_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImageNextButton", "(Landroid/graphics/drawable/Drawable;)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Forwards the int to Java setNextArrowColor.
		/// </summary>
		[Register ("setNextArrowColor", "(I)V", "GetSetNextArrowColor_IHandler")]
		public virtual void SetNextArrowColor (int p0)
		{
			if (id_setNextArrowColor_I == IntPtr.Zero)
				id_setNextArrowColor_I = JNIEnv.GetMethodID (class_ref, "setNextArrowColor", "(I)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setNextArrowColor_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNextArrowColor", "(I)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Forwards the int to Java setSeparatorColor.
		/// </summary>
		[Register ("setSeparatorColor", "(I)V", "GetSetSeparatorColor_IHandler")]
		public virtual void SetSeparatorColor (int p0)
		{
			if (id_setSeparatorColor_I == IntPtr.Zero)
				id_setSeparatorColor_I = JNIEnv.GetMethodID (class_ref, "setSeparatorColor", "(I)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setSeparatorColor_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSeparatorColor", "(I)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Passes the ICharSequence to Java setSkipText; the string overload above calls this
		/// method.
		/// </summary>
		[Register ("setSkipText", "(Ljava/lang/CharSequence;)V", "GetSetSkipText_Ljava_lang_CharSequence_Handler")]
		public virtual void SetSkipText (global::Java.Lang.ICharSequence p0)
		{
			if (id_setSkipText_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setSkipText_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setSkipText", "(Ljava/lang/CharSequence;)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setSkipText_Ljava_lang_CharSequence_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSkipText", "(Ljava/lang/CharSequence;)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Same string handling as SetDoneTextTypeface: a temporary Java string is made for the
		/// call and released afterwards.
		/// </summary>
		[Register ("setSkipTextTypeface", "(Ljava/lang/String;)V", "GetSetSkipTextTypeface_Ljava_lang_String_Handler")]
		public virtual void SetSkipTextTypeface (string p0)
		{
			if (id_setSkipTextTypeface_Ljava_lang_String_ == IntPtr.Zero)
				id_setSkipTextTypeface_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSkipTextTypeface", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setSkipTextTypeface_Ljava_lang_String_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSkipTextTypeface", "(Ljava/lang/String;)V"), new JValue (native_p0));
			} finally {
				// Frees the temporary Java string whether or not setSkipTextTypeface threw.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Forwards the flag to Java showDoneButton as a JNI boolean.
		/// </summary>
		[Register ("showDoneButton", "(Z)V", "GetShowDoneButton_ZHandler")]
		public virtual void ShowDoneButton (bool p0)
		{
			if (id_showDoneButton_Z == IntPtr.Zero)
				id_showDoneButton_Z = JNIEnv.GetMethodID (class_ref, "showDoneButton", "(Z)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_showDoneButton_Z, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "showDoneButton", "(Z)V"), new JValue (p0));
			} finally {
			}
		}

	}

	/// <summary>
	/// Concrete type registered for the same Java class; it can wrap Java AppIntro objects in
	/// managed code, since AppIntro is abstract and cannot be instantiated.
	/// </summary>
	[global::Android.Runtime.Register ("com/github/zalrolia/appintro/AppIntro", DoNotGenerateAcw=true)]
	internal class AppIntroInvoker : AppIntro {

		/// <summary>
		/// Takes over or borrows an existing Java reference according to transfer; it never creates
		/// a new Java object.
		/// </summary>
		public AppIntroInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Returning its own type makes GetType() equal ThresholdType, so every call from this
		/// wrapper is virtual and reaches the Java object's most-derived implementation.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (AppIntroInvoker); }
		}

	}
}
