/*
 * Names a database file and a TagId, with a single string ReturnValue; the plural form returns
 * TagValue records instead.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Projects.Queries
{
    public class GetTagValueCommand : Command
    {
        /// <summary>
        /// 模板文件（保存在用户目录中的工程模板文件，实际还是SQLite数据库文件）
        /// </summary>
        public string DbPath { get; set; }

        public string TagId { get; set; }

        public string ReturnValue { get; set; }
    }
}
