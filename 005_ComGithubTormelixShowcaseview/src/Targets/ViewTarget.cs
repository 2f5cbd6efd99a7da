/*
 * Wraps a Java object of class com/github/tormelix/showcaseview/targets/ViewTarget for managed
 * code through JNI, built around an Android View. The JNI class reference and the constructor's
 * method ID are looked up on first use and kept in static fields for later constructions.
 * ThresholdClass and ThresholdType give that class and type to the Java.Lang.Object base.
 */
using System;
using Android.Runtime;

namespace Com.Github.Tormelix.Showcaseview.Targets {

	[Register ("com/github/tormelix/showcaseview/targets/Target", DoNotGenerateAcw=true)]
	public partial interface ITarget : IJavaObject {
	}

	[Register ("com/github/tormelix/showcaseview/targets/ViewTarget", DoNotGenerateAcw=true)]
	public partial class ViewTarget : global::Java.Lang.Object, ITarget {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle by reference on its first call, so later reads
				// reuse the cached class reference.
				return JNIEnv.FindClass ("com/github/tormelix/showcaseview/targets/ViewTarget", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ViewTarget); }
		}

		/// <summary>
		/// Wraps a Java reference that already exists, and transfer says whether this wrapper takes
		/// ownership of it.
		/// </summary>
		protected ViewTarget (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Landroid_view_View_;
		[Register (".ctor", "(Landroid/view/View;)V", "")]
		public ViewTarget (global::Android.Views.View p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object exists, so creating it here would
			// make a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own peer class, so it is created
				// by type instead of with ViewTarget's cached constructor ID.
				if (GetType () != typeof (ViewTarget)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/view/View;)V", new JValue (p0)),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/view/View;)V", new JValue (p0));
					return;
				}

				if (id_ctor_Landroid_view_View_ == IntPtr.Zero)
					id_ctor_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/view/View;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_view_View_, new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_view_View_, new JValue (p0));
			} finally {
			}
		}
	}
}
