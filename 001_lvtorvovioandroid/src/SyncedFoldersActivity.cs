using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using lv.torvovio.shared.DB;
using lv.torvovio.shared.models;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace lv.torvovio.android
{
	/// <summary>
	/// Lists the synced folders; tapping one offers to turn its sync off. The result is Ok once a
	/// folder has left the list.
	/// </summary>
	[Activity]
	public class SyncedFoldersActivity : AppCompatActivity
	{
		ArrayAdapter<string> adapter;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.SyncedFolders);

			using (var db = new DatabaseConnection())
			{
				adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, db.Items<SyncFolder>().Select(f => f.Path).ToList());
			}

			var list = FindViewById<ListView>(Resource.Id.syncedFoldersList);
			list.Adapter = adapter;
			list.ItemClick += (sender, e) => ConfirmDisableSync(adapter.GetItem(e.Position));

			// The service removes the folder and its subfolders, and reports each one it removed.
			FolderSyncService.SyncFolderDisabled += SyncFolderDisabled;
		}

		protected override void OnDestroy()
		{
			FolderSyncService.SyncFolderDisabled -= SyncFolderDisabled;
			base.OnDestroy();
		}

		void ConfirmDisableSync(string path)
		{
			new AlertDialog.Builder(this)
				.SetMessage(path)
				.SetNegativeButton(Resource.String.cancel, delegate { })
				.SetPositiveButton(Resource.String.disableSync, delegate
				{
					var intent = new Intent(this, typeof(FolderSyncService));
					intent.SetAction(FolderSyncService.IntentActionDisableSync);
					intent.PutExtra("lv.torvovio.extra.FOLDER_PATH", path);
					StartService(intent);
				})
				.Show();
		}

		void SyncFolderDisabled(object sender, ItemEventArgs e)
		{
			RunOnUiThread(() =>
			{
				adapter.Remove(e.LocalPath);
				SetResult(Result.Ok);
			});
		}
	}
}
