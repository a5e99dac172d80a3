/*
 * Names a project database and an id, with a SubInfo result slot that stays null until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Projects;

namespace WELMEREL.Contract.Commands.Projects.Queries
{
    public class GetSubInfoCommand : Command
    {
        /// <summary>
        /// 项目库文件
        /// </summary>
        public string DbPath { get; set; }

        /// <summary>
        /// 附件ID
        /// </summary>
        public string Id { get; set; }

        public SubInfo ReturnInfo { get; set; }
    }
}
