/*
 * Binds the Java interface com.github.tormelix.showcaseview.ShowcaseViewApi for C# code, with a
 * managed interface mirroring its methods and an invoker class that wraps a Java object
 * implementing it. Managed calls on the invoker resolve a Java method ID on first use, cache it
 * per instance, and call it through JNI on the wrapped handle. In the opposite direction, each
 * static n_ method, exposed as a delegate by its Get…Handler, turns a JNI this-pointer back into
 * the managed object and calls the matching interface member. The constructor must validate the
 * handle and obtain a global class reference before any call, and Dispose releases that reference.
 */
using System;


namespace Com.Github.Tormelix.Showcaseview
{
	/// <summary>
	/// Register ties this interface to the Java type name, and DoNotGenerateAcw stops the build
	/// from emitting a Java callable wrapper for it, because the Java type already exists.
	/// </summary>
	[Android.Runtime.Register ("com/github/tormelix/showcaseview/ShowcaseViewApi", DoNotGenerateAcw=true)]
	interface IShowcaseViewApi : Android.Runtime.IJavaObject
	{
		void Hide ();

		/// <summary>
		/// Maps to the Java method isShowing with signature ()Z.
		/// </summary>
		bool IsShowing { get; }

		/// <summary>
		/// Maps to setBlocksTouches(Z)V, and the flag is passed through as a JNI boolean.
		/// </summary>
		void SetBlocksTouches (bool p0);

		void SetButtonPosition (Android.Widget.RelativeLayout.LayoutParams p0);

		/// <summary>
		/// Takes ICharSequence rather than string so that any Java CharSequence can be passed
		/// without conversion.
		/// </summary>
		void SetContentText (Java.Lang.ICharSequence p0);

		void SetContentTitle (Java.Lang.ICharSequence p0);

		void SetHideOnTouchOutside (bool p0);

		/// <summary>
		/// The int is passed unchanged to setStyle(I)V.
		/// </summary>
		void SetStyle (int p0);

		void Show ();
	}

	/// <summary>
	/// Wraps a Java object handle that is known to implement ShowcaseViewApi, so that managed code
	/// can use it through IShowcaseViewApi.
	/// </summary>
	[Android.Runtime.Register ("com/github/tormelix/showcaseview/ShowcaseViewApi", DoNotGenerateAcw=true)]
	internal class IShowcaseViewApiInvoker : Java.Lang.Object, IShowcaseViewApi {
		/// <summary>
		/// Global reference to the runtime class of the wrapped object, which may be a concrete
		/// subclass. All method ID lookups use it, and this instance owns it until Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Validate runs inside the base-constructor argument, so a handle of the wrong Java type
		/// throws InvalidCastException before the base takes ownership of it under transfer.
		/// </summary>
		public IShowcaseViewApiInvoker (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global reference so it outlives this call, and the local
			// one is then deleted so the local-reference table does not fill up.
			IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass (((Android.Runtime.IJavaObject) this).Handle);
			class_ref = Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Gives the Java.Lang.Object base the cached class reference as the threshold class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (IShowcaseViewApiInvoker); }
		}

		/// <summary>
		/// Returns the managed wrapper for the handle as IShowcaseViewApi. The new modifier hides
		/// the base static GetObject.
		/// </summary>
		public static new IShowcaseViewApi GetObject (IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IShowcaseViewApi> (handle, transfer);
		}

