/*
 * Wraps one SQLite connection, obtained from a platform service resolved through the Xamarin.Forms
 * DependencyService, and offers generic reads, saves and deletes for any type with an integer ID.
 * The constructor creates the four tables the app stores. Count, First, Items, DeleteItem,
 * SaveItem, Execute and ClearTable let SQLite errors reach the caller. Delete, Get, Query and the
 * predicate Delete catch every exception and return 0, default or null. Dispose closes the shared
 * connection, so no call may follow it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using lv.torvovio.shared;
using lv.torvovio.shared.models;
using SQLite;
using Xamarin.Forms;


namespace lv.torvovio.shared.DB {
	public class DatabaseConnection : IDisposable {
		private SQLiteConnection conn;
		
		public DatabaseConnection () {
			ISQLite db = DependencyService.Get<ISQLite>();
			ILog log = Xamarin.Forms.DependencyService.Get<ILog> ();

			this.conn = db.Connection;

			// Each table gets its own try block, so a SQLiteException on one table does not skip
			// creating the rest.
			try {conn.CreateTable<RecentUpload>(); } catch (SQLiteException){}
			try {conn.CreateTable<AutoUploadItem>(); } catch (SQLiteException){}
			try {conn.CreateTable<SyncFolder>(); } catch (SQLiteException){}
			try {conn.CreateTable<SyncFile>(); } catch (SQLiteException){}
		}

		public int Count<T>() where T: IDatabaseObject, new() {
				return conn.Table<T> ().Count ();
		}

		public T First<T>() where T: IDatabaseObject, new() {
			// Throws when the table has no rows; check Count first if it may be empty.
			return conn.Table<T> ().First ();
		}

		public IEnumerable<T> Items<T>() where T: IDatabaseObject, new() {
				// ToList runs the query now, so the caller gets a finished list rather than a lazy
				// query on the connection.
				return conn.Table<T> ().Select(i => i).ToList ();
		}

		public IEnumerable<T> Items<T>(Expression<Func<T, bool>> predicate) where T: IDatabaseObject, new() {
			return conn.Table<T>().Where(predicate).ToList();
		}


		public void DeleteItem<T>(int id) where T: IDatabaseObject, new() {
				conn.Table<T> ().Delete (i => i.ID == id);
		}

		public int Delete(object objectToDelete) {
			try {
				return conn.Delete (objectToDelete);
			} catch {
				return 0;
			}
		}

		/// <summary>
		/// An ID of 0 means the row was never stored. For example, ID 5 updates that row and
		/// returns 5, while ID 0 inserts and returns what Insert returns, which is a row count and
		/// not the new key.
		/// </summary>
		public int SaveItem<T>(T item) where T : IDatabaseObject, new() {
			if (item.ID != 0) {
				conn.Update (item);
				return item.ID;
			}
			else {
				return conn.Insert(item);
			}
		}
			
		public void DeleteDatabase() {
			ISQLite db = DependencyService.Get<ISQLite>();
			db.Delete();
		}

		public void Dispose() {
			conn.Dispose ();
		}

		public int Execute(string query, params object[] args) {
			return conn.Execute (query, args);
		}

		public void ClearTable<T> () where T: IDatabaseObject, new() {
			conn.DeleteAll<T> ();
		}

		/// <summary>
		/// Returns null for class types when no row matches, because the exception from Get is
		/// caught.
		/// </summary>
		public T Get<T>(Expression<Func<T, bool>> predicate) where T : IDatabaseObject, new() {
			try {
				return conn.Get(predicate);
			} catch {
				return default(T);
			}
		}

		/// <summary>
		/// A failed query gives null, not an empty list, so callers must check for both.
		/// </summary>
		public List<T> Query<T> (string query) where T : IDatabaseObject, new() {
			try {
				return conn.Query<T> (query);
			} catch {
				return null;
			}

		}

		public int Delete<T> (Expression<Func<T, bool>> predicate) where T : IDatabaseObject, new() {
			try {
				return conn.Table<T> ().Delete (predicate);
			} catch {
				return 0;
			}
		}
	}
}
