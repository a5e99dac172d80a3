/*
 * Batch form of the single tag setter. Dictionary keys are unique, so each tag id holds one value,
 * and Dictionary throws on a null key.
 */
using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Projects.TagValues
{
    public class SetTagValuesCommand : Command
    {
        /// <summary>
        /// 模板文件（保存在用户目录中的工程模板文件，实际还是SQLite数据库文件）
        /// </summary>
        public string DbPath { get; set; }

        public Dictionary<string, string> TagIdAndValues { get; set; }
    }
}
