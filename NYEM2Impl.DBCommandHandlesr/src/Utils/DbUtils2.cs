/*
 * Opens SQLite connections for an existing file with an optional password. It also turns a
 * command's result rows into objects by calling a caller-supplied mapping delegate once per row
 * read.
 */
using LANRIVEX.Common.Delegates;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace NYEM2Impl.DBCommandHandlesr.Utils
{
    internal class DbUtils2
    {
        /// <summary>
        /// 打开连接
        /// </summary>
        /// <param name="dbPath"></param>
        /// <param name="dbPassword"></param>
        /// <returns></returns>
        /// <exception cref="FileNotFoundException"></exception>
        public static SQLiteConnection OpenConn(string dbPath, string dbPassword = null)
        {
            // Checked first because SQLite would otherwise create a new empty database file at a
            // missing path.
            if (!File.Exists(dbPath))
            {
                throw new FileNotFoundException($"file not found '{dbPath}'");
            }
            string connStr = $"Data Source={dbPath}";
            if (!string.IsNullOrEmpty(dbPassword))
            {
                // The password is added only when non-empty, so null and "" both open without one.
                connStr += $";Password={dbPassword}";
            }
            // The connection is returned already open; the caller owns it and must dispose it.
            return new SQLiteConnection(connStr).OpenAndReturn();
        }

        /// <summary>
        /// 获取对象列表
        /// </summary>
        public static List<T> GetList<T>(SQLiteCommand cmd, XFunc<T, IDataReader> readerMapping)
        {
            // The reader is disposed when the method returns or when the mapping throws; no rows
            // gives an empty list, never null.
            using (var reader = cmd.ExecuteReader())
            {
                var result = new List<T>();
                while (reader.Read())
                {
                    result.Add(readerMapping(reader));
                }
                return result;
            }
        }

        /// <summary>
        /// 获取第一个对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmd"></param>
        /// <param name="readerMapping"></param>
        /// <returns></returns>
        public static T GetSingle<T>(SQLiteCommand cmd, XFunc<T, IDataReader> readerMapping)
        {
            using (var reader = cmd.ExecuteReader())
            {
                // Only the first row is mapped and any later rows are ignored; with no rows the
                // result is default(T), null for reference types.
                if (reader.Read())
                {
                    return readerMapping(reader);
                }
            }
            return default(T);
        }


    }
}
