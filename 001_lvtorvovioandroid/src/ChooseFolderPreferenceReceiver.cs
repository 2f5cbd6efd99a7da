/*
 * Turns the chooser's result broadcast into one of three events, keyed by the preference key. A
 * positive result with state on raises EnablePreference with the folder hash and path. A positive
 * result with state off raises DisablePreference. Any other result, including a missing result
 * extra, raises RestoreValues.
 */
using Android.Content;
using Android.OS;

namespace lv.torvovio.android
{
	public class ChooseFolderPreferenceReceiver : BroadcastReceiver
	{
		public ChooseFolderPreferenceReceiver()
		{
		}

		public event ActivityEndedEventHandler RestoreValues;

		public event ActivityEndedEventHandler DisablePreference;

		public event SetNewValuesEventHandler EnablePreference;

		public override void OnReceive(Context context, Intent intent)
		{
			var prefKey = intent.GetStringExtra("lv.torvovio.extra.PREF_KEY");
			var result = intent.GetBooleanExtra("lv.torvovio.extra.RESULT", false);

			if (result)
			{
				var state = intent.GetBooleanExtra("lv.torvovio.extra.STATE", false);

				if (state)
				{
					var hash = intent.GetStringExtra("lv.torvovio.extra.FOLDER_HASH");
					var path = intent.GetStringExtra("lv.torvovio.extra.FOLDER_PATH");

					EnablePreference?.Invoke(prefKey, hash, path);
				}
				else
				{
					DisablePreference?.Invoke(prefKey);
				}
			}
			else
			{
				RestoreValues?.Invoke(prefKey);
			}
		}
	}
}
