/*
 * Extension helpers for SQLite commands and data readers. ExecuteScalarAs converts a scalar result
 * to a requested type. GetList and GetSingle hand row mapping to DbUtils2. The column getters read
 * by name, turn DBNull into null first, and then convert, so each getter decides what a NULL
 * column becomes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq.Expressions;
using LANRIVEX.Common.Delegates;

namespace NYEM2Impl.DBCommandHandlesr.Utils
{
    public static class DbExtensions
    {
        /// <summary>
        /// Both "no row" (null) and a NULL column (DBNull) give default(T), for example 0 for int
        /// and null for string. Other values go through Convert.ChangeType, so a long 5 becomes int
        /// 5, and a value that cannot be converted throws.
        /// </summary>
        public static T ExecuteScalarAs<T>(this SQLiteCommand cmd, CommandBehavior? behavior = null)
        {
            object obj;
            if (behavior != null)
            {
                obj = cmd.ExecuteScalar(behavior.Value);
            }
            else
            {
                obj = cmd.ExecuteScalar();
            }
            if (obj == null) return default(T);
            if (obj == DBNull.Value) return default(T);
            return (T)Convert.ChangeType(obj, typeof(T));
        }

        /// <summary>
        /// 获取对象列表
        /// </summary>
        public static List<T> GetList<T>(this SQLiteCommand cmd, XFunc<T, IDataReader> readerMapping)
        {
            return DbUtils2.GetList(cmd, readerMapping);
        }

        /// <summary>
        /// 获取第一个对象
        /// </summary>
        public static T GetSingle<T>(this SQLiteCommand cmd, XFunc<T, IDataReader> readerMapping)
        {
            return DbUtils2.GetSingle(cmd, readerMapping);
        }

        /// <summary>
        /// 按列名取值,DBNull 返回 null
        /// </summary>
        private static object GetValue(IDataReader reader, string name)
        {
            // Central DBNull-to-null step that every getter below relies on.
            object obj = reader[name];
            return obj == DBNull.Value ? null : obj;
        }

        /// <summary>
        /// 按列名读取字符串
        /// </summary>
        public static string GetString(this IDataReader reader, string name)
        {
            return GetValue(reader, name)?.ToString();
        }

        /// <summary>
        /// 按列名读取二进制内容
        /// </summary>
        public static byte[] GetBytes(this IDataReader reader, string name)
        {
            // A plain cast, so a NULL column yields null and a non-byte-array value throws
            // InvalidCastException.
            return (byte[])GetValue(reader, name);
        }

        /// <summary>
        /// 按列名读取布尔值
        /// </summary>
        public static bool GetBoolean(this IDataReader reader, string name)
        {
            // Convert.ToBoolean(null) is false, so a NULL column reads as false; a stored integer
            // 1 reads as true.
            return Convert.ToBoolean(GetValue(reader, name));
        }

        /// <summary>
        /// 按列名读取整数
        /// </summary>
        public static int GetInt(this IDataReader reader, string name)
        {
            // Convert.ToInt32(null) is 0, so NULL and a stored 0 are indistinguishable here; use
            // GetIntNullable to tell them apart.
            return Convert.ToInt32(GetValue(reader, name));
        }

        /// <summary>
        /// 按列名读取可空整数
        /// </summary>
        public static int? GetIntNullable(this IDataReader reader, string name)
        {
            object obj = GetValue(reader, name);
            return obj == null ? (int?)null : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 按列名读取可空时间
        /// </summary>
        public static DateTime? GetDateTimeNullable(this IDataReader reader, string name)
        {
            object obj = GetValue(reader, name);
            // NULL stays null; otherwise Convert.ToDateTime applies, which parses string values
            // using the current culture.
            return obj == null ? (DateTime?)null : Convert.ToDateTime(obj);
        }
    }
}
