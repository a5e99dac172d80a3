/*
 * Unlike the parent query, carries only a database path, plus a list slot of Projects Info records
 * that is null until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Projects;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Projects.Queries
{
    public class QueryInfosCommand : Command
    {
        /// <summary>
        /// 模板文件（保存在用户目录中的工程模板文件，实际还是SQLite数据库文件）
        /// </summary>
        public string DbPath { get; set; }

        public List<Info> ReturnList { get; set; }
    }
}
