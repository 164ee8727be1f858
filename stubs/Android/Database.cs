// Stand-in for Android.Database and Android.Database.Sqlite (SQLiteOpenHelper, SQLiteDatabase, ICursor)
// and Android.Content.ContentValues, over SQLite (Microsoft.Data.Sqlite opens the file; statements go
// through its SQLitePCL layer), with Android's behaviour: the file is <data folder>/databases/<name>;
// OnCreate / OnUpgrade run once per open helper inside a transaction, the version kept in user_version;
// a query's statement is compiled at once but runs when its cursor is first read; Insert logs and
// returns -1 on an error; nested transactions commit only if every level was marked successful.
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
    public interface ICursor : IDisposable
    {
        int Count { get; }
        int Position { get; }
        int ColumnCount { get; }
        string[] GetColumnNames();
        bool IsClosed { get; }
        bool MoveToFirst();
        bool MoveToLast();
        bool MoveToNext();
        bool MoveToPrevious();
        bool MoveToPosition(int position);
        bool IsBeforeFirst { get; }
        bool IsAfterLast { get; }
        int GetColumnIndex(string columnName);
        int GetColumnIndexOrThrow(string columnName);
        string GetColumnName(int columnIndex);
        bool IsNull(int columnIndex);
        short GetShort(int columnIndex);
        int GetInt(int columnIndex);
        long GetLong(int columnIndex);
        float GetFloat(int columnIndex);
        double GetDouble(int columnIndex);
        string GetString(int columnIndex);
        byte[] GetBlob(int columnIndex);
        void Close();
    }

    public class SQLException : Java.Lang.RuntimeException
    {
        public SQLException(string message) : base(message) { }
    }

    public class CursorIndexOutOfBoundsException : Java.Lang.RuntimeException
    {
        public CursorIndexOutOfBoundsException(int index, int size) : base("Index " + index + " requested, with a size of " + size) { }
    }

    public class StaleDataException : Java.Lang.RuntimeException
    {
        public StaleDataException(string message) : base(message) { }
    }
}

namespace Android.Database.Sqlite
{
    public class SQLiteException : SQLException
    {
        public SQLiteException(string message) : base(message) { }
    }

    public class SQLiteConstraintException : SQLiteException
    {
        public SQLiteConstraintException(string message) : base(message) { }
    }

    public abstract class SQLiteOpenHelper : Java.Lang.Object
    {
        readonly string name;
        readonly int version;
        SQLiteDatabase database;
        bool initializing;

        protected SQLiteOpenHelper(Android.Content.Context context, string name, SQLiteDatabase.ICursorFactory factory, int version)
        {
            if (version < 1) throw new ArgumentException("Version must be >= 1, was " + version);
            this.name = name;
            this.version = version;
        }

        public string DatabaseName => name;
        public virtual SQLiteDatabase ReadableDatabase { get { lock (this) return GetDatabase(); } }
        public virtual SQLiteDatabase WritableDatabase { get { lock (this) return GetDatabase(); } }

        public abstract void OnCreate(SQLiteDatabase db);
        public abstract void OnUpgrade(SQLiteDatabase db, int oldVersion, int newVersion);
        public virtual void OnDowngrade(SQLiteDatabase db, int oldVersion, int newVersion) =>
            throw new SQLiteException("Can't downgrade database from version " + oldVersion + " to " + newVersion);
        public virtual void OnConfigure(SQLiteDatabase db) { }
        public virtual void OnOpen(SQLiteDatabase db) { }

        public virtual void Close()
        {
            lock (this)
            {
                if (initializing) throw new Java.Lang.RuntimeException("IllegalStateException: Closed during initialization");
                database?.Close();
                database = null;
            }
        }

        SQLiteDatabase GetDatabase()
        {
            if (database != null && database.IsOpen) return database;
            if (initializing) throw new Java.Lang.RuntimeException("IllegalStateException: getDatabase called recursively");
            SQLiteDatabase db = null;
            try
            {
                initializing = true;
                db = SQLiteDatabase.OpenFile(name == null ? null : SQLiteDatabase.PathOf(name));
                OnConfigure(db);
                int current = db.Version;
                if (current != version)
                {
                    db.BeginTransaction();
                    try
                    {
                        if (current == 0) OnCreate(db);
                        else if (current > version) OnDowngrade(db, current, version);
                        else OnUpgrade(db, current, version);
                        db.Version = version;
                        db.SetTransactionSuccessful();
                    }
                    finally { db.EndTransaction(); }
                }
                OnOpen(db);
                database = db;
                return db;
            }
            finally
            {
                initializing = false;
                if (db != null && db != database) db.Close();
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
                { DataSource = path ?? ":memory:", Pooling = false, Mode = SqliteOpenMode.ReadWriteCreate }.ToString());
                Connection.Open();
                raw.sqlite3_busy_timeout(Handle, 2500);
            }

