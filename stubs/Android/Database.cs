// Stand-in for Android.Database and Android.Database.Sqlite (SQLiteOpenHelper, SQLiteDatabase, ICursor)
// and Android.Content.ContentValues, over SQLite (Microsoft.Data.Sqlite opens the file; statements go
// through its SQLitePCL layer), with Android's behaviour: the file is <data folder>/databases/<name>;
// OnCreate / OnUpgrade run once per open helper inside a transaction, the version kept in user_version;
// a query's statement runs when its cursor is first read; Insert logs and returns -1 on an error;
// nested transactions commit when the outermost one ends.
// Every helper of one file shares one connection (the app makes many helpers and closes none).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Android.Database.Sqlite;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace Android.Database
{
    /// <summary>
    /// Emulates Android's SQLite API with one reference-counted connection per file. An open helper
    /// opens a SQLiteDatabase through FileConnection and runs its create or upgrade step. Every
    /// statement goes through Prepare and Run under a lock on that connection. A cursor keeps only
    /// its SQL and fetches all rows at its first read.
    /// </summary>
    public interface ICursor : IDisposable
    {
        int Count { get; }
        bool MoveToFirst();
        bool MoveToNext();
        short GetShort(int columnIndex);
        int GetInt(int columnIndex);
        long GetLong(int columnIndex);
        string GetString(int columnIndex);
        void Close();
    }
}

namespace Android.Database.Sqlite
{
    public class SQLiteException : Java.Lang.RuntimeException
    {
        public SQLiteException(string message) : base(message) { }
    }

    public abstract class SQLiteOpenHelper : Java.Lang.Object
    {
        readonly string name;
        readonly int version;
        SQLiteDatabase database;

        protected SQLiteOpenHelper(Android.Content.Context context, string name, SQLiteDatabase.ICursorFactory factory, int version)
        {
            this.name = name;
            // There is no check on version here, whereas Android's constructor throws
            // IllegalArgumentException when version is below 1.
            this.version = version;
        }

        public virtual SQLiteDatabase ReadableDatabase { get { lock (this) return GetDatabase(); } }
        public virtual SQLiteDatabase WritableDatabase { get { lock (this) return GetDatabase(); } }

        public abstract void OnCreate(SQLiteDatabase db);
        public abstract void OnUpgrade(SQLiteDatabase db, int oldVersion, int newVersion);

        public virtual void Close()
        {
            lock (this)
            {
                database?.Close();
                database = null;
            }
        }

        SQLiteDatabase GetDatabase()
        {
            if (database != null && database.IsOpen) return database;
            var db = SQLiteDatabase.OpenFile(SQLiteDatabase.PathOf(name));
            try
            {
                int current = db.Version;
                if (current != version)
                {
                    db.BeginTransaction();
                    try
                    {
                        // A stored version above the requested one still goes to OnUpgrade here,
                        // with oldVersion greater than newVersion; Android calls onDowngrade
                        // instead, which throws SQLiteException by default.
                        if (current == 0) OnCreate(db);
                        else OnUpgrade(db, current, version);
                        db.Version = version;
                        db.SetTransactionSuccessful();
                    }
                    finally { db.EndTransaction(); }
                }
                database = db;
                return db;
            }
            finally
            {
                if (db != database) db.Close();
            }
        }
    }

    public sealed class SQLiteDatabase : Java.Lang.Object
    {
        public interface ICursorFactory { }

        /// <summary>One open connection per database file, shared by every SQLiteDatabase of that file.</summary>
        internal sealed class FileConnection
        {
            static readonly Dictionary<string, FileConnection> open = new Dictionary<string, FileConnection>();
            public readonly string Path;
            public readonly SqliteConnection Connection;
            public sqlite3 Handle => Connection.Handle;
            public int Users;
            public bool Closed;
            public Transaction Top;

            FileConnection(string path)
            {
                Path = path;
                Connection = new SqliteConnection(new SqliteConnectionStringBuilder
                { DataSource = path, Pooling = false, Mode = SqliteOpenMode.ReadWriteCreate }.ToString());
                Connection.Open();
                raw.sqlite3_busy_timeout(Handle, 2500);
            }

