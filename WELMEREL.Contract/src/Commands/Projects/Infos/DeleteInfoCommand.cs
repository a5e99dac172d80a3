/*
 * Identifies one row in a project database by path and id, and has no result property.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Projects.Infos
{
    public class DeleteInfoCommand : Command
    {
        /// <summary>
        /// 项目库文件
        /// </summary>
        public string DbPath { get; set; }

        /// <summary>
        /// 项目ID
        /// </summary>
        public string Id { get; set; }
    }
}