            public static FileConnection Acquire(string path)
            {
                lock (open)
                {
                    // A file deleted behind the app's back (a test wiping the data folder) is a new database.
                    if (path != null && open.TryGetValue(path, out var c) && !File.Exists(path)) open.Remove(path);
                    if (path == null || !open.TryGetValue(path, out c))
                    {
                        if (path != null) Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                        c = new FileConnection(path);
                        if (path != null) open[path] = c;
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
                    if (Path != null && open.TryGetValue(Path, out var c) && c == this) open.Remove(Path);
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
            public bool MarkedSuccessful, ChildFailed;
        }

        FileConnection file;
        readonly string path;

        SQLiteDatabase(FileConnection file) { this.file = file; path = file.Path ?? ":memory:"; }

        internal static string PathOf(string name)
        {
            var dir = Android.Host.Emulator.DataDir ?? throw new InvalidOperationException("the device has no app data folder");
            return System.IO.Path.Combine(dir, "databases", name);
        }

        internal static SQLiteDatabase OpenFile(string path) => new SQLiteDatabase(FileConnection.Acquire(path));

        /// <summary>Closes every open database file, as when the app's process ends (the host calls it when it
        /// starts or shuts down the app); objects still holding one find it closed.</summary>
        public static void CloseAllFiles() => FileConnection.CloseAll();

        public static SQLiteDatabase OpenOrCreateDatabase(string path, ICursorFactory factory) => OpenFile(System.IO.Path.GetFullPath(path));

        public bool IsOpen => file != null && !file.Closed;
        public string Path => path;
        public bool InTransaction { get { lock (Gate) return Open().Top != null; } }
        object Gate => (object)file ?? this;

        public int Version
        {
            get { lock (Gate) { var rows = Run("PRAGMA user_version;", null, true); return (int)(long)rows[0][0]; } }
            set { lock (Gate) Run("PRAGMA user_version = " + value.ToString(CultureInfo.InvariantCulture), null, false); }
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
            "IllegalStateException: attempt to re-open an already-closed object: SQLiteDatabase: " + Path);

        // ---- transactions ----

        public void BeginTransaction() => Begin("BEGIN EXCLUSIVE;");
        public void BeginTransactionNonExclusive() => Begin("BEGIN IMMEDIATE;");

        void Begin(string sql)
        {
            lock (Gate)
            {
                var f = Open();
                if (f.Top != null && f.Top.MarkedSuccessful) throw MarkedSuccessful();
                if (f.Top == null) Run(sql, null, false);
                f.Top = new Transaction { Parent = f.Top };
            }
        }

        public void SetTransactionSuccessful()
        {
            lock (Gate)
            {
                var f = Open();
                if (f.Top == null) throw NoTransaction();
                if (f.Top.MarkedSuccessful) throw MarkedSuccessful();
                f.Top.MarkedSuccessful = true;
            }
        }

        public void EndTransaction()
        {
            lock (Gate)
            {
                var f = Open();
                var top = f.Top ?? throw NoTransaction();
                bool successful = top.MarkedSuccessful && !top.ChildFailed;
                f.Top = top.Parent;
                if (f.Top != null) { if (!successful) f.Top.ChildFailed = true; }
                else if (successful) Run("COMMIT;", null, false);
                else if (raw.sqlite3_get_autocommit(f.Handle) == 0) Run("ROLLBACK;", null, false);
            }
        }

        static Exception NoTransaction() => new Java.Lang.RuntimeException(
            "IllegalStateException: Cannot perform this operation because there is no current transaction.");
        static Exception MarkedSuccessful() => new Java.Lang.RuntimeException(
            "IllegalStateException: Cannot perform this operation because the transaction has already been marked successful.  The only thing you can do now is call endTransaction().");

        // ---- statements ----

        public void ExecSQL(string sql) => ExecRaw(sql, null);
        public void ExecSQL(string sql, Java.Lang.Object[] bindArgs) =>
            ExecRaw(sql, bindArgs?.Select(a => a?.Value).ToArray());

        void ExecRaw(string sql, object[] bindArgs)
        {
            lock (Gate) Run(sql, bindArgs, false);
        }

        public ICursor RawQuery(string sql, string[] selectionArgs)
        {
            lock (Gate)
            {
                var f = Open();
                for (int i = 0; selectionArgs != null && i < selectionArgs.Length; i++)
                    if (selectionArgs[i] == null) throw new ArgumentException("the bind value at index " + (i + 1) + " is null");
                // Compiled now (a bad statement or too many arguments fails here), run when first read.
                using (var stmt = Prepare(f, sql, selectionArgs))
                {
                    var columns = new string[raw.sqlite3_column_count(stmt)];
                    for (int i = 0; i < columns.Length; i++) columns[i] = raw.sqlite3_column_name(stmt, i).utf8_to_string();
                    var args = selectionArgs == null ? null : (object[])selectionArgs.Clone();
                    return new SQLiteCursor(this, sql, args, columns);
                }
            }
        }

        public ICursor Query(string table, string[] columns, string selection, string[] selectionArgs, string groupBy, string having, string orderBy) =>
            Query(table, columns, selection, selectionArgs, groupBy, having, orderBy, null);

        public ICursor Query(string table, string[] columns, string selection, string[] selectionArgs, string groupBy, string having, string orderBy, string limit) =>
            Query(false, table, columns, selection, selectionArgs, groupBy, having, orderBy, limit);

        public ICursor Query(bool distinct, string table, string[] columns, string selection, string[] selectionArgs, string groupBy, string having, string orderBy, string limit)
        {
            if (string.IsNullOrEmpty(groupBy) && !string.IsNullOrEmpty(having))
                throw new ArgumentException("HAVING clauses are only permitted when using a groupBy clause");
            if (!string.IsNullOrEmpty(limit) && !Regex.IsMatch(limit, @"^\s*\d+\s*(,\s*\d+\s*)?$"))
                throw new ArgumentException("invalid LIMIT clauses:" + limit);
            var sql = new StringBuilder("SELECT ");
            if (distinct) sql.Append("DISTINCT ");
            if (columns != null && columns.Length > 0) sql.Append(string.Join(", ", columns)).Append(' ');
            else sql.Append("* ");
            sql.Append("FROM ").Append(table);
            void Clause(string name, string clause) { if (!string.IsNullOrEmpty(clause)) sql.Append(name).Append(clause); }
            Clause(" WHERE ", selection);
            Clause(" GROUP BY ", groupBy);
            Clause(" HAVING ", having);
            Clause(" ORDER BY ", orderBy);
            Clause(" LIMIT ", limit);
            return RawQuery(sql.ToString(), selectionArgs);
        }

        /// <summary>The new row's id, or -1 when the insert fails (the error is logged, as on Android).</summary>
        public long Insert(string table, string nullColumnHack, Android.Content.ContentValues values)
        {
            try { return InsertOrThrow(table, nullColumnHack, values); }
            catch (SQLException e)
            {
                Console.Error.WriteLine("E/SQLiteDatabase: Error inserting " + values + ": " + e.Message);
                return -1;
            }
        }

        public long InsertOrThrow(string table, string nullColumnHack, Android.Content.ContentValues values)
        {
            var sql = new StringBuilder("INSERT INTO ").Append(table).Append('(');
            object[] args = null;
            if (values != null && values.Size() > 0)
            {
                sql.Append(string.Join(",", values.Keys)).Append(") VALUES (")
                   .Append(string.Join(",", values.Keys.Select(_ => "?"))).Append(')');
                args = values.Values.ToArray();
            }
            else sql.Append(nullColumnHack).Append(") VALUES (NULL)");
            lock (Gate)
            {
                var f = Open();
                Run(sql.ToString(), args, false);
                return raw.sqlite3_changes(f.Handle) > 0 ? raw.sqlite3_last_insert_rowid(f.Handle) : -1;
            }
        }

        public int Update(string table, Android.Content.ContentValues values, string whereClause, string[] whereArgs)
        {
            if (values == null || values.Size() == 0) throw new ArgumentException("Empty values");
            var sql = new StringBuilder("UPDATE ").Append(table).Append(" SET ")
                .Append(string.Join(",", values.Keys.Select(k => k + "=?")));
            if (!string.IsNullOrEmpty(whereClause)) sql.Append(" WHERE ").Append(whereClause);
            var args = values.Values.Concat(whereArgs ?? new string[0]).ToArray();
            lock (Gate)
            {
                var f = Open();
                Run(sql.ToString(), args, false);
                return raw.sqlite3_changes(f.Handle);
            }
        }

        public int Delete(string table, string whereClause, string[] whereArgs)
        {
            var sql = "DELETE FROM " + table + (string.IsNullOrEmpty(whereClause) ? "" : " WHERE " + whereClause);
            lock (Gate)
            {
                var f = Open();
                Run(sql, whereArgs, false);
                return raw.sqlite3_changes(f.Handle);
            }
        }

        // ---- the SQLite layer ----

        /// <summary>Compiles the first statement of sql (as Android does; the rest is ignored) and binds args.</summary>
        static sqlite3_stmt Prepare(FileConnection f, string sql, object[] args)
        {
            int rc = raw.sqlite3_prepare_v2(f.Handle, sql, out sqlite3_stmt stmt, out string _);
            if (rc != raw.SQLITE_OK) { stmt?.Dispose(); throw Error(f, rc, ", while compiling: " + sql); }
            if (stmt == null) throw new ArgumentException("Empty statement: " + sql);
            int count = raw.sqlite3_bind_parameter_count(stmt);
            if (args != null && args.Length > count)
            {
                stmt.Dispose();
                throw new ArgumentException("Cannot bind argument at index " + args.Length + " because the index is out of range.  The statement has " + count + " parameters.");
            }
            for (int i = 0; args != null && i < args.Length; i++)
            {
                int n = i + 1;
                switch (args[i])
                {
                    case null: rc = raw.sqlite3_bind_null(stmt, n); break;
                    case string s: rc = raw.sqlite3_bind_text(stmt, n, s); break;
                    case bool b: rc = raw.sqlite3_bind_int64(stmt, n, b ? 1 : 0); break;
                    case sbyte or byte or short or ushort or int or uint or long:
                        rc = raw.sqlite3_bind_int64(stmt, n, Convert.ToInt64(args[i], CultureInfo.InvariantCulture)); break;
                    case float or double: rc = raw.sqlite3_bind_double(stmt, n, Convert.ToDouble(args[i], CultureInfo.InvariantCulture)); break;
                    case byte[] bytes: rc = raw.sqlite3_bind_blob(stmt, n, bytes); break;
                    default: rc = raw.sqlite3_bind_text(stmt, n, Convert.ToString(args[i], CultureInfo.InvariantCulture)); break;
                }
                if (rc != raw.SQLITE_OK) { stmt.Dispose(); throw Error(f, rc, ""); }
            }
            return stmt;
        }

        /// <summary>Runs a statement; with rows true returns every row it yields, otherwise it must yield none.</summary>
        internal List<object[]> Run(string sql, object[] args, bool rows)
        {
            lock (Gate) return Run(Open(), sql, args, rows);
        }

        static List<object[]> Run(FileConnection f, string sql, object[] args, bool rows)
        {
            using var stmt = Prepare(f, sql, args);
            var result = new List<object[]>();
            int columns = raw.sqlite3_column_count(stmt);
            while (true)
            {
                int rc = raw.sqlite3_step(stmt);
                if (rc == raw.SQLITE_DONE) return result;
                if (rc != raw.SQLITE_ROW) throw Error(f, rc, "");
                if (!rows) throw new SQLiteException("Queries can be performed using SQLiteDatabase query or rawQuery methods only.");
                var row = new object[columns];
                for (int i = 0; i < columns; i++)
                {
                    switch (raw.sqlite3_column_type(stmt, i))
                    {
                        case raw.SQLITE_INTEGER: row[i] = raw.sqlite3_column_int64(stmt, i); break;
                        case raw.SQLITE_FLOAT: row[i] = raw.sqlite3_column_double(stmt, i); break;
                        case raw.SQLITE_TEXT: row[i] = raw.sqlite3_column_text(stmt, i).utf8_to_string(); break;
                        case raw.SQLITE_BLOB: row[i] = raw.sqlite3_column_blob(stmt, i).ToArray(); break;
                        default: row[i] = null; break;
                    }
                }
                result.Add(row);
            }
        }

        static SQLiteException Error(FileConnection f, int rc, string context)
        {
            int code = raw.sqlite3_extended_errcode(f.Handle);
            var message = raw.sqlite3_errmsg(f.Handle).utf8_to_string() + " (code " + code + ")" + context;
            return (code & 0xff) == raw.SQLITE_CONSTRAINT ? new SQLiteConstraintException(message) : new SQLiteException(message);
        }
    }

    /// <summary>A query's cursor: the statement runs on the first read and its rows are kept in memory.</summary>
    public sealed class SQLiteCursor : Java.Lang.Object, ICursor
    {
        readonly SQLiteDatabase db;
        readonly string sql;
        readonly object[] args;
        readonly string[] columns;
        List<object[]> rows;
        int position = -1;

        internal SQLiteCursor(SQLiteDatabase db, string sql, object[] args, string[] columns)
        {
            this.db = db; this.sql = sql; this.args = args; this.columns = columns;
        }

        public bool IsClosed { get; private set; }

        List<object[]> Rows
        {
            get
            {
                if (rows != null) return rows;
                if (IsClosed || !db.IsOpen) throw new Java.Lang.RuntimeException("IllegalStateException: attempt to re-open an already-closed object: SQLiteQuery: " + sql);
                rows = db.Run(sql, args, true);
                return rows;
            }
        }

        public int Count => Rows.Count;
        public int Position => position;
        public int ColumnCount => columns.Length;
        public string[] GetColumnNames() => (string[])columns.Clone();
        public string GetColumnName(int columnIndex) => columns[columnIndex];

        public int GetColumnIndex(string columnName)
        {
            int dot = columnName.LastIndexOf('.');
            if (dot >= 0) columnName = columnName.Substring(dot + 1);
            return Array.IndexOf(columns, columnName);
        }

        public int GetColumnIndexOrThrow(string columnName)
        {
            int i = GetColumnIndex(columnName);
            return i >= 0 ? i : throw new ArgumentException("column '" + columnName + "' does not exist");
        }

        public bool MoveToPosition(int newPosition)
        {
            int count = Count;
            if (newPosition >= count) { position = count; return false; }
            if (newPosition < 0) { position = -1; return false; }
            position = newPosition;
            return true;
        }

        public bool MoveToFirst() => MoveToPosition(0);
        public bool MoveToLast() => MoveToPosition(Count - 1);
        public bool MoveToNext() => MoveToPosition(position + 1);
        public bool MoveToPrevious() => MoveToPosition(position - 1);
        public bool Move(int offset) => MoveToPosition(position + offset);
        public bool IsBeforeFirst => Count == 0 || position == -1;
        public bool IsAfterLast => Count == 0 || position == Count;
        public bool IsFirst => position == 0 && Count != 0;
        public bool IsLast => Count != 0 && position == Count - 1;

        object Field(int column)
        {
            if (IsClosed) throw new StaleDataException("Attempting to access a closed CursorWindow.Most probable cause: cursor is deactivated prior to calling this method.");
            if (position == -1 || position == Count) throw new CursorIndexOutOfBoundsException(position, Count);
            if (column < 0 || column >= columns.Length)
                throw new Java.Lang.RuntimeException("IllegalStateException: Couldn't read row " + position + ", col " + column + " from CursorWindow.  Make sure the Cursor is initialized correctly before accessing data from it.");
            return rows[position][column];
        }

        public bool IsNull(int columnIndex) => Field(columnIndex) == null;

        // The CursorWindow conversions: NULL is 0 or null; a string converts as strtoll / strtod would.
        public long GetLong(int columnIndex) => Field(columnIndex) switch
        {
            null => 0,
            long l => l,
            double d => (long)d,
            string s => CText.StrToLong(s),
            _ => throw new SQLiteException("Unable to convert BLOB to long"),
        };

        public int GetInt(int columnIndex) => unchecked((int)GetLong(columnIndex));
        public short GetShort(int columnIndex) => unchecked((short)GetLong(columnIndex));

        public double GetDouble(int columnIndex) => Field(columnIndex) switch
        {
            null => 0,
            long l => l,
            double d => d,
            string s => CText.StrToDouble(s),
            _ => throw new SQLiteException("Unable to convert BLOB to double"),
        };

        public float GetFloat(int columnIndex) => (float)GetDouble(columnIndex);

        public string GetString(int columnIndex) => Field(columnIndex) switch
        {
            null => null,
            string s => s,
            long l => l.ToString(CultureInfo.InvariantCulture),
            double d => CText.FormatG(d),
            _ => throw new SQLiteException("Unable to convert BLOB to string"),
        };

        public byte[] GetBlob(int columnIndex) => Field(columnIndex) switch
        {
            null => null,
            byte[] b => b,
            string s => Encoding.UTF8.GetBytes(s),
            _ => throw new SQLiteException("INTEGER data in nativeGetBlob "),
        };

        public void Close() => IsClosed = true;
        public override void Dispose() => Close();
    }

    /// <summary>C library number conversions that Android's CursorWindow uses on text.</summary>
    static class CText
    {
        public static long StrToLong(string s)
        {
            int i = 0;
            while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
            bool negative = false;
            if (i < s.Length && (s[i] == '+' || s[i] == '-')) negative = s[i++] == '-';
            int radix = 10;
            if (i + 1 < s.Length && s[i] == '0' && (s[i + 1] == 'x' || s[i + 1] == 'X') && i + 2 < s.Length && Uri.IsHexDigit(s[i + 2])) { radix = 16; i += 2; }
            else if (i < s.Length && s[i] == '0') radix = 8;
            decimal value = 0;
            for (; i < s.Length; i++)
            {
                int digit = Uri.IsHexDigit(s[i]) ? Convert.ToInt32(s[i].ToString(), 16) : 99;
                if (digit >= radix) break;
                value = Math.Min(value * radix + digit, (decimal)long.MaxValue + 1);
            }
            if (negative) value = -value;
            return value > long.MaxValue ? long.MaxValue : value < long.MinValue ? long.MinValue : (long)value;
        }

        static readonly Regex FloatPrefix = new Regex(@"^\s*[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?", RegexOptions.CultureInvariant);

        public static double StrToDouble(string s)
        {
            var m = FloatPrefix.Match(s);
            return m.Success ? double.Parse(m.Value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>printf's "%g".</summary>
        public static string FormatG(double d)
        {
            if (double.IsNaN(d)) return "nan";
            if (double.IsInfinity(d)) return d > 0 ? "inf" : "-inf";
            if (d == 0) return 1 / d < 0 ? "-0" : "0";
            var e = d.ToString("E5", CultureInfo.InvariantCulture); // d.ddddddE+xxx
            int exp = int.Parse(e.Substring(e.IndexOf('E') + 1), CultureInfo.InvariantCulture);
            if (exp < -4 || exp >= 6)
            {
                var mantissa = e.Substring(0, e.IndexOf('E'));
                if (mantissa.Contains('.')) mantissa = mantissa.TrimEnd('0').TrimEnd('.');
                return mantissa + "e" + (exp < 0 ? "-" : "+") + Math.Abs(exp).ToString("00", CultureInfo.InvariantCulture);
            }
            var f = d.ToString("F" + (5 - exp), CultureInfo.InvariantCulture);
            return f.Contains('.') ? f.TrimEnd('0').TrimEnd('.') : f;
        }
    }
}

namespace Android.Content
{
    public sealed class ContentValues : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public ContentValues() { }
        public ContentValues(ContentValues from) { foreach (var kv in from.values) values[kv.Key] = kv.Value; }

        public void Put(string key, string value) => values[key] = value;
        public void Put(string key, bool value) => values[key] = value;
        public void Put(string key, sbyte value) => values[key] = value;
        public void Put(string key, short value) => values[key] = value;
        public void Put(string key, int value) => values[key] = value;
        public void Put(string key, long value) => values[key] = value;
        public void Put(string key, float value) => values[key] = value;
        public void Put(string key, double value) => values[key] = value;
        public void Put(string key, byte[] value) => values[key] = value;
        public void PutNull(string key) => values[key] = null;

        public int Size() => values.Count;
        public bool ContainsKey(string key) => values.ContainsKey(key);
        public void Remove(string key) => values.Remove(key);
        public void Clear() => values.Clear();
        public Java.Lang.Object Get(string key) => values.TryGetValue(key, out var v) && v != null ? new Java.Lang.String(Convert.ToString(v, CultureInfo.InvariantCulture)) : null;
        public string GetAsString(string key) => values.TryGetValue(key, out var v) ? (v is bool b ? (b ? "true" : "false") : Convert.ToString(v, CultureInfo.InvariantCulture)) : null;
        public ICollection<string> KeySet() => values.Keys;

        internal IEnumerable<string> Keys => values.Keys;
        internal IEnumerable<object> Values => values.Values;

        public override string ToString() => string.Join(" ", values.Select(kv => kv.Key + "=" + (kv.Value is bool b ? (b ? "true" : "false") : Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
    }
}