            public static FileConnection Acquire(string path)
            {
                lock (open)
                {
                    if (!open.TryGetValue(path, out var c))
                    {
                        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                        c = new FileConnection(path);
                        open[path] = c;
                    }
                    c.Users++;
                    return c;
                }
            }

            public void Release()
            {
                lock (open)
                {
                    if (--Users > 0) return;
                    if (open.TryGetValue(Path, out var c) && c == this) open.Remove(Path);
                    Closed = true;
                    Connection.Close();
                }
            }

            public static void CloseAll()
            {
                lock (open)
                {
                    foreach (var c in open.Values) { c.Closed = true; c.Connection.Close(); }
                    open.Clear();
                }
            }
        }

        internal sealed class Transaction
        {
            public Transaction Parent;
            public bool MarkedSuccessful;
        }

        FileConnection file;
        readonly string path;

        SQLiteDatabase(FileConnection file) { this.file = file; path = file.Path; }

        internal static string PathOf(string name)
        {
            var dir = Android.Host.Emulator.DataDir ?? throw new InvalidOperationException("the device has no app data folder");
            return System.IO.Path.Combine(dir, "databases", name);
        }

        internal static SQLiteDatabase OpenFile(string path) => new SQLiteDatabase(FileConnection.Acquire(path));

        /// <summary>Closes every open database file, as when the app's process ends (the host calls it when it
        /// starts or shuts down the app); objects still holding one find it closed.</summary>
        public static void CloseAllFiles() => FileConnection.CloseAll();

        public bool IsOpen => file != null && !file.Closed;
        object Gate => (object)file ?? this;

        public int Version
        {
            get { lock (Gate) return (int)(long)Run("PRAGMA user_version;", null)[0][0]; }
            set { lock (Gate) Run("PRAGMA user_version = " + value.ToString(CultureInfo.InvariantCulture), null); }
        }

        public void Close()
        {
            lock (Gate)
            {
                if (file == null) return;
                var f = file;
                file = null;
                f.Release();
            }
        }

        FileConnection Open() => IsOpen ? file : throw new Java.Lang.RuntimeException(
            "IllegalStateException: attempt to re-open an already-closed object: SQLiteDatabase: " + path);

        // ---- transactions ----

        public void BeginTransaction()
        {
            lock (Gate)
            {
                var f = Open();
                if (f.Top == null) Run("BEGIN EXCLUSIVE;", null);
                f.Top = new Transaction { Parent = f.Top };
            }
        }

        public void SetTransactionSuccessful()
        {
            // With no transaction open, Top is null and this throws NullReferenceException, as
            // EndTransaction does; Android throws IllegalStateException.
            lock (Gate) Open().Top.MarkedSuccessful = true;
        }

        public void EndTransaction()
        {
            lock (Gate)
            {
                var f = Open();
                var top = f.Top;
                f.Top = top.Parent;
                if (f.Top != null) return;
                // Only the outermost level's mark decides the commit here; on Android, an inner
                // level ended without SetTransactionSuccessful makes the whole transaction roll
                // back.
                if (top.MarkedSuccessful) Run("COMMIT;", null);
                else if (raw.sqlite3_get_autocommit(f.Handle) == 0) Run("ROLLBACK;", null);
            }
        }

        // ---- statements ----

        public void ExecSQL(string sql)
        {
            lock (Gate) Run(sql, null);
        }

        public void ExecSQL(string sql, Java.Lang.Object[] bindArgs)
        {
            lock (Gate) Run(sql, bindArgs.Select(a => a?.Value).ToArray());
        }

        public ICursor RawQuery(string sql, string[] selectionArgs) => new SQLiteCursor(this, sql, selectionArgs);

        public ICursor Query(string table, string[] columns, string selection, string[] selectionArgs, string groupBy, string having, string orderBy) =>
            Query(table, columns, selection, selectionArgs, groupBy, having, orderBy, null);

