/*
 * Batch counterpart of the single sort-number command for one project database. Dictionary keys
 * are unique, so each id holds exactly one sort number; for example, {"a": 1, "b": 2} holds two
 * entries, one per id.
 */
using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Projects.Infos
{
    public class UpdateInfosSortNoCommand : Command
    {
        /// <summary>
        /// 项目库文件
        /// </summary>
        public string DbPath { get; set; }

        /// <summary>
        /// id, sort的字典集合
        /// </summary>
        public Dictionary<string, int> IdAndSorts { get; set; }
    }
}
