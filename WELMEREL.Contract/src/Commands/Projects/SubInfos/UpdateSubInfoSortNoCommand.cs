/*
 * Gives one SubInfo row a single integer sort number; an unset SortNo reads 0.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Projects.SubInfos
{
    public class UpdateSubInfoSortNoCommand : Command
    {
        /// <summary>
        /// 项目库文件
        /// </summary>
        public string DbPath { get; set; }

        /// <summary>
        /// 附件ID
        /// </summary>
        public string Id { get; set; }

        public int SortNo { get; set; }
    }
}
