/*
 * SubInfo counterpart of the Info delete command: a project database path and one id, with no
 * result property.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Projects.SubInfos
{
    public class DeleteSubInfoCommand : Command
    {
        /// <summary>
        /// 项目库文件
        /// </summary>
        public string DbPath { get; set; }

        /// <summary>
        /// 附件ID
        /// </summary>
        public string Id { get; set; }
    }
}