		/// <summary>
		/// Checks the handle against java_class_ref, the interface's class, so any Java class that
		/// implements the interface passes the check.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.github.tormelix.showcaseview.ShowcaseViewApi"));
			return handle;
		}

		/// <summary>
		/// class_ref is zeroed after deletion so that a second Dispose does not delete the global
		/// reference twice. The base Dispose then releases the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The delegate is built on the first request and reused afterwards. Every handler below
		/// follows the same pattern.
		/// </summary>
		static Delegate cb_isShowing;
		static Delegate GetIsShowingHandler ()
		{
			if (cb_isShowing == null)
				cb_isShowing = Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsShowing);
			return cb_isShowing;
		}

		/// <summary>
		/// Entry point for calls from Java. DoNotTransfer leaves the native this-handle with the
		/// caller, and the call is forwarded to the managed IsShowing.
		/// </summary>
		static bool n_IsShowing (IntPtr jnienv, IntPtr native__this)
		{
			IShowcaseViewApi __this = Java.Lang.Object.GetObject<IShowcaseViewApi> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.IsShowing;
		}

		/// <summary>
		/// Cached per instance, where IntPtr.Zero means the ID has not been looked up yet. The
		/// signature ()Z means no arguments and a boolean result.
		/// </summary>
		IntPtr id_isShowing;
		public bool IsShowing {
			get {
				if (id_isShowing == IntPtr.Zero)
					id_isShowing = Android.Runtime.JNIEnv.GetMethodID (class_ref, "isShowing", "()Z");
				// The call goes to the method ID on the object's own class, so a Java override of
				// isShowing is the one that runs.
				return Android.Runtime.JNIEnv.CallBooleanMethod (((Android.Runtime.IJavaObject) this).Handle, id_isShowing);
			}
		}

		static Delegate cb_hide;
		static Delegate GetHideHandler ()
		{
			if (cb_hide == null)
				cb_hide = Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Hide);
			return cb_hide;
		}

		/// <summary>
		/// Forwards a Java call to hide into the managed Hide without taking ownership of the
		/// handle.
		/// </summary>
		static void n_Hide (IntPtr jnienv, IntPtr native__this)
		{
			IShowcaseViewApi __this = Java.Lang.Object.GetObject<IShowcaseViewApi> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Hide ();
		}

		IntPtr id_hide;
		public void Hide ()
		{
			// ()V looks up hide with no arguments and no return value.
			if (id_hide == IntPtr.Zero)
				id_hide = Android.Runtime.JNIEnv.GetMethodID (class_ref, "hide", "()V");
			Android.Runtime.JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject) this).Handle, id_hide);
		}

		static Delegate cb_setBlocksTouches_Z;
		static Delegate GetSetBlocksTouches_ZHandler ()
		{
			if (cb_setBlocksTouches_Z == null)
				cb_setBlocksTouches_Z = Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetBlocksTouches_Z);
			return cb_setBlocksTouches_Z;
		}

		/// <summary>
		/// The JNI boolean arrives already marshalled to bool and is forwarded unchanged.
		/// </summary>
		static void n_SetBlocksTouches_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			IShowcaseViewApi __this = Java.Lang.Object.GetObject<IShowcaseViewApi> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetBlocksTouches (p0);
		}

		IntPtr id_setBlocksTouches_Z;
		public void SetBlocksTouches (bool p0)
		{
			if (id_setBlocksTouches_Z == IntPtr.Zero)
				id_setBlocksTouches_Z = Android.Runtime.JNIEnv.GetMethodID (class_ref, "setBlocksTouches", "(Z)V");
			// JValue(bool) packs the flag as the single jboolean argument.
			Android.Runtime.JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject) this).Handle, id_setBlocksTouches_Z, new Android.Runtime.JValue (p0));
		}

		static Delegate cb_setButtonPosition_Landroid_widget_RelativeLayout_LayoutParams_;
		static Delegate GetSetButtonPosition_Landroid_widget_RelativeLayout_LayoutParams_Handler ()
		{
			if (cb_setButtonPosition_Landroid_widget_RelativeLayout_LayoutParams_ == null)
				cb_setButtonPosition_Landroid_widget_RelativeLayout_LayoutParams_ = Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetButtonPosition_Landroid_widget_RelativeLayout_LayoutParams_);
			return cb_setButtonPosition_Landroid_widget_RelativeLayout_LayoutParams_;
		}

		/// <summary>
		/// Both the this-handle and the LayoutParams handle are borrowed, so neither wrapper takes
		/// ownership of the native reference.
		/// </summary>
		static void n_SetButtonPosition_Landroid_widget_RelativeLayout_LayoutParams_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IShowcaseViewApi __this = Java.Lang.Object.GetObject<IShowcaseViewApi> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			Android.Widget.RelativeLayout.LayoutParams p0 = Java.Lang.Object.GetObject<Android.Widget.RelativeLayout.LayoutParams> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetButtonPosition (p0);
		}

		IntPtr id_setButtonPosition_Landroid_widget_RelativeLayout_LayoutParams_;
		public void SetButtonPosition (Android.Widget.RelativeLayout.LayoutParams p0)
		{
			if (id_setButtonPosition_Landroid_widget_RelativeLayout_LayoutParams_ == IntPtr.Zero)
				id_setButtonPosition_Landroid_widget_RelativeLayout_LayoutParams_ = Android.Runtime.JNIEnv.GetMethodID (class_ref, "setButtonPosition", "(Landroid/widget/RelativeLayout$LayoutParams;)V");
			// JValue built from a Java object passes that object's JNI handle as the argument.
			Android.Runtime.JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject) this).Handle, id_setButtonPosition_Landroid_widget_RelativeLayout_LayoutParams_, new Android.Runtime.JValue (p0));
		}

		static Delegate cb_setContentText_Ljava_lang_CharSequence_;
		static Delegate GetSetContentText_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setContentText_Ljava_lang_CharSequence_ == null)
				cb_setContentText_Ljava_lang_CharSequence_ = Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetContentText_Ljava_lang_CharSequence_);
			return cb_setContentText_Ljava_lang_CharSequence_;
		}

		static void n_SetContentText_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IShowcaseViewApi __this = Java.Lang.Object.GetObject<IShowcaseViewApi> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The CharSequence handle is wrapped as ICharSequence before being forwarded to the
			// managed SetContentText.
			Java.Lang.ICharSequence p0 = Java.Lang.Object.GetObject<Java.Lang.ICharSequence> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetContentText (p0);
		}

		IntPtr id_setContentText_Ljava_lang_CharSequence_;
		public void SetContentText (Java.Lang.ICharSequence p0)
		{
			if (id_setContentText_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setContentText_Ljava_lang_CharSequence_ = Android.Runtime.JNIEnv.GetMethodID (class_ref, "setContentText", "(Ljava/lang/CharSequence;)V");
			Android.Runtime.JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject) this).Handle, id_setContentText_Ljava_lang_CharSequence_, new Android.Runtime.JValue (p0));
		}

		static Delegate cb_setContentTitle_Ljava_lang_CharSequence_;
		static Delegate GetSetContentTitle_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setContentTitle_Ljava_lang_CharSequence_ == null)
				cb_setContentTitle_Ljava_lang_CharSequence_ = Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetContentTitle_Ljava_lang_CharSequence_);
			return cb_setContentTitle_Ljava_lang_CharSequence_;
		}

		static void n_SetContentTitle_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IShowcaseViewApi __this = Java.Lang.Object.GetObject<IShowcaseViewApi> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Works the same way as the content-text callback, but forwards to SetContentTitle.
			Java.Lang.ICharSequence p0 = Java.Lang.Object.GetObject<Java.Lang.ICharSequence> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetContentTitle (p0);
		}

		IntPtr id_setContentTitle_Ljava_lang_CharSequence_;
		public void SetContentTitle (Java.Lang.ICharSequence p0)
		{
			if (id_setContentTitle_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setContentTitle_Ljava_lang_CharSequence_ = Android.Runtime.JNIEnv.GetMethodID (class_ref, "setContentTitle", "(Ljava/lang/CharSequence;)V");
			Android.Runtime.JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject) this).Handle, id_setContentTitle_Ljava_lang_CharSequence_, new Android.Runtime.JValue (p0));
		}

		static Delegate cb_setHideOnTouchOutside_Z;
		static Delegate GetSetHideOnTouchOutside_ZHandler ()
		{
			if (cb_setHideOnTouchOutside_Z == null)
				cb_setHideOnTouchOutside_Z = Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetHideOnTouchOutside_Z);
			return cb_setHideOnTouchOutside_Z;
		}

		/// <summary>
		/// Forwards the borrowed this-handle and the boolean to the managed SetHideOnTouchOutside.
		/// </summary>
		static void n_SetHideOnTouchOutside_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			IShowcaseViewApi __this = Java.Lang.Object.GetObject<IShowcaseViewApi> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetHideOnTouchOutside (p0);
		}

		IntPtr id_setHideOnTouchOutside_Z;
		public void SetHideOnTouchOutside (bool p0)
		{
			// (Z)V matches one boolean parameter and a void return.
			if (id_setHideOnTouchOutside_Z == IntPtr.Zero)
				id_setHideOnTouchOutside_Z = Android.Runtime.JNIEnv.GetMethodID (class_ref, "setHideOnTouchOutside", "(Z)V");
			Android.Runtime.JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject) this).Handle, id_setHideOnTouchOutside_Z, new Android.Runtime.JValue (p0));
		}

		static Delegate cb_setStyle_I;
		static Delegate GetSetStyle_IHandler ()
		{
			if (cb_setStyle_I == null)
				cb_setStyle_I = Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetStyle_I);
			return cb_setStyle_I;
		}

		/// <summary>
		/// The int needs no conversion, so it is forwarded to SetStyle as received.
		/// </summary>
		static void n_SetStyle_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			IShowcaseViewApi __this = Java.Lang.Object.GetObject<IShowcaseViewApi> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetStyle (p0);
		}

		IntPtr id_setStyle_I;
		public void SetStyle (int p0)
		{
			// (I)V matches a single int parameter and a void return.
			if (id_setStyle_I == IntPtr.Zero)
				id_setStyle_I = Android.Runtime.JNIEnv.GetMethodID (class_ref, "setStyle", "(I)V");
			Android.Runtime.JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject) this).Handle, id_setStyle_I, new Android.Runtime.JValue (p0));
		}

		static Delegate cb_show;
		static Delegate GetShowHandler ()
		{
			if (cb_show == null)
				cb_show = Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Show);
			return cb_show;
		}

		/// <summary>
		/// Forwards a Java call to show into the managed Show.
		/// </summary>
		static void n_Show (IntPtr jnienv, IntPtr native__this)
		{
			IShowcaseViewApi __this = Java.Lang.Object.GetObject<IShowcaseViewApi> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Show ();
		}

		IntPtr id_show;
		public void Show ()
		{
			// Looked up lazily like the other IDs, so nothing is resolved for a method that is
			// never called.
			if (id_show == IntPtr.Zero)
				id_show = Android.Runtime.JNIEnv.GetMethodID (class_ref, "show", "()V");
			Android.Runtime.JNIEnv.CallVoidMethod (((Android.Runtime.IJavaObject) this).Handle, id_show);
		}

		/// <summary>
		/// Class reference for the interface itself, found once during static initialization and
		/// used only by Validate. Because static initializers run before any instance constructor,
		/// it is already set when the first Validate call runs.
		/// </summary>
		static IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass ("com/github/tormelix/showcaseview/ShowcaseViewApi");
	}
}