        public ICursor Query(string table, string[] columns, string selection, string[] selectionArgs, string groupBy, string having, string orderBy, string limit)
        {
            var sql = new StringBuilder("SELECT ");
            if (columns != null && columns.Length > 0) sql.Append(string.Join(", ", columns)).Append(' ');
            else sql.Append("* ");
            sql.Append("FROM ").Append(table);
            void Clause(string name, string clause) { if (!string.IsNullOrEmpty(clause)) sql.Append(name).Append(clause); }
            Clause(" WHERE ", selection);
            Clause(" GROUP BY ", groupBy);
            // A HAVING without GROUP BY goes to SQLite unchecked here, whereas Android's query
            // builder throws IllegalArgumentException for it.
            Clause(" HAVING ", having);
            Clause(" ORDER BY ", orderBy);
            Clause(" LIMIT ", limit);
            return RawQuery(sql.ToString(), selectionArgs);
        }

        /// <summary>The new row's id, or -1 when the insert fails (the error is logged, as on Android).</summary>
        public long Insert(string table, string nullColumnHack, Android.Content.ContentValues values)
        {
            // nullColumnHack is ignored. Empty values build an empty column list, a syntax error
            // that is logged and returns -1, where Android inserts NULL into that column.
            var sql = new StringBuilder("INSERT INTO ").Append(table).Append('(')
                .Append(string.Join(",", values.Keys)).Append(") VALUES (")
                .Append(string.Join(",", values.Keys.Select(_ => "?"))).Append(')');
            lock (Gate)
            {
                try
                {
                    var f = Open();
                    Run(sql.ToString(), values.Values.ToArray());
                    return raw.sqlite3_changes(f.Handle) > 0 ? raw.sqlite3_last_insert_rowid(f.Handle) : -1;
                }
                catch (SQLiteException e)
                {
                    Console.Error.WriteLine("E/SQLiteDatabase: Error inserting into " + table + ": " + e.Message);
                    return -1;
                }
            }
        }

        public int Update(string table, Android.Content.ContentValues values, string whereClause, string[] whereArgs)
        {
            // Empty values give an invalid SET clause and a SQLiteException here; Android throws
            // IllegalArgumentException before building any SQL.
            var sql = new StringBuilder("UPDATE ").Append(table).Append(" SET ")
                .Append(string.Join(",", values.Keys.Select(k => k + "=?")));
            if (!string.IsNullOrEmpty(whereClause)) sql.Append(" WHERE ").Append(whereClause);
            var args = values.Values.Concat(whereArgs ?? new string[0]).ToArray();
            lock (Gate)
            {
                var f = Open();
                Run(sql.ToString(), args);
                return raw.sqlite3_changes(f.Handle);
            }
        }

        public int Delete(string table, string whereClause, string[] whereArgs)
        {
            var sql = "DELETE FROM " + table + (string.IsNullOrEmpty(whereClause) ? "" : " WHERE " + whereClause);
            lock (Gate)
            {
                var f = Open();
                Run(sql, whereArgs);
                return raw.sqlite3_changes(f.Handle);
            }
        }

        // ---- the SQLite layer ----

        /// <summary>Compiles the first statement of sql (as Android does; the rest is ignored) and binds args.</summary>
        static sqlite3_stmt Prepare(FileConnection f, string sql, object[] args)
        {
            int rc = raw.sqlite3_prepare_v2(f.Handle, sql, out sqlite3_stmt stmt, out string _);
            if (rc != raw.SQLITE_OK) { stmt?.Dispose(); throw Error(f, ", while compiling: " + sql); }
            for (int i = 0; args != null && i < args.Length; i++)
            {
                int n = i + 1;
                switch (args[i])
                {
                    case null: rc = raw.sqlite3_bind_null(stmt, n); break;
                    case string s: rc = raw.sqlite3_bind_text(stmt, n, s); break;
                    case bool b: rc = raw.sqlite3_bind_int64(stmt, n, b ? 1 : 0); break;
                    default: rc = raw.sqlite3_bind_int64(stmt, n, Convert.ToInt64(args[i], CultureInfo.InvariantCulture)); break;
                }
                if (rc != raw.SQLITE_OK) { stmt.Dispose(); throw Error(f, ""); }
            }
            return stmt;
        }

