/*
 * Pairs one TagId with its string content in a database file; the plural form takes a dictionary
 * instead.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Projects.TagValues
{
    public class SetTagValueCommand : Command
    {
        /// <summary>
        /// 模板文件（保存在用户目录中的工程模板文件，实际还是SQLite数据库文件）
        /// </summary>
        public string DbPath { get; set; }

        public string TagId { get; set; }

        public string Content { get; set; }
    }
}
