/*
 * Carries a new name for one SubInfo row, as the Info name command does for Info rows.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Projects.SubInfos
{
    public class UpdateSubInfoNameCommand : Command
    {
        /// <summary>
        /// 项目库文件
        /// </summary>
        public string DbPath { get; set; }

        /// <summary>
        /// 附件ID
        /// </summary>
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