        /// <summary>Runs a statement and returns every row it yields.</summary>
        internal List<object[]> Run(string sql, object[] args)
        {
            lock (Gate)
            {
                var f = Open();
                using var stmt = Prepare(f, sql, args);
                var result = new List<object[]>();
                int columns = raw.sqlite3_column_count(stmt);
                while (true)
                {
                    int rc = raw.sqlite3_step(stmt);
                    if (rc == raw.SQLITE_DONE) return result;
                    if (rc != raw.SQLITE_ROW) throw Error(f, "");
                    var row = new object[columns];
                    for (int i = 0; i < columns; i++)
                    {
                        switch (raw.sqlite3_column_type(stmt, i))
                        {
                            case raw.SQLITE_INTEGER: row[i] = raw.sqlite3_column_int64(stmt, i); break;
                            case raw.SQLITE_FLOAT: row[i] = raw.sqlite3_column_double(stmt, i); break;
                            case raw.SQLITE_TEXT: row[i] = raw.sqlite3_column_text(stmt, i).utf8_to_string(); break;
                            // A BLOB value reads as null here, so the getters give 0 or null;
                            // Android's cursor throws when a blob is read as a number or string.
                            default: row[i] = null; break;
                        }
                    }
                    result.Add(row);
                }
            }
        }

        static SQLiteException Error(FileConnection f, string context) =>
            new SQLiteException(raw.sqlite3_errmsg(f.Handle).utf8_to_string() + " (code " + raw.sqlite3_extended_errcode(f.Handle) + ")" + context);
    }

    /// <summary>A query's cursor: the statement runs on the first read and its rows are kept in memory.</summary>
    public sealed class SQLiteCursor : Java.Lang.Object, ICursor
    {
        readonly SQLiteDatabase db;
        readonly string sql;
        readonly object[] args;
        List<object[]> rows;
        int position = -1;

        internal SQLiteCursor(SQLiteDatabase db, string sql, string[] args)
        {
            this.db = db; this.sql = sql; this.args = args;
        }

        List<object[]> Rows => rows ??= db.Run(sql, args);

        public int Count => Rows.Count;

        bool MoveToPosition(int newPosition)
        {
            int count = Count;
            if (newPosition >= count) { position = count; return false; }
            position = newPosition;
            return true;
        }

        public bool MoveToFirst() => MoveToPosition(0);
        public bool MoveToNext() => MoveToPosition(position + 1);

        /// <summary>
        /// Reading before MoveToFirst or past the end throws ArgumentOutOfRangeException here;
        /// Android throws CursorIndexOutOfBoundsException.
        /// </summary>
        object Field(int column) => Rows[position][column];

        static readonly Regex NumberPrefix = new Regex(@"^\s*[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?", RegexOptions.CultureInvariant);

        // NULL reads as 0 or null; text converts by its leading number, as Android's CursorWindow does.
        public long GetLong(int columnIndex) => Field(columnIndex) switch
        {
            null => 0,
            long l => l,
            double d => (long)d,
            string s when NumberPrefix.Match(s) is { Success: true } m => (long)double.Parse(m.Value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture),
            _ => 0,
        };

        public int GetInt(int columnIndex) => unchecked((int)GetLong(columnIndex));
        public short GetShort(int columnIndex) => unchecked((short)GetLong(columnIndex));

        public string GetString(int columnIndex) => Field(columnIndex) switch
        {
            null => null,
            IFormattable number => number.ToString(null, CultureInfo.InvariantCulture),
            var text => (string)text,
        };

        /// <summary>
        /// Close does nothing here, so the cursor stays readable; on Android a closed cursor can no
        /// longer be read.
        /// </summary>
        public void Close() { }
    }
}

namespace Android.Content
{
    public sealed class ContentValues : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void Put(string key, string value) => values[key] = value;
        public void Put(string key, bool value) => values[key] = value;
        public void Put(string key, int value) => values[key] = value;
        public void Put(string key, long value) => values[key] = value;

        internal IEnumerable<string> Keys => values.Keys;
        internal IEnumerable<object> Values => values.Values;
    }
}
