/*
 * Carries a new name for one project row; SubInfo rows use the separate SubInfo name command.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Projects.Infos
{
    public class UpdateNameCommand : Command
    {
        /// <summary>
        /// 项目库文件
        /// </summary>
        public string DbPath { get; set; }

        /// <summary>
        /// 目录和表格ID
        /// </summary>
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
