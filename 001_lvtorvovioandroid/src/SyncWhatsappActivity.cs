using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using lv.torvovio.shared.DB;
using lv.torvovio.shared.models;
using Environment = Android.OS.Environment;

namespace lv.torvovio.android
{
	/// <summary>
	/// Turns on sync of WhatsApp's media folder, the way a folder's sync is turned on in the local
	/// file list. The button works only while the folder exists and is not synced yet.
	/// </summary>
	[Activity]
	public class SyncWhatsappActivity : AppCompatActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.SyncWhatsapp);

			string path = new Java.IO.File(Environment.ExternalStorageDirectory, "WhatsApp/Media").CanonicalPath;
			var folder = new Java.IO.File(path);
			var button = FindViewById<Button>(Resource.Id.syncWhatsappButton);

			using (var db = new DatabaseConnection())
			{
				button.Enabled = folder.IsDirectory && db.Get<SyncFolder>(f => f.Path == path) == null;
			}

			button.Click += delegate
			{
				var intent = new Intent(this, typeof(UploadService));
				intent.SetAction(UploadService.IntentActionUploadFolder);
				intent.PutExtra("lv.torvovio.extra.FOLDER_HASH", PrefHelper.RootHash);
				intent.PutExtra(Intent.ExtraStream, Android.Net.Uri.FromFile(folder));
				intent.PutExtra(UploadService.IntentExtraSyncUpload, true);
				StartService(intent);
				Finish();
			};
		}
	}
}
