/*
 * Platform abstraction that supplies the shared SQLite connection and deletes the database.
 */
using SQLite;

namespace lv.torvovio.shared {
	public interface ISQLite {
		SQLiteConnection Connection { get;  }
		void Delete ();
	}
}
