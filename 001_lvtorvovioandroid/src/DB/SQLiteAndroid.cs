using System;
using System.IO;
using SQLite;
using Environment = System.Environment;
using lv.torvovio.shared;

[assembly: Xamarin.Forms.Dependency(typeof(lv.torvovio.android.DB.SQLiteAndroid))]

namespace lv.torvovio.android.DB
{
	public class SQLiteAndroid : ISQLite
	{
		const string DB_FILE_NAME = "database.db3";

		public SQLiteAndroid()
		{
		}

		string DatabasePath
		{
			get
			{
				string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				return Path.Combine(path, DB_FILE_NAME);
			}
		}

		public SQLiteConnection Connection
		{
			get
			{
				// Each access opens a new connection, which the caller must dispose; DateTime
				// values are stored as ticks. Double-quoted strings are literals, as on Android.
				var connection = new SQLiteConnection(DatabasePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.SharedCache, storeDateTimeAsTicks: true);
				SQLitePCL.raw.sqlite3_db_config(connection.Handle, SQLitePCL.raw.SQLITE_DBCONFIG_DQS_DML, 1, out _);
				return connection;
			}
		}

		/// <summary>
		/// Deleting the file while a connection is open is not guarded here.
		/// </summary>
		public void Delete()
		{
			var file = new Java.IO.File(DatabasePath);
			file.Delete();
		}
	}
}
