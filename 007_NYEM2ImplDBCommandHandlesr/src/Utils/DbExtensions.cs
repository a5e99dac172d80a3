using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq.Expressions;

namespace NYEM2Impl.DBCommandHandlesr.Utils
{
    public static class DbExtensions
    {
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
            // Null (no rows) and DBNull (a NULL column) both map to default(T), e.g. 0 for int, so
            // they cannot be told apart from a stored 0.
            if (obj == null) return default(T);
            if (obj == DBNull.Value) return default(T);
            // Convert.ChangeType turns SQLite's long COUNT(*) result into int; a value that does
            // not fit throws OverflowException.
            return (T)Convert.ChangeType(obj, typeof(T));
        }
    }
}
