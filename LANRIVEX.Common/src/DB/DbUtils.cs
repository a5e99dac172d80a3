/*
 * Reads single columns from the reader's current row by name and converts them; strings and bytes
 * turn DBNull into null.
 */
using System;
using System.Data;

namespace LANRIVEX.Common.DB
{
    /// <summary>
    /// 数据库读取工具：按列名取值
    /// </summary>
    public static class DbUtils
    {
        /// <summary>
        /// 读取字符串，DBNull 返回 null
        /// </summary>
        public static string GetReaderString(IDataReader reader, string column)
        {
            var value = reader[column];
            return value is DBNull ? null : Convert.ToString(value);
        }

        /// <summary>
        /// 读取整数（SQLite 的 INTEGER 读出为 Int64）
        /// </summary>
        public static int GetReaderInt(IDataReader reader, string column)
        {
            // DBNull makes Convert.ToInt32 throw, and so does an Int64 outside the int range.
            return Convert.ToInt32(reader[column]);
        }

        /// <summary>
        /// 读取二进制内容，DBNull 返回 null
        /// </summary>
        public static byte[] GetReaderBytes(IDataReader reader, string column)
        {
            // as gives null both for DBNull and for any value that is not a byte array.
            return reader[column] as byte[];
        }

        /// <summary>
        /// 读取日期时间
        /// </summary>
        public static DateTime GetReaderDateTime(IDataReader reader, string column)
        {
            // DBNull throws here; string values are parsed with the current culture.
            return Convert.ToDateTime(reader[column]);
        }

        /// <summary>
        /// 列存在时读取字符串，结果集中没有该列时返回 null
        /// </summary>
        public static string GetReaderStringIfExists(IDataReader reader, string column)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                // Names are matched ignoring case; the value is then read through the reader's
                // name indexer.
                if (string.Equals(reader.GetName(i), column, StringComparison.OrdinalIgnoreCase))
                {
                    return GetReaderString(reader, column);
                }
            }
            return null;
        }
    }
}
