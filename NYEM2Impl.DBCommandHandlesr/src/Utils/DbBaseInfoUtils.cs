/*
 * Keeps a small name/value table named baseInfo inside a SQLite database and stores two integer
 * version numbers in it as text. SetField writes a value. If the table is missing, it creates the
 * table and inserts the row in one command. Otherwise it tries an UPDATE and falls back to an
 * INSERT when no row matched. GetFieldValue returns null when the table or the row is absent. The
 * version getters turn that null, or text that is not an integer, into 0, so a stored 0 and an
 * unset version look the same.
 */
using System.Data.SQLite;

namespace NYEM2Impl.DBCommandHandlesr.Utils
{
    internal class DbBaseInfoUtils
    {
        /// <summary>
        /// Interpolated in brackets into every statement below, so the table name is fixed text and
        /// never a bound parameter.
        /// </summary>
        private static string _baseInfoTableName = "baseInfo";

        /// <summary>
        /// 是否存在表
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="tableName"></param>
        public static bool CheckTableExists(SQLiteConnection conn, string tableName)
        {
            // Both type and name compare case-insensitively, so a table called BASEINFO also
            // counts as present.
            using var cmd = new SQLiteCommand("SELECT COUNT(*) FROM [sqlite_master] WHERE type='table' COLLATE NOCASE and name=@tableName COLLATE NOCASE;", conn);
            // A null name is bound as an empty string rather than as SQL NULL.
            cmd.Parameters.AddWithValue("@tableName", tableName ?? string.Empty);
            // SQLite returns COUNT(*) as a 64-bit value, which ExecuteScalarAs narrows to int via
            // Convert.ChangeType.
            return cmd.ExecuteScalarAs<int>() > 0;
        }

        /// <summary>
        /// *设置数据格式版号
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="dataVersion"></param>
        /// <param name="transaction"></param>
        public static void SetDataVersion(SQLiteConnection conn,int dataVersion,SQLiteTransaction transaction = null)
        {
            SetField(conn, "DataVersion", dataVersion.ToString(),transaction);
        }

        /// <summary>
        /// *获取数据格式版号
        /// </summary>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static int GetDataVersion(SQLiteConnection conn)
        {
            string versionText = GetFieldValue(conn, "DataVersion");
            if (!string.IsNullOrEmpty(versionText))
            {
                // Example: stored text "3" gives 3, while "abc" or "3.5" fails TryParse and falls
                // through to 0.
                if (int.TryParse(versionText, out var version))
                {
                    return version;
                }
            }
            return 0;
        }

        /// <summary>
        /// *设置数据库版号(分库模式使用)
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="dbVersion"></param>
        /// <param name="transaction"></param>
        public static void SetDbVersion(SQLiteConnection conn, int dbVersion, SQLiteTransaction transaction = null)
        {
            SetField(conn, "DbVersion", dbVersion.ToString(), transaction);
        }

        /// <summary>
        /// 获取数据库版号(分库模式使用)
        /// </summary>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static int GetDbVersion(SQLiteConnection conn)
        {
            // Same read-and-parse rules as GetDataVersion, applied to the DbVersion row.
            string versionText = GetFieldValue(conn, "DbVersion");
            if (!string.IsNullOrEmpty(versionText))
            {
                if (int.TryParse(versionText, out var version))
                {
                    return version;
                }
            }
            return 0;
        }

        /// <summary>
        /// 设置字段值,没有字段就添加字段
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        /// <param name="transaction"></param>
        public static void SetField(SQLiteConnection conn, string fieldName, string value, SQLiteTransaction transaction = null)
        {
            // Because the Name column is declared COLLATE NOCASE, this WHERE matches names
            // case-insensitively, so "dataversion" updates the DataVersion row.
            var sql1 = $"UPDATE [{_baseInfoTableName}] SET [Value]=@value WHERE [Name]=@fieldName;";
            var sql2 = $"INSERT INTO [{_baseInfoTableName}] ([Name],[Value]) Values(@fieldName,@value);";
            if (CheckTableExists(conn, _baseInfoTableName))
            {
                using var cmd1 = transaction != null ?
                    new SQLiteCommand(sql1, conn, transaction)
                    : new SQLiteCommand(sql1, conn);
                cmd1.Parameters.AddWithValue("@fieldName", fieldName ?? string.Empty);
                // Null values are stored as empty strings, so this method never writes SQL NULL
                // into Value.
                cmd1.Parameters.AddWithValue("@value", value ?? string.Empty);
                // ExecuteNonQuery returns the number of rows changed; 0 means no row has this name
                // yet, so the INSERT path runs instead.
                if (cmd1.ExecuteNonQuery() == 0)
                {
                    using var cmd2 = transaction != null ?
                    new SQLiteCommand(sql2, conn, transaction)
                    : new SQLiteCommand(sql2, conn);
                    cmd2.Parameters.AddWithValue("@fieldName", fieldName ?? string.Empty);
                    cmd2.Parameters.AddWithValue("@value", value ?? string.Empty);
                    cmd2.ExecuteNonQuery();
                }
            }
            else
            {
                // CREATE TABLE and INSERT run as two statements in one command text, sharing the
                // same bound parameters; Name is the primary key, so a second row with the same
                // name, ignoring case, is rejected.
                var sql = $"CREATE TABLE [{_baseInfoTableName}] ([Name] NVARCHAR COLLATE NOCASE,[Value] NVARCHAR COLLATE NOCASE, CONSTRAINT [] PRIMARY KEY ([Name]));" + sql2;
                using var cmd = transaction != null ?
                    new SQLiteCommand(sql, conn, transaction)
                    : new SQLiteCommand(sql, conn);
                cmd.Parameters.AddWithValue("@fieldName", fieldName ?? string.Empty);
                cmd.Parameters.AddWithValue("@value", value ?? string.Empty);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 读取字段值
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static string GetFieldValue(SQLiteConnection conn, string fieldName)
        {
            if (CheckTableExists(conn, _baseInfoTableName))
            {
                // This read is built without a transaction argument.
                using var cmd = new SQLiteCommand($"SELECT [Value] FROM [{_baseInfoTableName}] WHERE [Name]=@fieldName", conn);
                cmd.Parameters.AddWithValue("@fieldName", fieldName ?? string.Empty);
                // No matching row makes ExecuteScalar return null, which ExecuteScalarAs maps to a
                // null string.
                return cmd.ExecuteScalarAs<string>();
            }
            return null;
        }


    }
}
