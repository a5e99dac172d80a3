using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserTables
{
    /// <summary>
    /// 升级 表格 数据库
    /// </summary>
    public class DbUpgradeCommand:Command
    {
        /// <summary>
        /// Path of the database that the upgrade reads from.
        /// </summary>
        public string OldDbPath { get; set; }
    }
}
