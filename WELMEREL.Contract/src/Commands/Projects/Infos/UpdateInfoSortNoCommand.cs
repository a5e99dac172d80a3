/*
 * Gives one project row a single integer sort number; the batch form takes a dictionary instead.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Projects.Infos
{
    public class UpdateInfoSortNoCommand : Command
    {
        /// <summary>
        /// 项目库文件
        /// </summary>
        public string DbPath { get; set; }

        /// <summary>
        /// 目录和表格ID
        /// </summary>
        public string Id { get; set; }

        public int SortNo { get; set; }
    }
}
